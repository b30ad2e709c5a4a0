using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// A sensor whose readings are corrected by a temperature compensation, either a fixed value
    /// entered by hand or the reading of a second (temperature) sensor.
    /// </summary>
    [DataContract(Name = nameof(ASensorWithTempCompensation), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    [KnownType(typeof(ManualTempCompensation))]
    [KnownType(typeof(AutomaticTempCompensation))]
    public abstract class ASensorWithTempCompensation : ASensor
    {
        protected string m_addSettings;
        protected bool m_hasAdditionalSettings;
        private ATemperaturComp m_temperatureCompensation;

        [DataMember(Name = "TemperatureCompensation", Order = 1)]
        public ATemperaturComp TemperatureCompensation
        {
            get { return m_temperatureCompensation; }
            set
            {
                m_temperatureCompensation = value;
                OnNotifyPropertyChanged();
            }
        }
    }
}
