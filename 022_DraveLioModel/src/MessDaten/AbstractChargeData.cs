/*
 * Holds the shared state of a charge measurement record: two measurement-channel sensors, a JSON
 * charge configuration, start and end timestamps and a list of selected materials. This state is
 * exposed for binding through PropertyChanged and for data-contract serialization. The sensor and
 * configuration getters fill empty fields with default objects on first read, so they never return
 * null. Only the two sensor properties are data members; members the contract does not know are
 * kept in ExtensionData across a round trip. Clone copies shallowly, while DeepClone, for derived
 * types to call, gives the copy its own configuration, sensors and material collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model.Sensors;



namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// The derived record types and the sensor base type are listed so the serializer can resolve
    /// them where a member is declared with a base type.
    /// </summary>
    [DataContract(Name = "ABrarerixMeasurementDataType", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.MessDaten")]
    [KnownType(typeof(ChargeCsvData))]
    [KnownType(typeof(ChargeGridData))]
    [KnownType(typeof(ChargeConfData))]
    [KnownType(typeof(ASensor))]
    public abstract class AbstractChargeData : INotifyPropertyChanged, IExtensibleDataObject, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// End-Datum der Messdatei
        /// </summary>
        protected DateTime? endDateTime;

        protected DateTime? startDateTime;

        protected DateTime m_CreationDate;

        protected ExtensionDataObject m_extensionData;
        protected AJsonChargeConfig m_jsonChargeConfigData;

        /// <summary>
        /// ASensor 1 Id dieser Messung.
        /// </summary>
        protected ASensor m_sensorFirstMessKanal;

        /// <summary>
        /// Temperatursensor 2 Id dieser Messung.
        /// </summary>
        protected ASensor m_sensorSecondMessKanal;

        /// <summary>
        /// End-Datum der Messdatei
        /// </summary>
        public DateTime? EndDateTime
        {
            get
            {
                return endDateTime;
            }
            set
            {
                endDateTime = value;
            }
        }

        /// <summary>
        /// The serializer fills this with elements it cannot map to a data member and writes them
        /// back out on serialization.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return m_extensionData;
            }
            set
            {
                m_extensionData = value;
            }
        }

        public virtual AJsonChargeConfig JsonConfig
        {
            get
            {
                // A first read with no configuration stores a new JsonSDCardChargeConfig, so later
                // reads return that same instance; assigning null only leads to a fresh default on
                // the next read.
                if (m_jsonChargeConfigData == null)
                    m_jsonChargeConfigData = new JsonSDCardChargeConfig();

                return m_jsonChargeConfigData;
            }
            set
            {
                m_jsonChargeConfigData = value;
                OnNotifyPropertyChanged("JsonConfig");
            }
        }
        /// <summary>
        /// Starts as an empty collection, but the setter accepts null and raises no change
        /// notification.
        /// </summary>
        protected ObservableCollection<IBrarerixMaterial> m_listeOfSelectedBrarerixMaterials = new ObservableCollection<IBrarerixMaterial>();
        public ObservableCollection<IBrarerixMaterial> ListeOfSelectedAdditionalBrarerixMaterials
        {
            get { return m_listeOfSelectedBrarerixMaterials; }
            set { m_listeOfSelectedBrarerixMaterials = value; }
        }


        /// <summary>
        /// ASensor eines Baren Messeintrages (TemperaturSensor und ein BrarerixEventSensor)
        /// Normaler Weise ist der 1. Messkanal immer der regulierte Sensor, oder der Regulierungssensor
        /// </summary>
        [DataMember(Name = "SensorLeftScreenPrimary", Order = 1)]
        public ASensor SensorFirstMessKanal
        {
            get
            {
                // SensorNoType serves as the placeholder when no sensor has been assigned, so
                // callers can use the result without a null check.
                if (m_sensorFirstMessKanal == null)
                    m_sensorFirstMessKanal = new SensorNoType();
                return m_sensorFirstMessKanal;
            }
            set
            {
                m_sensorFirstMessKanal = value;
                OnNotifyPropertyChanged("SensorFirstMessKanal");
            }
        }

        /// <summary>
        /// ASensor eines Kombinierten Messeintrages (TemperaturSensor und ein BrarerixEventSensor)
        /// bzw Mehr als ein ASensor wird nicht über eine gemeinsame Charge-Date Datei abgewickelt sondern, 
        /// jeder ASensor hat seine eigene Charge-Date Datei
        /// </summary>
        [DataMember(Name = "SensorRightScreenPrimary", Order = 1)]
        public ASensor SensorSecondMessKanal
        {
            get
            {
                if (m_sensorSecondMessKanal == null)
                    m_sensorSecondMessKanal = new SensorNoType();

                return m_sensorSecondMessKanal;
            }
            set
            {
                m_sensorSecondMessKanal = value;
                // Only the second channel is tagged with the right-hand side location; the first
                // channel's setter leaves its sensor's location as it is.
                if (m_sensorSecondMessKanal != null)
                    m_sensorSecondMessKanal.SetSensorLocation(ESensorSide.RI);
                OnNotifyPropertyChanged("SensorSecondMessKanal");
            }
        }


        /// <summary>
        /// Neither timestamp is a data member, and neither setter raises PropertyChanged.
        /// </summary>
        public DateTime? StartDateTime
        {
            get
            {
                return startDateTime;
            }
            set
            {
                startDateTime = value;
            }
        }

        public virtual object Clone()
        {
            // The copy shares sensors, configuration, material collection and PropertyChanged
            // handlers with the original.
            return this.MemberwiseClone();
        }

        protected object DeepClone(AbstractChargeData charge01)
        {
            // MemberwiseClone keeps the runtime type of charge01, so a derived caller gets its own
            // type back; the event delegate is copied too, so the setter notifications below reach
            // the original's subscribers with charge02 as sender.
            var charge02 = (AbstractChargeData)charge01.MemberwiseClone();

            charge02.m_CreationDate = charge01.m_CreationDate;

            // Reading charge01.JsonConfig creates a default configuration on the source if it had
            // none, so the copy always receives a cloned, non-null configuration.
            charge02.JsonConfig = (AJsonChargeConfig)charge01.JsonConfig.Clone();

            charge02.endDateTime = charge01.endDateTime;
            charge02.EndDateTime = charge01.EndDateTime;
            // As with the configuration, reading the source sensors may first create SensorNoType
            // placeholders on charge01.
            charge02.SensorFirstMessKanal = (ASensor)charge01.SensorFirstMessKanal.Clone();
            // Going through the setter makes the cloned second sensor take the right-hand side
            // location.
            charge02.SensorSecondMessKanal = (ASensor)charge01.SensorSecondMessKanal.Clone();

            charge02.startDateTime = charge01.startDateTime;
            charge02.StartDateTime = charge01.StartDateTime;
            // A new collection keeps later adds and removes apart from the source; the materials
            // themselves stay shared by reference, and Contains drops repeats, so [A, B, A]
            // becomes [A, B].
            charge02.ListeOfSelectedAdditionalBrarerixMaterials = new ObservableCollection<IBrarerixMaterial>();
            if (charge01.ListeOfSelectedAdditionalBrarerixMaterials != null)
            {
                foreach (var material in charge01.ListeOfSelectedAdditionalBrarerixMaterials)
                {
                    if (!charge02.ListeOfSelectedAdditionalBrarerixMaterials.Contains(material))
                        charge02.ListeOfSelectedAdditionalBrarerixMaterials.Add(material);
                }
            }

            return charge02;
        }


        /// <summary>
        /// Callers in this class pass the name explicitly; with no subscribers the null-conditional
        /// call does nothing.
        /// </summary>
        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    } // Ende class AbstractChargeData
} // Ende Namespace 
