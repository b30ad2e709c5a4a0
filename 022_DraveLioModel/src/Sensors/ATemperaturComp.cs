using DraveLio.Interfaces.V1.Enums;
using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// Temperature compensation of a sensor. The device stores the kind as an int
    /// (kindOfCompTempL/R): 0 is manual, any other value names the compensating sensor type.
    /// </summary>
    [DataContract(Name = nameof(ATemperaturComp), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    [KnownType(typeof(ManualTempCompensation))]
    [KnownType(typeof(AutomaticTempCompensation))]
    public abstract class ATemperaturComp
    {
        public const int MANUAL_TEMPERATURE_COMPENSATION = (int)CompensationWert.MANUAL_TEMPERATURE_COMPENSATION;

        public abstract CompensationWert CompensationType { get; }
    }
}
