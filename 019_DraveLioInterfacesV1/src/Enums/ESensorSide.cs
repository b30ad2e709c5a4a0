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
        RIGHT_CHANNEL = 2
    }
}
