/*
 * Device mode values with DEFAULT as 0, and data contracts serialize each one by a string equal to
 * its name.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enum
{
    [DataContract]
    public enum EDeviceStatus
    {
        [EnumMember(Value = "DEFAULT")] DEFAULT = 0,
        [EnumMember(Value = "FIRMWARE_MODE")] FIRMWARE_MODE = 1,
        [EnumMember(Value = "BOOTLOADER_MODE")] BOOTLOADER_MODE = 2
    }
}
