/*
 * Device operation mode with DEFAULT 0 as the default; the aliases share values and serialize
 * under the attributed names.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Device operation mode, firmware or bootloader.
    /// </summary>
    [DataContractAttribute()]
    public enum EDeviceStatus
    {
        [EnumMember(Value = "DEFAULT")]
        DEFAULT,

        [EnumMember(Value = "FIRMWARE_MODE")]
        FIRMWARE_MODE,

        /// <summary>
        /// BOOTLOADER_MODE is 2 here but 3 in EBootLoaderState, so the two enums cannot be cast
        /// into each other.
        /// </summary>
        [EnumMember(Value = "BOOTLOADER_MODE")]
        BOOTLOADER_MODE,
        [EnumMember(Value = "IsUpdatingFirmware")]
        IsUpdatingFirmware = 3,
        BOOTLOADERMODE = BOOTLOADER_MODE,
        FIRMWAREMODE = FIRMWARE_MODE,
        Firmware = FIRMWARE_MODE,
    }
}
