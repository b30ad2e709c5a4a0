/*
 * Names chart Y axis positions with contract text equal to each attributed name. Left axes are 0
 * to 2 and right axes 3 and 4; the default 0 is LEFT_YAXIS_01, not NotSet (-1).
 */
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

        [EnumMember(Value = "LEFT_YAXIS_02")]
        LEFT_YAXIS_02,

        [EnumMember(Value = "LEFT_YAXIS_03")]
        LEFT_YAXIS_03,

        /// <summary>
        /// right yaxis
        /// </summary>
        [EnumMember(Value = "RIGHT_YAXIS_01")]
        RIGHT_YAXIS_01,

        [EnumMember(Value = "RIGHT_YAXIS_02")]
        RIGHT_YAXIS_02,
        [EnumMember(Value = "NotSet")]
        NotSet = -1,
        /// <summary>
        /// Bottom and BottomRight are 5 and 6, after the right axes.
        /// </summary>
        [EnumMember(Value = "Bottom")]
        Bottom = 5,
        [EnumMember(Value = "BottomRight")]
        BottomRight = 6,
        // other names of the members above
        Left01 = LEFT_YAXIS_01,
        LEFT_AXIS01 = LEFT_YAXIS_01,
        ERSTE = LEFT_YAXIS_01,
        /// <summary>
        /// Names differ by case: Left is LEFT_YAXIS_01 (0) but left is LEFT_YAXIS_02 (1), while
        /// Right and right are both RIGHT_YAXIS_01 (3).
        /// </summary>
        Left = LEFT_YAXIS_01,
        leftZero = LEFT_YAXIS_01,
        Left02 = LEFT_YAXIS_02,
        LEFT_AXIS02 = LEFT_YAXIS_02,
        ZWEITE = LEFT_YAXIS_02,
        left = LEFT_YAXIS_02,
        Left03 = LEFT_YAXIS_03,
        LEFT_AXIS03 = LEFT_YAXIS_03,
        DRITTE = LEFT_YAXIS_03,
        leftmust = LEFT_YAXIS_03,
        Right01 = RIGHT_YAXIS_01,
        RIGHT_AXIS01 = RIGHT_YAXIS_01,
        /// <summary>
        /// ERSTE, ZWEITE, DRITTE, YIERTE and FUENFTE follow the value order 0 to 4.
        /// </summary>
        YIERTE = RIGHT_YAXIS_01,
        Right = RIGHT_YAXIS_01,
        right = RIGHT_YAXIS_01,
        Right02 = RIGHT_YAXIS_02,
        RIGHT_AXIS02 = RIGHT_YAXIS_02,
        FUENFTE = RIGHT_YAXIS_02,
        rightmust = RIGHT_YAXIS_02,
    }
}
