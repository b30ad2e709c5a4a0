/*
 * Tracks bootloader progress as DEFAULT 0, UPDATE_LAUNCHED 1, BOOTLOADER_65_COMPLETED 2 and
 * BOOTLOADER_MODE 3, each serialized under its own name.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Bootloader state.
    /// </summary>
    [DataContractAttribute()]
    public enum EBootLoaderState
    {        
        [EnumMember(Value = "DEFAULT")]
        DEFAULT,        
        [EnumMember(Value = "UPDATE_LAUNCHED")]
        UPDATE_LAUNCHED,       
        [EnumMember(Value = "BOOTLOADER_65_COMPLETED")]
        BOOTLOADER_65_COMPLETED,       
        [EnumMember(Value = "BOOTLOADER_MODE")]
        BOOTLOADER_MODE,
    }
}
