using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// Pressure entered by the user; the device config keeps it in manCompPressure.
    /// </summary>
    [DataContract(Name = nameof(ManualCompensationPressure), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    public class ManualCompensationPressure : APressureCompensation
    {
        [DataMember(Name = "Value", Order = 1)]
        public int Value { get; set; }
    }
}
