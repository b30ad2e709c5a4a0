// Stand-in for LibUsbDotNet.LibUsb.LibUsbDevice: an opened handle to a libusb device. Bytes
// written to it go to the simulated device; its replies wait in this handle's IN queue until the
// host reads them, one device transfer per read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LibUsbDotNet.Info;
using LibUsbDotNet.Main;
using LibUsbDotNet.Simulation;

namespace LibUsbDotNet.LibUsb
{
    public class LibUsbDevice : UsbDevice, IUsbDevice
    {
        private static readonly List<LibUsbDevice> s_openDevices = new List<LibUsbDevice>();

        private readonly SimulatedCh17Device m_device;
        private readonly LibUsbRegistry m_registry;
        private readonly Queue<byte[]> m_inTransfers = new Queue<byte[]>();
        private int m_headOffset;
        private bool m_isOpen = true;
        private byte m_configuration;
        private readonly HashSet<int> m_claimedInterfaces = new HashSet<int>();

        internal LibUsbDevice(SimulatedCh17Device device, LibUsbRegistry registry)
        {
            m_device = device;
            m_registry = registry;
            lock (s_openDevices) s_openDevices.Add(this);
        }

        public override bool IsOpen
        {
            get { lock (m_inTransfers) return m_isOpen; }
        }

        public override UsbDeviceInfo Info => new UsbDeviceInfo(m_device.Manufacturer, m_device.Product, m_device.SerialNumber);

        public override UsbRegistry UsbRegistryInfo => m_registry;

        public override bool Close()
        {
            lock (m_inTransfers)
            {
                if (!m_isOpen) return false;
                m_isOpen = false;
                m_inTransfers.Clear();
                m_claimedInterfaces.Clear();
                Monitor.PulseAll(m_inTransfers);
            }
            lock (s_openDevices) s_openDevices.Remove(this);
            return true;
        }

        internal static void CloseUnplugged()
        {
            List<LibUsbDevice> gone;
            lock (s_openDevices) gone = s_openDevices.Where(handle => !handle.m_device.IsConnected).ToList();
            gone.ForEach(handle => handle.Close());
        }

        public bool SetConfiguration(byte config)
        {
            if (!IsOpen || config != 1) return false;
            m_configuration = config;
            return true;
        }

        public bool GetConfiguration(out byte config)
        {
            config = m_configuration;
            return IsOpen;
        }

        public bool ClaimInterface(int interfaceID)
        {
            if (!IsOpen || interfaceID != 0) return false;
            lock (m_inTransfers) m_claimedInterfaces.Add(interfaceID);
            return true;
        }

        public bool ReleaseInterface(int interfaceID)
        {
            lock (m_inTransfers) return m_claimedInterfaces.Remove(interfaceID);
        }

        public bool ResetDevice()
        {
            if (!IsOpen || !m_device.IsConnected) return false;
            m_device.Reset();
            FlushIn();
            return true;
        }

        internal override ErrorCode TransferOut(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            if (!IsOpen) return ErrorCode.DeviceNotOpen;
            if (!m_device.IsConnected) return ErrorCode.DeviceNotFound;

            var bytes = new byte[count];
            Array.Copy(buffer, offset, bytes, 0, count);
            var replies = m_device.Receive(bytes);
            transferLength = count;

            lock (m_inTransfers)
            {
                foreach (var reply in replies) m_inTransfers.Enqueue(reply);
                Monitor.PulseAll(m_inTransfers);
            }
            return ErrorCode.None;
        }

        internal override ErrorCode TransferIn(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            var deadline = timeout > 0 ? DateTime.UtcNow.AddMilliseconds(timeout) : DateTime.MaxValue;
            lock (m_inTransfers)
            {
                while (m_isOpen && m_inTransfers.Count == 0)
                {
                    if (!m_device.IsConnected) return ErrorCode.DeviceNotFound;
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return ErrorCode.IoTimedOut;
                    Monitor.Wait(m_inTransfers, left > TimeSpan.FromMilliseconds(200) ? TimeSpan.FromMilliseconds(200) : left);
                }
                if (!m_isOpen) return ErrorCode.DeviceNotOpen;

                // One read takes at most the rest of the transfer at the head of the queue; a
                // reply longer than the buffer is read in several parts.
                var head = m_inTransfers.Peek();
                var length = Math.Min(count, head.Length - m_headOffset);
                Array.Copy(head, m_headOffset, buffer, offset, length);
                m_headOffset += length;
                if (m_headOffset >= head.Length)
                {
                    m_inTransfers.Dequeue();
                    m_headOffset = 0;
                }
                transferLength = length;
                return ErrorCode.None;
            }
        }

        internal override void FlushIn()
        {
            lock (m_inTransfers)
            {
                m_inTransfers.Clear();
                m_headOffset = 0;
            }
        }
    }
}
