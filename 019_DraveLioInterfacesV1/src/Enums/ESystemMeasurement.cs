/*
 * Unit systems with contract text: METRIC_SYSTEM 0 is the default, IMPERIAL_SYSTEM 1, and
 * Temperature 2 sits in the same list; Metric and Imperial are aliases.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// System of measurement units
    /// </summary>
    [DataContractAttribute()]
    public enum ESystemMeasurement
    {
        [EnumMember(Value = "METRIC_SYSTEM")]
        METRIC_SYSTEM,

        [EnumMember(Value = "IMPERIAL_SYSTEM")]
        IMPERIAL_SYSTEM,
        [EnumMember(Value = "Temperature")]
        Temperature = 2,
        Metric = METRIC_SYSTEM,
        Imperial = IMPERIAL_SYSTEM,
    }
}
