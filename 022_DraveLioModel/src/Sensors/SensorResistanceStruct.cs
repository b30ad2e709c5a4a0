using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Sensors;
using System;
using System.Runtime.Serialization;

namespace DraveLio.Model.Sensors
{
    /// <summary>
    /// Contract name and namespace are pinned so stored data keeps deserializing into this type.
    /// </summary>
    [DataContract(Name = "SensorResistanceStruct", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    public class SensorResistanceStruct : ASensor
    {
        public SensorResistanceStruct()
            : base()
        {
            
        }

        public override String Description
        {
            // Uses the same description resource as the wood probe.
            get { return DraveLio.Core.Resources.Resources.strResistorWoodDescription; }
        }

        /// <summary>
        /// Gibt den Pfad zum Image des Sensortyps an.
        /// </summary>
        public override string ImagePath
        {
            get 
            {
                // With no material or an empty MessObject the keyword is empty and the default
                // building-moisture icon is shown; a set MessObject with a null Sonde makes
                // ToUpper throw.
                String sKeyword = string.IsNullOrEmpty(Material?.MessObject) ? "" : Material?.Sonde;
                sKeyword = sKeyword.ToUpper();
                // Only the B55 keyword, compared case-insensitively, selects the dedicated B55
                // image.
                if (sKeyword.Equals(Interfaces.V1.Sensors.SensorKeyWord.B55_SENSOR, StringComparison.InvariantCultureIgnoreCase))
                {
                    return "/DraveLio.Model;component/Resources/B55_sens.png";
                }               
                return "/DraveLio.Model;component/Resources/Baufeuchte_Icon.png"; 
            }
            set
            {
                // The stored value is not used by the getter; a change only raises notification so
                // bindings refresh the computed path.
                if (m_imagePathDummy != value)
                {

                    m_imagePathDummy = value;
                    OnNotifyPropertyChanged("ImagePath");
                }

            }
        }

        /// <summary>
        /// Gibt den Namen des Sensortyps an.
        /// </summary>
        public override String Name
        {
            get
            {
                return DraveLio.Core.Resources.Resources.strSensorStructResistive;
            }
        }

        /// <summary>
        /// Gibt den detaillierten Namen des Sensortyps an. Diese Methode ist abgeleitet von ned. Sehe dazu Methode in Base
        /// </summary>
        public override String NameDetails
        {
            get
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Gibt die ID der unterstützen Sonde an.
        /// </summary>
        public override ESondeTyp SensorTypId
        {
            get { return ESondeTyp.B50; }
        }       

        /// <summary>
        /// Gibt die Anzahl der Messwerte an. Hier 2
        /// </summary>
        public override int ValueNumber
        {
            // The building-material probe reports two readings, against three for the wood probe.
            get { return 2; }
        }

        


    }


}
