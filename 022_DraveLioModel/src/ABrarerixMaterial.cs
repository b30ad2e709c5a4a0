using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model.Utilities;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// One entry of the material catalogue (BrarerixHolzListe). The id decides what the material
    /// measures: the blocks 1700, 1800, 1900 and 2000 are the climate sensors (xx00 air
    /// temperature, xx01 relative humidity, xx02 absolute pressure, xx03-xx09 values derived from
    /// them, xx10-xx21 sorption isotherms), 1630-1632 the air flow probe with its volume flows,
    /// 108 the emission factor and 109 the temperature compensation.
    /// </summary>
    [DataContract(Name = nameof(ABrarerixMaterial), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BrarerixMaterial))]
    [KnownType(typeof(VolumenStromMaterial))]
    public abstract class ABrarerixMaterial : IBrarerixMaterial, INotifyPropertyChanged, IExtensibleDataObject, ICloneable
    {
        public const int EMISSION_FACTOR_ID = (int)CompensationWert.EmissionsWert;
        public const int TEMPERATURE_COMPENSATION_ID = (int)CompensationWert.TempCompensation;
        public const int MULTIPLE_MATERIALS_ID = 1;
        public const int VOLUMENSTROM_RADIUS_ID = 1631;
        public const int VOLUMENSTROM_WIDTH_HEIGHT_ID = 1632;

        private string m_description;
        private int m_brarerixMatIdx;
        private int m_id = short.MinValue;
        private bool m_isSelected;
        private bool m_isTranslatable;
        private string m_messObject;
        private int m_objectId;
        private string m_sonde;
        private string m_sorte;
        private string m_unit;

        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember(Name = "Description", Order = 1)]
        public string Description
        {
            get { return m_description; }
            set { m_description = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "BrarerixMatIdx", Order = 1)]
        public int BrarerixMatIdx
        {
            get { return m_brarerixMatIdx; }
            set { m_brarerixMatIdx = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "Id", Order = 1)]
        public int Id
        {
            get { return m_id; }
            set { m_id = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "IsSelected", Order = 1)]
        public bool IsSelected
        {
            get { return m_isSelected; }
            set { m_isSelected = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "IsTranslatable", Order = 1)]
        public bool IsTranslatable
        {
            get { return m_isTranslatable; }
            set { m_isTranslatable = value; OnNotifyPropertyChanged(); }
        }

        /// <summary>
        /// Measuring object group: HOLZ, BAU or LUFT.
        /// </summary>
        [DataMember(Name = "MessObject", Order = 1)]
        public string MessObject
        {
            get { return m_messObject; }
            set { m_messObject = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "ObjectId", Order = 1)]
        public int ObjectId
        {
            get { return m_objectId; }
            set { m_objectId = value; OnNotifyPropertyChanged(); }
        }

        /// <summary>
        /// Probe keyword (SensorKeyWord), e.g. WIDERSTAND, KAPAZITIV, TF-STICK.
        /// </summary>
        [DataMember(Name = "Sonde", Order = 1)]
        public string Sonde
        {
            get { return m_sonde; }
            set { m_sonde = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "Sorte", Order = 1)]
        public string Sorte
        {
            get { return m_sorte; }
            set { m_sorte = value; OnNotifyPropertyChanged(); }
        }

        [DataMember(Name = "Unit", Order = 1)]
        public string Unit
        {
            get { return m_unit; }
            set { m_unit = value; OnNotifyPropertyChanged(); }
        }

        [XmlIgnore]
        public ExtensionDataObject ExtensionData { get; set; }

        [XmlIgnore]
        public ESondeTyp ESondeTyp => SondeTypConverter.GetSondeTypeasEnum(this);

        [XmlIgnore]
        public bool IsSorptionMaterial => (Id >= 1710 && Id <= 1721) || (Id >= 1810 && Id <= 1821);

        [XmlIgnore]
        public bool IsVolumenStrom => IsVolumenStromSensor();

        /// <summary>
        /// The id in the first pair of brackets of a series name such as "wood[212][L]", or -1.
        /// </summary>
        public static int FindBrarerixMaterialIdFromString(string seriesName)
        {
            return int.TryParse(findMaterialIdFromString(seriesName), out int id) ? id : -1;
        }

        public static int findMaterialId(string seriesName)
        {
            return FindBrarerixMaterialIdFromString(seriesName);
        }

        /// <summary>
        /// The text between the first '[' and the following ']', or an empty string.
        /// </summary>
        public static string findMaterialIdFromString(string seriesName)
        {
            if (string.IsNullOrEmpty(seriesName))
            {
                return string.Empty;
            }

            int first = seriesName.IndexOf('[');
            int last = first < 0 ? -1 : seriesName.IndexOf(']', first);
            if (first < 0 || last < 0)
            {
                return string.Empty;
            }

            return seriesName.Substring(first + 1, last - first - 1).Trim();
        }

        public static bool IsValidBrarerixMaterialId(int materialId)
        {
            return materialId > 0 && materialId != short.MinValue;
        }

        public virtual object Clone()
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(ABrarerixMaterial));
            using (MemoryStream stream = new MemoryStream())
            {
                ser.WriteObject(stream, this);
                stream.Position = 0;
                return ser.ReadObject(stream);
            }
        }

        /// <summary>
        /// Number format for the Excel export, e.g. "{0.00}" for two decimals.
        /// </summary>
        public string GetDatatableExcelFormatted(BrarerixAppAxisSettings globalAxisSetting = null)
        {
            int decimals = GetNachkommaStellen(globalAxisSetting);
            return "{" + (decimals > 0 ? "0." + new string('0', decimals) : "0") + "}";
        }

        /// <summary>
        /// Format string for histogram bin labels and grid columns, e.g. "{0:F1}".
        /// </summary>
        public string GetBinLabelFormatted(BrarerixAppAxisSettings globalAxisSetting = null)
        {
            return "{0:F" + GetNachkommaStellen(globalAxisSetting) + "}";
        }

        public string GetFriendlySeriesNameByGivenSensor(ESystemMeasurement currentUsedMeasurementSystem)
        {
            return $"{Sorte} [{Id}] ({GetUnitByMeasurementSystem(currentUsedMeasurementSystem)})";
        }

        /// <summary>
        /// Decimal places of the material's values, taken from the global axis settings by unit.
        /// </summary>
        public int GetNachkommaStellen(BrarerixAppAxisSettings globalAxisSetting = null)
        {
            BrarerixAppAxisSettings axis = globalAxisSetting ?? AppDataContext.BrarerixApp?.AppAxisGlobalSettings ?? new BrarerixAppAxisSettings();

            if (IsEmissionFactor())
            {
                return axis.EmissionsFaktor;
            }

            if (IsVolumenStromSensor())
            {
                return axis.VolumenStromNachkommaStellen;
            }

            switch ((Unit ?? string.Empty).Trim().ToUpper())
            {
                case "°C":
                case "°F":
                    return axis.TemperaturNachkommaStellen;
                case "%":
                    return axis.HumidityNachkommaStellen;
                case "%RH":
                case "G/KG":
                case "GR/LB":
                case "G/M³":
                case "GR/FT³":
                    return axis.AbsoluteHumiditykommaStellen;
                case "M/S":
                case "FT/MIN":
                    return axis.AirVelocityNachkommaStellen;
                case "MBAR":
                case "HPA":
                    return axis.PressureNachkommaStellen;
                case "KJ/KG":
                case "KJ/K":
                    return axis.EnthalpiekommaStellen;
                case "AW":
                    return axis.WasserAktivitätNachkommaStellen;
                default:
                    return axis.AndereGroessenNachkommaStellen;
            }
        }

        public bool IsAbsoluterLuftdruckSensor() => IsClimateSensorOffset(2);

        public bool IsEmissionFactor() => Id == EMISSION_FACTOR_ID;

        public bool IsLufttemperaturSensor() => IsClimateSensorOffset(0);

        /// <summary>
        /// Materials whose series are not plain readings: the compensation values and the
        /// multiple-material channel.
        /// </summary>
        public bool IsNonDefaultMaterialIds() => IsSpecialMaterialId() || IsSpecialMaterialId01();

        public bool IsPressureSensor() => IsAbsoluterLuftdruckSensor();

        public bool IsRelativeLuftFeuchteSensor() => IsClimateSensorOffset(1);

        /// <summary>
        /// 108 (emission factor) and 109 (temperature compensation) carry additional settings.
        /// </summary>
        public bool IsSpecialMaterialId() => Id == EMISSION_FACTOR_ID || Id == TEMPERATURE_COMPENSATION_ID;

        /// <summary>
        /// Id 1: the channel alternates between several materials.
        /// </summary>
        public bool IsSpecialMaterialId01() => Id == MULTIPLE_MATERIALS_ID;

        public bool IsValidBrarerixMaterialId() => IsValidBrarerixMaterialId(Id);

        public bool IsVolumenStromMitWidthAndHeight() => Id == VOLUMENSTROM_WIDTH_HEIGHT_ID;

        public bool IsVolumenStromSensor() => IsVolumenStromWithRadius() || IsVolumenStromMitWidthAndHeight();

        public bool IsVolumenStromWithRadius() => Id == VOLUMENSTROM_RADIUS_ID;

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string GetUnitByMeasurementSystem(ESystemMeasurement system)
        {
            string unit = (Unit ?? string.Empty).Trim();
            if (system != ESystemMeasurement.IMPERIAL_SYSTEM)
            {
                return unit;
            }

            switch (unit.ToUpper())
            {
                case "°C": return "°F";
                case "M/S": return "ft/min";
                case "G/KG": return "gr/lb";
                case "G/M³": return "gr/ft³";
                case "M³/MIN": return "ft³/s";
                default: return unit;
            }
        }

        private bool IsClimateSensorOffset(int offset)
        {
            return Id >= 1700 && Id < 2100 && Id % 100 == offset;
        }
    }
}
