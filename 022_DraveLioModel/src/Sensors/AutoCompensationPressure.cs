using DraveLio.Interfaces.V1.Enums;
using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// Pressure taken from the reading of a pressure sensor.
    /// </summary>
    [DataContract(Name = nameof(AutoCompensationPressure), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    public class AutoCompensationPressure : APressureCompensation
    {
        [DataMember(Name = "SensorType", Order = 1)]
        public ESondeTyp SensorType { get; set; } = ESondeTyp.PRESSURE;
    }
}
