using DraveLio.Interfaces.V1.Enums;
using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// A fixed compensation temperature in °C, entered by the user (the device sends it in tenths).
    /// </summary>
    [DataContract(Name = nameof(ManualTempCompensation), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    public class ManualTempCompensation : ATemperaturComp
    {
        /// <summary>
        /// A new manual compensation starts at the usual reference temperature of 20 °C.
        /// </summary>
        public ManualTempCompensation()
        {
            Compensation = 20f;
        }

        [DataMember(Name = "Compensation", Order = 1)]
        public float Compensation { get; set; }

        public override CompensationWert CompensationType => CompensationWert.MANUAL_TEMPERATURE_COMPENSATION;

    }
}
