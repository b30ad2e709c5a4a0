using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// Pressure compensation of an air flow sensor: a manual value or the reading of a pressure
    /// sensor (see EPressureCompType).
    /// </summary>
    [DataContract(Name = nameof(APressureCompensation), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    [KnownType(typeof(ManualCompensationPressure))]
    [KnownType(typeof(AutoCompensationPressure))]
    public abstract class APressureCompensation
    {
    }
}
