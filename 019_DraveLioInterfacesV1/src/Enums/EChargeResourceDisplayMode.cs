/*
 * Chooses image (0) or text (1) resources; the selector aliases have no contract text and
 * serialize as IMAGERESOURCE or TEXTRESOURCE.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    [DataContractAttribute()]
    public enum EChargeResourceDisplayMode
    {
        [EnumMember(Value = "IMAGERESOURCE")]
        IMAGERESOURCE,
        [EnumMember(Value = "TEXTRESOURCE")]
        TEXTRESOURCE,
        AllMaterialSelector = IMAGERESOURCE,
        MaterialSelector = TEXTRESOURCE,
    }
}
