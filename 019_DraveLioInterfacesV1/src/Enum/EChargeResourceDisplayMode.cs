/*
 * Chooses image or text resources for display, and data contracts serialize each member by its
 * name string.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enum
{
    [DataContract]
    public enum EChargeResourceDisplayMode
    {
        [EnumMember(Value="IMAGERESOURCE")] IMAGERESOURCE = 0,
        [EnumMember(Value = "TEXTRESOURCE")] TEXTRESOURCE = 1
    }
}
