/*
 * Bootloader progress values, each serialized by data contract under a string equal to its own
 * name rather than its number.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enum
{
    [DataContract]
    public enum EBootLoaderState
    {
        [EnumMember(Value="DEFAULT")] DEFAULT = 0,
        [EnumMember(Value = "UPDATE_LAUNCHED")] UPDATE_LAUNCHED = 1,
        [EnumMember(Value = "BOOTLOADER_65_COMPLETED")] BOOTLOADER_65_COMPLETED = 2,
        [EnumMember(Value = "BOOTLOADER_MODE")] BOOTLOADER_MODE = 3
    }
}
