/*
 * Describes a wood resistance sensor with temperature compensation. Its display name and image are
 * derived on every read from Material and the current TemperatureCompensation object.
 * AdditionalSettings serializes that compensation into a small JSON-style string. The constructor
 * starts it with manual compensation, and InitDefaultManualTemperatureCompensation restores that
 * default.
 */
using System;
using DraveLio.Interfaces.V1;
using System.Runtime.Serialization;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Core.Resources;

namespace DraveLio.Model.Sensors
{
    [DataContract(Name = "SensorResistanceWood", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.Sensors")]
    public class SensorResistanceWood : ASensorWithTempCompensation
    {
        public SensorResistanceWood()
            : base()
        {

            // Default Einstellung
            TemperatureCompensation = new ManualTempCompensation();
            // Raises a change notification because HasAdditonalSetting's setter fires only when
            // the value actually changes.
            HasAdditonalSetting = true;
            // The getter rebuilds the string from TemperatureCompensation on every read, so this
            // value is replaced by the next read.
            AdditionalSettings = "true";
        }

        public override String AdditionalSettings
        {
            get
            {
                string sCompensationValue = "";
                // The compensation type chooses what follows "SetValue": the manual compensation
                // value, or the numeric type id of the compensating sensor.
                if (TemperatureCompensation.CompensationType == CompensationWert.Manual)
                {
                    ManualTempCompensation manCom = TemperatureCompensation as ManualTempCompensation;
                    sCompensationValue = PutIntoQuotes("SetValue") + ":" + manCom.Compensation;
                }
                else if (TemperatureCompensation.CompensationType == CompensationWert.Sensor)
                {
                    AutomaticTempCompensation autoCom = TemperatureCompensation as AutomaticTempCompensation;
                    // The sensor is stored as the integer of its ESondeTyp, not as an object
                    // reference.
                    sCompensationValue = PutIntoQuotes("SetValue") + ":" + ((int)autoCom.Sensor.SensorTypId);
                }

                // For manual compensation with Compensation 20 this yields
                // {"SetType":N,"SetValue":20}, where N is the integer of CompensationWert.Manual.
                m_addSettings = "{"
                    + PutIntoQuotes("SetType") + ":" + ((int)TemperatureCompensation.CompensationType) + ","
                    + sCompensationValue
                    + "}";
                return m_addSettings;
            }
            set
            {
                // Stored only until the next get, which overwrites m_addSettings with the freshly
                // built string.
                m_addSettings = value;
            }
        }

        public override String Description
        {
            get { return DraveLio.Core.Resources.Resources.strResistorWoodDescription; }
        }

        /// <summary>
        /// Gibt an ob der Sensor eine zusätzliche Einstellung anbietet. 
        /// </summary>
        public override bool HasAdditonalSetting
        {
            get { return m_hasAdditionalSettings; }
            set
            {
                if (m_hasAdditionalSettings != value)
                {
                    m_hasAdditionalSettings = value;
                    this.OnNotifyPropertyChanged("HasAdditonalSetting");
                }

            }
        }

        /// <summary>
        /// Gibt den Pfad zum Image des Sensortyps an.
        /// </summary>
        public override string ImagePath
        {
            get
            {
              
                // The probe keyword is Material.Sonde, used only when Material.MessObject is
                // non-empty; otherwise it is empty and falls through to the default image.
                String sKeyword = string.IsNullOrEmpty(Material?.MessObject)   ? "" : Material?.Sonde;
                sKeyword = sKeyword.ToUpper();
                if (sKeyword.Equals("KAPAZITIV", StringComparison.InvariantCultureIgnoreCase))
                {
                    return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/GAN_MI__Aplus_BL.PNG";
                }

                // Material id 109 gets the air-temperature icon, unless the capacitive keyword has
                // already matched above.
                if(Material != null && Material.Id.Equals(109))
                {
                    return "/DraveLio.Model;component/Resources/Luft_Temp_60.png";
                }
                
                if (sKeyword.Equals("WIDERSTAND", StringComparison.InvariantCultureIgnoreCase))
                {
                    return "/DraveLio.Model;component/Resources/res_wood_2.png";
                }
                // The resistance keyword and every unmatched keyword both return the same wood
                // image.
                return "/DraveLio.Model;component/Resources/res_wood_2.png";
            }
            set
            {
                // The getter derives the path from Material, so the stored value does not change
                // what ImagePath returns.
                m_imagePathDummy = value;
                OnNotifyPropertyChanged("ImagePath");
            }
        }

        /// <summary>
        /// Gibt den Namen des Sensortyps an.
        /// </summary>
        public override String Name
        {
            get
            {
                // For material id 109 the name depends only on the compensation kind and is
                // checked before the probe keyword. Switching between manual and automatic
                // compensation therefore changes the displayed name.
                if (Material != null && Material.Id.Equals(109) && TemperatureCompensation is ManualTempCompensation)
                {
                    return DraveLio.Core.Resources.Resources.ManualMarkerLabel;
                }
                if(Material != null && Material.Id.Equals(109) && TemperatureCompensation is AutomaticTempCompensation)
                {
                    return DraveLio.Core.Resources.Resources.AutomaticMarkerLabel;
                }
                                

                String sKeyword = string.IsNullOrEmpty(Material?.MessObject) ? "" : Material?.Sonde;
                sKeyword = sKeyword.ToUpper();
                if (sKeyword.Equals("KAPAZITIV", StringComparison.InvariantCultureIgnoreCase))
                {
                    return DraveLio.Core.Resources.Resources.TextMesssondeKapazitiv;
                }

                if (sKeyword.Equals("WIDERSTAND", StringComparison.InvariantCultureIgnoreCase))
                {
                    return DraveLio.Core.Resources.Resources.strSensorResistiveWood;
                }
                // Without a recognised keyword the resistive wood name is the default.
                return DraveLio.Core.Resources.Resources.strSensorResistiveWood;
                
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
            // Reports the air sensor type although the class models wood resistance; keep
            // consistent with callers that select sensors by this id.
            get { return ESondeTyp.LUFT; }
        }       

        /// <summary>
        /// Gibt die Anzahl der Messwerte an. Hier 3
        /// </summary>
        public override int ValueNumber
        {
            // Three values per measurement, one more than the structural resistance sensor's two.
            get { return 3; }
        }

        public void InitDefaultManualTemperatureCompensation()
        {
            // Replaces any existing compensation, including an automatic one with its linked
            // sensor.
            TemperatureCompensation = new ManualTempCompensation();
        }

        private string PutIntoQuotes(String value)
        {
            // Wraps a key in double quotes so AdditionalSettings reads as JSON keys.
            return "\"" + value + "\"";
        }         


    }


}
