namespace DraveLio.Interfaces.V1.Resources.Enums
{
    /// <summary>
    /// Commands of group 3 (device settings and SD card).
    /// </summary>
    public enum ECommandGroup3
    {
        CH17CMD_GET_DEVICE_INFORMATION = 2,
        CH17CMD_GET_FEATURE = 3,
        CH17CMD_STATUS_RESET = 4,
        CH17CMD_SDCARD_RESET_MODE = 5,
        CH17CMD_SDCARD_NORMAL_MODE = 6,
        CH17CMD_SDCARD_STANDBY_MODE = 7,
        CH17CMD_IS_SDCARD_PLUGGED_IN = 8,
        CH17CMD_DEVICE_STATUS = 9,
        CH17CMD_SET_FEATURE = 10,
        CH17CMD_LOCK_DEVICE = 11,
        CH17CMD_RESET_DEVICE = 12,
        CH17CMD_GET_CURRENT_DATETIME = 13,
        CH17CMD_SET_DATETIME = 14
    }
}
