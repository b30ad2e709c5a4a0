/*
 * Service exposing one read-only ICoreSerialUsbDevice property.
 */
namespace DraveLio.Interfaces.V1.SerialPorts
{
    public interface IUsbSerialDevicesService
    {
        ICoreSerialUsbDevice BrarerixUsbSerialDevice { get; }

    }
}
