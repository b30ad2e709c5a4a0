using DraveLio.Interfaces.V1.Enums;
using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// The compensation temperature is the reading of a second sensor. The device names that
    /// sensor by its type id in kindOfCompTempL/R.
    /// </summary>
    [DataContract(Name = nameof(AutomaticTempCompensation), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    public class AutomaticTempCompensation : ATemperaturComp
    {
        [DataMember(Name = "KindOfAutomaticTemperatureCompensation", Order = 1)]
        public int KindOfAutomaticTemperatureCompensation { get; set; }

        [DataMember(Name = "Sensor", Order = 2)]
        public ASensor Sensor { get; set; }

        public override CompensationWert CompensationType => CompensationWert.AUTOMATIC_TEMPERATURE_COMPENSATION;

        /// <summary>
        /// Takes the sensor type the device names as compensating sensor and builds that sensor on
        /// the given channel side.
        /// </summary>
        public void SetAutomaticTemperatureSensor(int kindOfCompensation, ESensorSide sensorSide)
        {
            KindOfAutomaticTemperatureCompensation = kindOfCompensation;
            Sensor = new ConverterESondeTypeToSensorObject().ConverterSensor((ESondeTyp)kindOfCompensation, sensorSide);
        }

    }
}
