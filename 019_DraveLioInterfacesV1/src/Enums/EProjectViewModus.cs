using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Project view mode
    /// </summary>
    [DataContractAttribute()]
    public enum EProjectViewModus
    {

        /// <summary>
        /// GRID is 2 and LOG 3 here but 1 and 2 in EMeasMode, so casting between them shifts modes.
        /// </summary>
        [EnumMember(Value = "PROJECTVIEWMODE_CONF")]
        PROJECTVIEWMODE_CONF = 0,
        [EnumMember(Value = "PROJECTVIEWMODE_CSV")]
        PROJECTVIEWMODE_CSV = 1,
        [EnumMember(Value = "PROJECTVIEWMODE_GRID")]
        PROJECTVIEWMODE_GRID = 2,

        [EnumMember(Value = "PROJECTVIEWMODE_LOG")]
        PROJECTVIEWMODE_LOG = 3


    }
}
