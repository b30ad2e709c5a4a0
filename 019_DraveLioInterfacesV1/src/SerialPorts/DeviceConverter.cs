/*
 * Returns a device type's short name by passing the lookup straight to
 * DeviceWorkspace.GetDeviceShortNameBy.
 */
namespace DraveLio.Interfaces.V1.SerialPorts
{
    using DraveLio.Interfaces.V1.Enums;

    public class DeviceConverter
    {
        public static string GetDeviceShortNameBy(EBlueDeviceType eSerialDevice)
        {
            return DeviceWorkspace.GetDeviceShortNameBy(eSerialDevice);
        }
    }
}
