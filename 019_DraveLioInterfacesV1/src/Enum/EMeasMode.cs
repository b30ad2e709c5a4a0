/*
 * Measurement modes, each serialized by data contract under its own name string.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enum
{
    [DataContract]
    public enum EMeasMode
    {
        /// <summary>
        /// MESSUNG_CONFIG is -1, so a zero or default value means MESSUNG_LIST.
        /// </summary>
        [EnumMember(Value="MESSUNG_CONFIG")]
        MESSUNG_CONFIG =-1,
        [EnumMember(Value = "MESSUNG_LIST")]
        MESSUNG_LIST=0,
        [EnumMember(Value = "MESSUNG_GRID")]
        MESSUNG_GRID=1,
        [EnumMember(Value = "MESSUNG_LOG")]
        MESSUNG_LOG=2,
        [EnumMember(Value = "MESSUNG_GRAPH")]
        MESSUNG_GRAPH=3
    }
}
