using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Y axis location
    /// </summary>
    [DataContractAttribute()]
    public enum EYAxisLocation
    {
        /// <summary>
        /// left yaxsis 
        /// </summary>
        [EnumMember(Value = "LEFT_YAXIS_01")]
        LEFT_YAXIS_01,

        /// <summary>
        /// By order, left axes take 0 to 2 and right axes 3 and 4.
        /// </summary>
        [EnumMember(Value = "LEFT_YAXIS_02")]
        LEFT_YAXIS_02,

        [EnumMember(Value = "LEFT_YAXIS_03")]
        LEFT_YAXIS_03,

        /// <summary>
        /// right yaxis
        /// </summary>
        [EnumMember(Value = "RIGHT_YAXIS_01")]
        RIGHT_YAXIS_01,

        /// <summary>
        /// Inserting another left axis renumbers the right axes; the EnumMember strings stay as
        /// they are.
        /// </summary>
        [EnumMember(Value = "RIGHT_YAXIS_02")]
        RIGHT_YAXIS_02
    }
}
