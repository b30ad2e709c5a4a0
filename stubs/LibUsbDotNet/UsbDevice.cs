// Stand-in for LibUsbDotNet.UsbDevice: the device list (AllDevices), opening a device by
// finder, Exit, and the endpoints of an opened device. The only devices are the simulated ones
// that LibUsbDotNet.Simulation.SimulatedDevices has plugged in; with none, the list is empty.
using System;
using System.Linq;
using LibUsbDotNet.Info;
using LibUsbDotNet.LibUsb;
using LibUsbDotNet.Main;
using LibUsbDotNet.Simulation;

namespace LibUsbDotNet
{
    public abstract class UsbDevice
    {
        /// <summary>Raised when a transfer on any device fails.</summary>
        public static event EventHandler<UsbError> UsbErrorEvent;

        /// <summary>The devices plugged in now, enumerated afresh on every call.</summary>
        public static UsbRegistryList AllDevices =>
            new UsbRegistryList(SimulatedDevices.Connected.Select(device => (UsbRegistry)new LibUsbRegistry(device)));

        /// <summary>Opens the first device the finder accepts, or null.</summary>
        public static UsbDevice OpenUsbDevice(UsbDeviceFinder usbDeviceFinder) =>
            OpenUsbDevice(usbDeviceFinder.Check);

        public static UsbDevice OpenUsbDevice(Predicate<UsbRegistry> predicate)
        {
            foreach (var registry in AllDevices)
            {
                if (predicate(registry) && registry.Open(out UsbDevice device)) return device;
            }
            return null;
        }

        /// <summary>
        /// Frees what the library holds for devices that are gone: handles whose device was
        /// unplugged are closed. Handles of devices still plugged in stay usable.
        /// </summary>
        public static void Exit()
        {
            LibUsbDevice.CloseUnplugged();
        }

        public abstract bool IsOpen { get; }

        public abstract UsbDeviceInfo Info { get; }

        public abstract UsbRegistry UsbRegistryInfo { get; }

        public abstract bool Close();

        public UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID) =>
            OpenEndpointReader(readEndpointID, UsbEndpointReader.DefReadBufferSize);

        public UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID, int readBufferSize) =>
            OpenEndpointReader(readEndpointID, readBufferSize, EndpointType.Bulk);

        public virtual UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID, int readBufferSize, EndpointType endpointType) =>
            new UsbEndpointReader(this, (byte)readEndpointID, readBufferSize, endpointType);

        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID) =>
            OpenEndpointWriter(writeEndpointID, EndpointType.Bulk);

        public virtual UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID, EndpointType endpointType) =>
            new UsbEndpointWriter(this, (byte)writeEndpointID, endpointType);

        /// <summary>Moves bytes from the host to the device (OUT endpoint).</summary>
        internal abstract ErrorCode TransferOut(byte[] buffer, int offset, int count, int timeout, out int transferLength);

        /// <summary>Moves at most one device transfer to the host (IN endpoint); waits up to timeout ms (0 = no limit).</summary>
        internal abstract ErrorCode TransferIn(byte[] buffer, int offset, int count, int timeout, out int transferLength);

        /// <summary>Drops what the device has queued for the host.</summary>
        internal abstract void FlushIn();

        internal void RaiseError(ErrorCode errorCode, string description)
        {
            if (errorCode != ErrorCode.None && errorCode != ErrorCode.IoTimedOut)
            {
                UsbErrorEvent?.Invoke(this, new UsbError(errorCode, description));
            }
        }
    }

    /// <summary>
    /// Stand-in for LibUsbDotNet.IUsbDevice: the calls a "whole" libusb device offers before its
    /// endpoints are used.
    /// </summary>
    public interface IUsbDevice
    {
        bool SetConfiguration(byte config);

        bool GetConfiguration(out byte config);

        bool ClaimInterface(int interfaceID);

        bool ReleaseInterface(int interfaceID);

        bool ResetDevice();
    }

    /// <summary>Stand-in for LibUsbDotNet.UsbError: what UsbErrorEvent reports.</summary>
    public class UsbError : EventArgs
    {
        public UsbError(ErrorCode errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public ErrorCode ErrorCode { get; }

        public string Description { get; }

        public override string ToString() => $"{ErrorCode}: {Description}";
    }
}
