/*
 * Abstract, data-contract-serializable base for sensors that ties a sensor to a material, a
 * measurement side and a chart Y-axis, and turns those into display texts for grids and tooltips.
 * Display properties such as SensorOrientation and MaterialSorteName first check for pressure
 * materials and for material Id 109 with temperature compensation, and otherwise fall back to
 * generic channel labels or the material sort name. Change notification runs through two paths,
 * the inherited SetProperty and OnNotifyPropertyChanged, and the PropertyChanged event joins them.
 * Cloning and serialization share one DataContractSerializer contract whose KnownType list lets
 * derived sensors round-trip. CheckIfAlternatedSensorB55Value scans measurement series tables to
 * flag series whose material alternates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.IO;
using System.Text;
using System.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Sensors;

namespace DraveLio.Model
{
    /// <summary>
    /// The KnownType list lets a serializer built for ASensor, as in DeepClone, write and read
    /// these derived sensor and compensation types; a derived type not made known here or some
    /// other way cannot go through that serializer.
    /// </summary>
    [DataContract(Name = nameof(ASensor), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(SensorMoistureBuilding))]
    [KnownType(typeof(SensorB55))]
    [KnownType(typeof(SensorKTyp))]
    [KnownType(typeof(SensorMelexisIR))]
    [KnownType(typeof(SensorNoType))]
    [KnownType(typeof(SensorPT100))]
    [KnownType(typeof(SensorMoistureBuilding))]
    [KnownType(typeof(SensorTFStick))]
    [KnownType(typeof(SensorRFT28BL))]
    [KnownType(typeof(SensorTFIRBLLuftTemp))]
    [KnownType(typeof(SensorSHT))]
    [KnownType(typeof(SensorMoistureWood))]
    [KnownType(typeof(SensorAirFlow))]
    [KnownType(typeof(SensorB55))]
    [KnownType(typeof(SensorIR40))]
    [KnownType(typeof(SensorPressure))]
    [KnownType(typeof(SensorRHT37BL))]
    [KnownType(typeof(SensorTFIRBLOberTemp))]
    [KnownType(typeof(ASensorWithTempCompensation))]
    [KnownType(typeof(CompensationWert))]
    [KnownType(typeof(APressureCompensation))]
    public abstract class ASensor : BindableBase, INotifyPropertyChanged, IExtensibleDataObject, IBrarerixSensor
    {
        protected const int MAX_DESCRIPTION_LENGTH = 50;

        protected string _addSettings = null;
        protected string m_caption;
        protected string m_description;
        protected ExtensionDataObject m_extensionData;
        protected ABrarerixMaterial _material = null;
        protected bool _hasAdditionalSettings = false;
        protected string _imagePath;
        protected string m_imagePath = "/DraveLio.Model;component/Resources/select-icon-32x32.png";
        protected string m_imagePathDummy;
        protected string m_manufacturer;

        /// <summary>
        /// Field initializers such as this one do not run when DataContractSerializer creates an
        /// instance, because it skips constructors, so deserialized or cloned sensors start with
        /// these fields at their defaults.
        /// </summary>
        protected string m_name = "Brarerix Sensor";

        // Parameter für S14 PageTab AA13 Diagramm Achseneinteilung
        // Legt die auszuwertende Y-Achse (Links / Rechts) für einen Sensor fest.
        protected EYAxisLocation m_SensorAxisLocation;

        protected ESensorSide m_sensorLocation;
        protected string sorteCustomName;

        /// <summary>
        /// Assigns ImagePath through its setter so the initial path goes through SetProperty;
        /// deserialization does not run this constructor.
        /// </summary>
        public ASensor()
        {
            ImagePath = "/DraveLio.Model;component/Resources/select-icon-32x32.png";
        }

        /// <summary>
        /// Private delegate raised only by OnNotifyPropertyChanged; it holds the same handlers as
        /// the inherited event.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Each handler is registered both on the inherited event, which SetProperty-based setters
        /// raise, and on the private delegate, which OnNotifyPropertyChanged raises, so one
        /// subscription hears both kinds of setter; removal must also go through this event or the
        /// handler stays on one list.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; _propertyChanged += value; }
            remove { base.PropertyChanged -= value; _propertyChanged -= value; }
        }

        /// <summary>
        /// Plain storage without change notification.
        /// </summary>
        public virtual string AdditionalSettings
        {
            get { return _addSettings; }
            set { _addSettings = value; }
        }

        public virtual string Caption => m_caption;

        // Anzeige der Material ID
        // wenn Neuanlage oder nicht gesetzte Material ID
        // dann "???"
        public string CustomMaterialId => Material == null ? "???" :
                                  Material.Id == short.MinValue ? "???" :
                                  Material.BrarerixMatIdx == 0 ? $"{Material.Id}" :
                                  $"{Material.Id} ({Material.BrarerixMatIdx})";

        /// <summary>
        /// Same cases as CustomMaterialId but built from resource format strings: Id short.MinValue
        /// shows the not-set text, BrarerixMatIdx 0 shows only the new Id, and any other index
        /// appends the old-identifier text after a space, e.g. Id 5 with index 12 formats both 5
        /// and 12.
        /// </summary>
        public string CustomMaterialIdToolTip => Material == null
                                                    ? Core.Resources.Resources.TextDataGridColumnMaterialIdNew
                                                    : Material.Id == short.MinValue
                                                        ? string.Format(Core.Resources.Resources.TextNewMaterialIdentifier, Core.Resources.Resources.TextMaterialIdNotSet)
                                                        : Material.BrarerixMatIdx == 0
                                                            ? string.Format(Core.Resources.Resources.TextNewMaterialIdentifier, Material.Id)
                                                            : $"{string.Format(Core.Resources.Resources.TextNewMaterialIdentifier, Material.Id)}" +
                                                                " " +
                                                                $"{string.Format(Core.Resources.Resources.TextAlteMaterialIdentifier, Material.BrarerixMatIdx)}";

        public virtual string Description
        {
            get { return m_description; }
            set { SetProperty(ref m_description, value); }
        }

        public virtual string DescriptionLarge => "";

        /// <summary>
        /// Holds members from serialized data that this contract does not know, so
        /// IExtensibleDataObject can write them back on the next serialization, DeepClone included.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get { return m_extensionData; }
            set { m_extensionData = value; }
        }

        public virtual bool HasAdditonalSetting
        {
            get { return _hasAdditionalSettings; }
            set { SetProperty(ref _hasAdditionalSettings, value); }
        }

        public abstract string Name { get; }

        public abstract string NameDetails { get; }

        public virtual string ImagePath
        {
            get { return "/DraveLio.Model;component/Resources/select-icon-32x32.png"; }
            set { SetProperty(ref _imagePath, value); }
        }

        // Flag wird im Model gesetzt, wenn es einen passenden Geschwindigkeitssensors gibt
        public bool IsBoundToVelocitySensor { get; set; } = false;

        // Flag wird im Model gesetzt, wenn die Sensorkarte selektiert ist.
        public bool IsSelected { get; set; } = false;

        /// <summary>
        /// True for every sensor except exact SensorNoType instances, since the check compares
        /// exact runtime types.
        /// </summary>
        public bool IsValidSensorTyp => GetType() != typeof(SensorNoType);

        public virtual string Manufacturer
        {
            get { return m_manufacturer; }
            set { SetProperty(ref m_manufacturer, value); }
        }


        // Member is not required (old projects) and will be created then
        [DataMember(Name = "Material", Order = 1)]
        public ABrarerixMaterial Material
        {
            // Creates a default BrarerixMaterial on first read, so the getter never returns null;
            // the members below dereference Material without checks and rely on this, and a read
            // can change state without raising a notification.
            get
            {
                if (_material == null)
                {
                    _material = new BrarerixMaterial();
                }

                return _material;
            }
            // Assigning null is allowed; the next read replaces it with a fresh default material.
            set
            {
                _material = value;
                OnNotifyPropertyChanged();
            }
        }

        public virtual String MaterialSorteName
        {
            get
            {
                // Material Id 109 on a temperature-compensated sensor shows a manual or automatic
                // marker label instead of the sort name; any other compensation type falls through
                // to Material.Sorte.
                if (Material.Id.Equals(109) && this is ASensorWithTempCompensation)
                {
                    var sensor = this as ASensorWithTempCompensation;
                    if (sensor?.TemperatureCompensation is ManualTempCompensation)
                        return Core.Resources.Resources.ManualMarkerLabel;
                    if (sensor?.TemperatureCompensation is AutomaticTempCompensation)
                        return Core.Resources.Resources.AutomaticMarkerLabel;

                }

                return Material?.Sorte;
            }

        }


        /// <summary>
        /// Not a data member, so serialization and DeepClone lose it; GetPressureDesignation reads
        /// it.
        /// </summary>
        public EPressureCompType PressureCompensationType { get; set; } 

        [DataMember(Name = "SensorLocation", Order = 1)]
        public virtual ESensorSide SensorLocation
        {
            get { return m_sensorLocation; }
            // Only SetSensorLocation and deserialization change the side; the setter raises
            // PropertyChanged through the private delegate.
            private set
            {
                m_sensorLocation = value;
                OnNotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the sensor orientation.
        /// </summary>
        /// <value>The sensor orientation.</value>
        public virtual string SensorOrientation
        {
            // Checks run in a fixed order per side: pressure material, then material 109 with
            // manual compensation, then 109 with automatic compensation, then the plain channel
            // label, so a pressure material never gets the 109 texts. Example: a Right sensor with
            // non-pressure material Id 3 returns the right-channel text, " - " and Name passed
            // through GetLimitedName(20). A side that is neither Left nor Right yields the generic
            // material-sensor column text.
            get      
            {
                if (m_sensorLocation == ESensorSide.Left && Material.IsPressureSensor())
                    return GetPressureDesignation();


                if (m_sensorLocation == ESensorSide.Left && Material.Id == 109 && this is ASensorWithTempCompensation 
                                                         && (this as ASensorWithTempCompensation).TemperatureCompensation is ManualTempCompensation)
                {
                    return Core.Resources.Resources.TextManualComp;
                }

                if (m_sensorLocation == ESensorSide.Left &&  Material.Id == 109 && this is ASensorWithTempCompensation
                                                         && (this as ASensorWithTempCompensation).TemperatureCompensation is AutomaticTempCompensation)
                {
                    return GetMaterialIdName();
                }

                if (m_sensorLocation == ESensorSide.Left)
                    return Core.Resources.Resources.TextMeasurementChannelLeft + " - " + Name?.GetLimitedName(20);


                if (m_sensorLocation == ESensorSide.Right && Material.IsPressureSensor())
                    return GetPressureDesignation();


                if (m_sensorLocation == ESensorSide.Right && Material.Id == 109 && this is ASensorWithTempCompensation
                                                          && (this as ASensorWithTempCompensation).TemperatureCompensation is ManualTempCompensation)
                {
                    return Core.Resources.Resources.TextManualComp;
                }

                if (m_sensorLocation == ESensorSide.Right && Material.Id == 109 && this is ASensorWithTempCompensation
                                                          && (this as ASensorWithTempCompensation).TemperatureCompensation is AutomaticTempCompensation)
                {
                    return GetMaterialIdName();
                }


                if (m_sensorLocation == ESensorSide.Right)
                    return Core.Resources.Resources.TextMeasurementChannelRight + " - " + Name?.GetLimitedName(20);

                return Core.Resources.Resources.TextDataGridColumnMaterialSenor;
            }
        }

        public virtual string SensorUrl => "https://www.sensor-maker.example";

        public virtual string SorteCustomName => Material?.Sorte;


        public virtual int ValueNumber => 0;

        [DataMember(Name = "YAxisLocation", Order = 1)]
        public virtual EYAxisLocation YAxisLocation
        {
            get { return m_SensorAxisLocation; }
            // Subclasses set it with notification; SetSensorYAxisLocation writes the field without
            // raising PropertyChanged.
            protected set
            {
                m_SensorAxisLocation = value;
                OnNotifyPropertyChanged();
            }
        }

        public abstract ESondeTyp SensorTypId { get; }

        /// <summary>
        /// Looks at series whose sensor material Id is 1 and asks the helper whether that series'
        /// table holds more than one distinct material id. On the first such series it marks that
        /// series and every series whose sensor material Id appears among the collected ids as
        /// alternating, then returns true. A series that throws is logged and the loop moves on.
        /// </summary>
        public bool CheckIfAlternatedSensorB55Value(List<ABrarerixMessReihe> listeMessReihen)
        {
            var flag = false;
            List<int> liste = null;
            foreach (var messreihe in listeMessReihen)
            {
                if (messreihe.Sensor.GetType() == typeof(SensorB55))
                {
                    break;
                }
            }

            foreach (var messReihe in listeMessReihen)
            {
                try
                {
                    // A false helper result moves on to the next series; after the loop the method
                    // returns false unless an exception interrupted a series after the helper had
                    // returned true.
                    if (messReihe.Sensor.Material.Id == 1)
                    {
                        flag = CheckIfAlternatedSensorB55ValueHelper(messReihe.MesTabelle, out liste);

                        if (!flag) continue;
                        messReihe.IsAlternatedMessPoints = true;
                        if (liste != null)
                        {
                            foreach (var messReiheB55 in listeMessReihen)
                            {
                                // The null-conditional chain skips series without sensor or
                                // material, because the int? comparison with null is false for
                                // them.
                                if (messReiheB55?.Sensor?.Material?.Id != null && liste.Contains(messReiheB55.Sensor.Material.Id))
                                {
                                    messReiheB55.IsAlternatedMessPoints = true;
                                }
                            }
                        }

                        return true;
                    }
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("AlternatedSensorB55Value(340RAR)", ex);
                }
            }

            return flag;
        }

        /// <summary>
        /// Produces a full copy through serialization rather than a memberwise copy, so the clone
        /// gets its own Material instance.
        /// </summary>
        public object Clone()
        {
            return DeepClone(this);
        }

        public override bool Equals(object obj)
        {
            var sensor = obj as ASensor;

            if (sensor == null)
            {
                return false;
            }

            // Sensors are equal when material Ids and sides match, regardless of concrete type,
            // name or axis; e.g. a left SensorPT100 and a left SensorKTyp both with material Id 7
            // compare equal.
            return this.Material?.Id == sensor.Material?.Id
              && this.SensorLocation == sensor.SensorLocation;
        }

        /// <summary>
        /// Returns this sensor as T when it implements or derives from T, otherwise null, via the
        /// as operator.
        /// </summary>
        public T GetAPI<T>() where T : class => this as T;

        public string GetFriendlySeriesNameByGivenSensor(ESystemMeasurement unitSystem)
        {
            return Material.GetFriendlySeriesNameByGivenSensor(unitSystem);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public int GetNachkommaStellen(BrarerixAppAxisSettings globalAxisSetting)
        {
            // Falls back to one decimal place when the material has no unit; otherwise the
            // material works it out from the global axis settings.
            var tmp = 1;

            if (Material == null)
            {
                return tmp;
            }


            if (String.IsNullOrEmpty(Material.Unit))
            {
                return tmp;
            }

            return Material.GetNachkommaStellen(globalAxisSetting);
        }

        /// <summary>
        /// Determines whether [is left axis].
        /// </summary>
        /// <returns><c>true</c> if [is left axis]; otherwise, <c>false</c>.</returns>
        public bool IsLeftAxis()
        {
            // Left covers three values, leftZero, left and leftmust; any other value yields false.
            return (
                YAxisLocation == EYAxisLocation.leftZero ||
                YAxisLocation == EYAxisLocation.left ||
                YAxisLocation == EYAxisLocation.leftmust 
                 );
        }

        /// <summary>
        /// Determines whether [is pressure sensor].
        /// </summary>
        /// <returns></returns>
        public bool IsPressureSensor()
        {
            return Material.IsPressureSensor();
        }

        /// <summary>
        /// Determines whether [is right axis].
        /// </summary>
        /// <returns><c>true</c> if [is right axis]; otherwise, <c>false</c>.</returns>
        public bool IsRightAxis()
        {
            // Only rightmust and right count as right.
            return (
                YAxisLocation == EYAxisLocation.rightmust ||
                YAxisLocation == EYAxisLocation.right);
        }


        /// <summary>
        /// Returns true if both sensors are located on the same y-axis.
        /// </summary>
        /// <param name="sensor"></param>
        public bool IsSameYAxis(ASensor sensor)
        {
            // Both sensors must fall in the same group: leftZero with leftmust gives true, left
            // with right gives false, and a value outside both groups makes the result false.
            bool left = IsLeftAxis() && sensor.IsLeftAxis();
            bool right = IsRightAxis() && sensor.IsRightAxis();
            return (left || right);
        }


        public void SetSensorLocation(ESensorSide eSensorSide)
        {
            // Goes through the private setter so PropertyChanged fires.
            SensorLocation = eSensorSide;
        }

        public void SetSensorYAxisLocation(EYAxisLocation eAxisLocation)
        {
            // Writes the field directly, so no PropertyChanged is raised, unlike the YAxisLocation
            // setter.
            m_SensorAxisLocation = eAxisLocation;
        }

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        /// <returns></returns>
        protected virtual object DeepClone(ASensor sensorSource)
        {
            // Serializing as the base type makes the serializer rely on the KnownType list to
            // write and restore the concrete subclass. Only data members and extension data
            // survive, so IsSelected, IsBoundToVelocitySensor and PressureCompensationType come
            // back as defaults, and no constructor runs.
            DataContractSerializer ser = new DataContractSerializer(typeof(ASensor));

            MemoryStream stm = new MemoryStream();
            ser.WriteObject(stm, sensorSource);

            // Klone den Sensor mittels Deserialisierung
            stm.Position = 0;
            // The stream is rewound first because WriteObject leaves it positioned at its end.
            return (ASensor)ser.ReadObject(stm);
        }

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Raises only the private delegate, so handlers attached through this class's
            // PropertyChanged event hear it; propertyName defaults to the calling member's name.
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool CheckIfAlternatedSensorB55ValueHelper(DataTable dataTable, out List<int> listMaterialIds)
        {
            listMaterialIds = new List<int>();

            var rowCount = dataTable.Rows.Count;
            // The outer loop repeats the same column-1 reads once per column, so the list holds
            // repeats; only the distinct count matters.
            foreach (var dataTableColumn in dataTable.Columns)
            {
                for (var k = 0; k < rowCount; k++)
                {
                    try
                    {

                        // Each column-1 cell is cast to float and truncated to int; a cell that is
                        // not a boxed float throws, is logged and skipped.
                        var matId = (float)dataTable.Rows[k][1];
                        listMaterialIds.Add((int)matId);
                    }
                    catch (Exception ex)
                    {
                        BrarerixLogger.LogBook.LogEntry("SensorB55(eee)", ex);
                    }
                }
            }

            // Example: column-1 values 3.0, 3.0, 7.0 give distinct ids {3, 7}, count 2, so true;
            // an empty table or a single id gives false.
            return (listMaterialIds.
                       Select(matId => matId)
                       .Distinct()
                       .ToList().Count > 1); // >1 heisst es alterniert zwischen verschiedenen Materials
        }


        /// <summary>
        /// Returns the friendly short version of the current material id and the name of the supplemental sensor.
        /// </summary>
        private string GetMaterialIdName()
        {
            // Builds the material-sensor column text followed by "  *(name)", using the automatic
            // compensation's sensor Name, or an empty name when compensation is not automatic or
            // the sensor or its name is null.
            string materialNameAutomatic = "";

            // wenn Material ID 109 pausch gewählt wurde, in diesem Fall ASensorWithTempCompensation
            ATemperaturComp materialAutoTemperature = (this as ASensorWithTempCompensation)?.TemperatureCompensation;
            if (materialAutoTemperature is AutomaticTempCompensation)
            {
                materialNameAutomatic = (materialAutoTemperature as AutomaticTempCompensation)?.Sensor?.Name ?? "";
            }

            StringBuilder sb = new StringBuilder();

            sb.Append(Core.Resources.Resources.TextDataGridColumnMaterialSenor);
            sb.Append("  *(");
            sb.Append(materialNameAutomatic);
            sb.Append(")");

            return sb.ToString();
        }
        /// <summary>
        /// Appends a manual or automatic short marker to the device name only for a SensorPressure
        /// bound to a velocity sensor; every other case, including pressure materials on other
        /// sensor types, gets the bare device name.
        /// </summary>
        private string GetPressureDesignation()
        {
            // Manueller Parameter m
            if (IsBoundToVelocitySensor && this is SensorPressure && PressureCompensationType.Equals(EPressureCompType.MANUAL_PRESSURE_COMPENSATION))
            {
                return Core.Resources.Resources.TextCh17DeviceName + " *(" + Core.Resources.Resources.TexxtManualPressureShortName + ")";
            }

            // Automatischer Parameter m (mittels Geschwindigkeitssensor m/s*)
            if (IsBoundToVelocitySensor  && this is SensorPressure && PressureCompensationType.Equals(EPressureCompType.AUTOMATIC_PRESSURE_COMPENSATION))
            {
                return Core.Resources.Resources.TextCh17DeviceName + " *(" + Core.Resources.Resources.TexxtAutomaticPressureShortName + ")";
            }

            return Core.Resources.Resources.TextCh17DeviceName;
        }


    }
}
