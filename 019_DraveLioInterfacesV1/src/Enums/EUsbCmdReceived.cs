/*
 * Received USB commands; GetDevicePropertiesCommand_3_2 is another name for
 * REQUEST_DEVICE_INFO_3_2 (1).
 */
namespace DraveLio.Interfaces.V1.Enums
{
   public enum EUsbCmdReceived
    {
        DEFAULT = 0,
        REQUEST_DEVICE_INFO_3_2,
        REBOOTING_DEVICE_1_1,
        GetDevicePropertiesCommand_3_2 = REQUEST_DEVICE_INFO_3_2,
    }
}
