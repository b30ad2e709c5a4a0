/*
 * Names sensor positions with contract text equal to each name. Left is 0 and right is 2, so 1 has
 * no name, and 0, the default, means LEFT_CHANNEL rather than NONE (-1).
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// ESide for left or right
    /// </summary>
    [DataContractAttribute()]
    public enum ESensorSide
    {
        /// <summary>
        /// FOR LEFT 
        /// </summary>
        [EnumMember(Value = "LEFT_CHANNEL")]
        LEFT_CHANNEL = 0,

        /// <summary>
        /// FOR RIGHT
        /// </summary>
        [EnumMember(Value = "RIGHT_CHANNEL")]
        RIGHT_CHANNEL = 2,
        [EnumMember(Value = "NONE")]
        NONE = -1,
        [EnumMember(Value = "ORIGINAL_ONE_SENSOR")]
        ORIGINAL_ONE_SENSOR = 3,
        [EnumMember(Value = "INTERN")]
        INTERN = 4,
        [EnumMember(Value = "EXTERN")]
        EXTERN = 5,
        Left = LEFT_CHANNEL,
        LEFT = LEFT_CHANNEL,
        SensorOnLeftSide = LEFT_CHANNEL,
        eSensorLinks = LEFT_CHANNEL,
        /// <summary>
        /// FirstSensor is LEFT_CHANNEL and SecondSensor is RIGHT_CHANNEL, so a second sensor is
        /// stored as 2, not 1.
        /// </summary>
        FirstSensor = LEFT_CHANNEL,
        Right = RIGHT_CHANNEL,
        RIGHT = RIGHT_CHANNEL,
        RI = RIGHT_CHANNEL,
        SensorOnRightSide = RIGHT_CHANNEL,
        eSensorRechts = RIGHT_CHANNEL,
        SecondSensor = RIGHT_CHANNEL,
    }
}
