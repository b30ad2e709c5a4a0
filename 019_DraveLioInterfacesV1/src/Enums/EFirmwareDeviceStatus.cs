/*
 * Lists the firmware states a device check can end in, serialized under the contract name
 * EFirmwareDeviceStatus.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    [DataContractAttribute(Name = "EFirmwareDeviceStatus")]
    public enum EFirmwareDeviceStatus
    {
        /// <summary>
        /// DEFAULT is -1, but default(EFirmwareDeviceStatus) is 0, so an unassigned field reads as
        /// ACTUAL rather than DEFAULT.
        /// </summary>
        [EnumMember(Value = "DEFAULT")]
        DEFAULT = -1,

        [EnumMember(Value = "ACTUAL")]
        ACTUAL = 0,

        [EnumMember(Value = "UPGRADE_DEVICE")]
        UPGRADE_DEVICE = 1,

        [EnumMember(Value = "UPDATE_DEVICE")]
        UPDATE_DEVICE = 2,

        [EnumMember(Value = "DEVICE_NOT_FOUND")]
        DEVICE_NOT_FOUND = 3,

        [EnumMember(Value = "INVALID_DEVICE_SERIAL_ID")]
        INVALID_DEVICE_SERIAL_ID = 4,

        [EnumMember(Value = "READY_WRITE")]
        READY_WRITE = 5,

        [EnumMember(Value = "SERVER_PARSE_ERROR")]
        SERVER_PARSE_ERROR = 6,

        [EnumMember(Value = "theTimerHasExpired")]
        theTimerHasExpired = 7,
        None = DEFAULT,
        Actual = ACTUAL,
        LastVersion = ACTUAL,
        /// <summary>
        /// NewVersion is UPGRADE_DEVICE (1), while OldVersion, UpdateNewVersion and
        /// FirmwareVersionUpdate are all UPDATE_DEVICE (2).
        /// </summary>
        NewVersion = UPGRADE_DEVICE,
        FirmwareVersionUpgrade = UPGRADE_DEVICE,
        OldVersion = UPDATE_DEVICE,
        UpdateNewVersion = UPDATE_DEVICE,
        FirmwareVersionUpdate = UPDATE_DEVICE,
        DEVICE_IS_NOT_IN_OLO_LIST = DEVICE_NOT_FOUND,
        NotSpecialDevice = INVALID_DEVICE_SERIAL_ID,
        /// <summary>
        /// FileDownlaodError is 6, the same state as SERVER_PARSE_ERROR.
        /// </summary>
        FileDownlaodError = SERVER_PARSE_ERROR,
    }
    
}
