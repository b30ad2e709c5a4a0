/*
 * Serial USB device contract with a device type and its setter, plus generic GetAPI limited to
 * class implementations.
 */
namespace DraveLio.Interfaces.V1.SerialPorts
{
    public interface ICoreSerialUsbDevice
    {
        ESerialDeviceType SerialDeviceType { get; }
        void SetSerialDeviceType(ESerialDeviceType deviceType);
        T GetAPI<T>() where T : class, ICoreSerialUsbDevice;
    }
}
