using DraveLio.Interfaces.V1.SerialPorts;

namespace DraveLio.Interfaces.V1.ComUSB
{
    /// <summary>
    /// Which serial USB device is plugged in: its port and the name of the service binding that
    /// talks to it.
    /// </summary>
    public interface IUsbState
    {
        string PortName { get; }

        /// <summary>
        /// Name of the binding used by DialogIoc.ResolveByWorkSpaceId.
        /// </summary>
        string DeviceType { get; }

        EBrarerixDeviceType BrarerixDeviceType { get; }

        void SetDeviceType(string deviceType);

        void SetPortName(string portName);

        void SetSerialDeviceType(EBrarerixDeviceType deviceType);

        void SetFoundSerialDevice(ESerialDeviceType serialPort);

        /// <summary>
        /// Announces that serial USB devices were plugged in, so a search starts.
        /// </summary>
        void PublishUsbDevicesPluggedIn();
    }
}
