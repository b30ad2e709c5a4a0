namespace DraveLio.Interfaces.V1.Resources.Enums
{
    /// <summary>
    /// Commands of group 6 (firmware update and boot loader).
    /// </summary>
    public enum ECommandGroup6
    {
        CH17CMD_CLOSE_SOFTWARE_FILE_2 = 2,
        CH17CMD_SWITCH_TO_BOOTLOADER_MODE_ON_SUCCESS_3 = 3,
        CH17CMD_SWITCH_TO_BOOTLOADER_MODE = 4,
        CH17CMD_IS_DEVICE_ALREADY_IN_BOOTLOADER_MODE_5 = 5,
        CH17CMD_REBOOT_CURRENT_DEVICE_6 = 6,
        CH17CMD_REBOOT_CURRENT_DEVICE_7 = 7,
        CH17CMD_TURN_CURRENT_DEVICE_OFF_8 = 8
    }
}
