// Stand-in for FTD2XX_NET.FTDI, FTDI's managed wrapper of the D2XX USB driver: the device list,
// open by location or serial number, the COM port of the opened adapter, read/write and the
// resets that DraveLio calls. The USB bus behind it holds at most the simulated H42
// (Simulated/SimulatedH42.cs), and only while it is plugged in.
using System;
using FTD2XX_NET.Simulated;

namespace FTD2XX_NET
{
    public class FTDI
    {
        /// <summary>Status codes of the D2XX calls (values as in D2XX).</summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE = 1,
            FT_DEVICE_NOT_FOUND = 2,
            FT_IO_ERROR = 4,
            FT_INVALID_PARAMETER = 6,
            FT_OTHER_ERROR = 17
        }

        /// <summary>Chip types (values as in D2XX). The H42 adapter is an FT232R.</summary>
        public enum FT_DEVICE
        {
            FT_DEVICE_UNKNOWN = 3,
            FT_DEVICE_232R = 5
        }

        /// <summary>One entry of the device list.</summary>
        public class FT_DEVICE_INFO_NODE
        {
            public uint Flags;
            public FT_DEVICE Type;
            public uint ID;
            public uint LocId;
            public string SerialNumber;
            public string Description;
        }

        /// <summary>Bit 0 of Flags: the device is held open by a handle.</summary>
        private const uint FT_FLAGS_OPENED = 1;

        // The device this handle is open on; null while no handle is open.
        private SimulatedH42 _device;

        public bool IsOpen => _device != null;

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = SimulatedH42.Current == null ? 0u : 1u;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Fills the list from its first slot with one node per device on the bus; the other slots
        /// are left as they are.
        /// </summary>
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (devicelist == null) { return FT_STATUS.FT_INVALID_PARAMETER; }
            var device = SimulatedH42.Current;
            if (device == null) { return FT_STATUS.FT_OK; }
            if (devicelist.Length < 1) { return FT_STATUS.FT_INVALID_PARAMETER; }

            devicelist[0] = new FT_DEVICE_INFO_NODE
            {
                Flags = device.IsOpened ? FT_FLAGS_OPENED : 0u,
                Type = FT_DEVICE.FT_DEVICE_232R,
                ID = device.UsbId,
                LocId = device.LocId,
                SerialNumber = device.SerialNumber,
                Description = device.Description
            };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByLocation(uint location)
        {
            var device = SimulatedH42.Current;
            return Open(device != null && device.LocId == location ? device : null);
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            var device = SimulatedH42.Current;
            return Open(device != null && device.SerialNumber == serialnumber ? device : null);
        }

        public FT_STATUS Close()
        {
            if (_device == null) { return FT_STATUS.FT_INVALID_HANDLE; }
            _device.IsOpened = false;
            _device = null;
            return FT_STATUS.FT_OK;
        }

        /// <summary>The COM port the virtual COM port driver gave the opened adapter.</summary>
        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = string.Empty;
            var status = CheckHandle();
            if (status != FT_STATUS.FT_OK) { return status; }
            ComPortName = _device.ComPort ?? string.Empty;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Reads what the device has sent, up to numBytesToRead characters. The simulated device
        /// answers at once, so this returns what is there and never waits.
        /// </summary>
        public FT_STATUS Read(out string dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            dataBuffer = string.Empty;
            numBytesRead = 0;
            var status = CheckHandle();
            if (status != FT_STATUS.FT_OK) { return status; }
            dataBuffer = _device.Read((int)Math.Min(numBytesToRead, int.MaxValue));
            numBytesRead = (uint)dataBuffer.Length;
            return FT_STATUS.FT_OK;
        }

        /// <summary>Sends the first numBytesToWrite characters of the text to the device.</summary>
        public FT_STATUS Write(string dataBuffer, uint numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            var status = CheckHandle();
            if (status != FT_STATUS.FT_OK) { return status; }
            if (dataBuffer == null) { return FT_STATUS.FT_INVALID_PARAMETER; }
            var count = (int)Math.Min(numBytesToWrite, (uint)dataBuffer.Length);
            _device.Write(dataBuffer.Substring(0, count));
            numBytesWritten = (uint)count;
            return FT_STATUS.FT_OK;
        }

        /// <summary>Resets the device, which drops what it has not yet handled or sent.</summary>
        public FT_STATUS ResetDevice()
        {
            var status = CheckHandle();
            if (status == FT_STATUS.FT_OK) { _device.Reset(); }
            return status;
        }

        /// <summary>Resets the hub port of the device; the simulated device keeps its state.</summary>
        public FT_STATUS ResetPort()
        {
            return CheckHandle();
        }

        /// <summary>
        /// Has the device enumerated anew: it restarts, and the handle is closed (as in D2XX).
        /// </summary>
        public FT_STATUS CyclePort()
        {
            var status = CheckHandle();
            if (status != FT_STATUS.FT_OK) { return status; }
            _device.Reset();
            return Close();
        }

        /// <summary>The list is read from the bus on each call, so a rescan only reports success.</summary>
        public FT_STATUS Rescan()
        {
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS Open(SimulatedH42 device)
        {
            if (device == null) { return FT_STATUS.FT_DEVICE_NOT_FOUND; }
            if (_device != null) { _device.IsOpened = false; }
            _device = device;
            _device.IsOpened = true;
            return FT_STATUS.FT_OK;
        }

        /// <summary>No handle, or a handle to a device that was unplugged since it was opened.</summary>
        private FT_STATUS CheckHandle()
        {
            if (_device == null) { return FT_STATUS.FT_INVALID_HANDLE; }
            return _device == SimulatedH42.Current ? FT_STATUS.FT_OK : FT_STATUS.FT_IO_ERROR;
        }
    }
}
