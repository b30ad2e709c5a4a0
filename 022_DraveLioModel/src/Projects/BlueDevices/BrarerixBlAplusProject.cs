/*
 * Defines the project type for the "BL A plus" device and keeps its files on disk under a
 * "BL-A-plus\PROJECTS" tree inside the settings' database directory. CreateProjectDirectory writes
 * the project's JSON .PRJ metadata, creates the per-project CONF and CSV folders, and may rebuild
 * the data repository; DeleteProjectDirectory removes them again. SaveChargeMessdaten turns one
 * charge of sensor readings into two files: a JSON .MES header in CONF, and a CSV in CSV that
 * repeats that header and adds one semicolon row per reading. Material numbers in both files go
 * through the fixed table from GetAllLookUpData. Projects can be ordered by creation date, GUID or
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Repository;
using DraveLio.Model.Settings;
using DraveLio.Model.Utilities;
using Newtonsoft.Json;
using EProjectType = DraveLio.Interfaces.V1.Enums.EProjectType;

namespace DraveLio.Model.Projects.BlueDevices
{
    /// <summary>
    /// The data contract name "BrarerixAplusProject" and namespace, not the class name, identify
    /// this type in serialized data, so renaming the class leaves stored data readable; KnownType
    /// lets ProjectUserSetting instances appear in the serialized graph.
    /// </summary>
    [KnownType(typeof(ProjectUserSetting))]
    [DataContract(Name = "BrarerixAplusProject",
        Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLAplusProject : ABlueSeriesProject, IComparable<BrarerixBLAplusProject>,
        IComparer<BrarerixBLAplusProject>, ICloneable
    {
        public BrarerixBLAplusProject(IBlueSeriesAppDBSettings settings, string guid,
            DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
            // The setter only stores the value; the getter below always reports DateTime.
            XAxisLineChartPlotType = EChartXAxisPlotType.DateTime;
            // CompareTo checks m_datecreation to choose between date and GUID ordering.
            m_datecreation = creationDateTime;
            GUID = guid;
        }

        /// <summary>
        /// A new three-element list is built on every access; a first sensor reading whose
        /// MaterialId is one of these values switches SaveChargeMessdaten to the alternative header
        /// values and row format.
        /// </summary>
        private List<int> m_ListAplusMaterialIds =>
            new List<int>
            {
                91,
                92,
                93
            };


        /// <summary>
        /// DeleteProjectDirectory joins this to AppsDbDirectory, giving the file
        /// SaveProjectConfigMetaData writes; for GUID "abc" the result is
        /// "BL-A-plus\PROJECTS\CONF\abc.PRJ".
        /// </summary>
        public override string ConfileFileNameRelativ =>
            Path.Combine("BL-A-plus\\PROJECTS\\CONF", GUID + ".PRJ");

        public override string DeviceShortName => "BL A plus";

        public override string Name
        {
            get
            {
                // An empty or null name falls back to the localized title and is stored, so later
                // reads return that cached text even if TitleHeader would change.
                if (string.IsNullOrEmpty(_name))
                    _name = TitleHeader;
                return _name;
            }
            set
            {
                _name = value;
                OnNotifyPropertyChanged("Name");
            }
        }

        public override string ProjectColor => "Brown";

        public override string ProjectConfDirectoryRelativ => "BL-A-plus\\PROJECTS\\CONF";

        public override EProjectType ProjectType => EProjectType.BlAplus;

        /// <summary>
        /// The device name is inserted into a localized format string; TitleHeader below is built
        /// the same way.
        /// </summary>
        public override string TitleDescription => string.Format(Resources.TextBlueDeviceProjectNameDescription, "BL A plus");

        public override string TitleHeader => string.Format(Resources.TextBlueDeviceProjectNameTitle, "BL A plus");

        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            // The getter ignores m_XAxisChartPlotType, so assigning any other value still yields
            // DateTime here; the setter still stores the value and raises the change notification
            // through SetProperty.
            get => EChartXAxisPlotType.DateTime;
            set => SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType");
        }

        public override object Clone()
        {
            // Copying is delegated to the base DeepClone with this instance.
            return DeepClone(this);
        }

        /// <summary>
        /// The SortBy field picks the key; any value not listed falls back to creation date. Both
        /// arguments are dereferenced, so a null project throws NullReferenceException, and name
        /// and GUID use culture-sensitive string comparison.
        /// </summary>
        public int Compare(BrarerixBLAplusProject project01, BrarerixBLAplusProject project02)
        {
            switch (SortBy)
            {
                case CompareField.DateCreation:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
                case CompareField.Guid:
                    return project01.GUID.CompareTo(project02.GUID);
                case CompareField.Name:
                    return project01.Name.CompareTo(project02.Name);
                default:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public int CompareTo(BrarerixBLAplusProject other)
        {
            // When m_datecreation holds a value the projects are ordered by DateCreation,
            // otherwise by GUID; other is dereferenced without a null check.
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);
            return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// The steps run in order: metadata folder under AppSolutionMetaData, the .PRJ file, the
        /// per-GUID CONF and CSV folders, then the repository rebuild. Any exception is logged and
        /// turned into false, and folders created before the failure stay in place.
        /// </summary>
        public override bool CreateProjectDirectory()
        {
            try
            {
                // Create Meta Data Config
                var projectConfigMetaDataDirectory = Path.Combine(AppDBSettings.AppSolutionMetaData,
                    "BL-A-plus\\PROJECTS");
                if (!Directory.Exists(projectConfigMetaDataDirectory))
                {
                    AppDataContext.CreateDirectory(projectConfigMetaDataDirectory);
                }
                // SaveProjectConfigMetaData writes the .PRJ under AppsDbDirectory rather than into
                // the folder just created above.
                SaveProjectConfigMetaData();

                // Directory für Configuration Files
                var projectConfDirectory = Path.Combine(AppDBSettings.AppsDbDirectory,
                    "BL-A-plus\\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(projectConfDirectory)) AppDataContext.CreateDirectory(projectConfDirectory);

                // the data csv directory BL
                var projectCsvDirectory = Path.Combine(AppDBSettings.AppsDbDirectory,
                    "BL-A-plus\\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(projectCsvDirectory)) AppDataContext.CreateDirectory(projectCsvDirectory);

                // data base connectivt file
                (AppDBSettings as BlIblAplusSettings)?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Deletes this project's folder and its .PRJ file, and then recreates the data
        /// repository.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            // If the settings do not implement IBLAplusAppDBSettings, this is null, Path.Combine
            // then throws ArgumentNullException, and the catch below returns false.
            var settingsBleSeries = AppDBSettings as IBLAplusAppDBSettings;
            try
            {
                var projectDirectory = Path.Combine(settingsBleSeries?.AppsDbDirectory,
                    "BL-A-plus\\PROJECTS", GUID);
                if (Directory.Exists(projectDirectory))
                    Directory.Delete(projectDirectory, true);
                // The .PRJ lives outside the per-GUID folder, so it has to be deleted on its own.
                AppDataContext.DeleteFile(Path.Combine(settingsBleSeries.AppsDbDirectory, ConfileFileNameRelativ));
                settingsBleSeries?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Entries are produced lazily, one per enumeration step, and each maps a device-side
        /// material number to a CH17 material number for this device type. There are 22 entries;
        /// the device ids are all distinct, so each id has exactly one mapping.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            // BL-A Plus
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus,  // Device id = BrarerixDeviceType
                MaterialDeviceId = 1, //  ref device id
                MaterialCH17 = 5000
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 2, //  ref device id
                MaterialCH17 = 5001
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 3, //  ref device id
                MaterialCH17 = 5002
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 4, //  ref device id
                MaterialCH17 = 5003
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 5, //  ref device id
                MaterialCH17 = 5004
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 6, //  ref device id
                MaterialCH17 = 5005
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 7, //  ref device id
                MaterialCH17 = 5006
            };

            // Bl IBL Aplus
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 212, //  ref device id
                MaterialCH17 = 6582
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 207, //  ref device id
                MaterialCH17 = 6566
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 373, //  ref device id
                MaterialCH17 = 7134
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 158, //  ref device id
                MaterialCH17 = 6353
            };

            // Device ids 541 to 551 are consecutive, but their CH17 numbers are not: 541 and 542
            // map to 5014 and 5015, 543 to 548 map to 7138 to 7143, and 549 to 551 map to 7135 to
            // 7137.
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 541, //  ref device id
                MaterialCH17 = 5014
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 542, //  ref device id
                MaterialCH17 = 5015
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 543, //  ref device id
                MaterialCH17 = 7138
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 544, //  ref device id
                MaterialCH17 = 7139
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 545, //  ref device id
                MaterialCH17 = 7140
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 546, //  ref device id
                MaterialCH17 = 7141
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 547, //  ref device id
                MaterialCH17 = 7142
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 548, //  ref device id
                MaterialCH17 = 7143
            };

            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 549, //  ref device id
                MaterialCH17 = 7135
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 550, //  ref device id
                MaterialCH17 = 7136
            };
            yield return new MaterialIdMapping
            {
                DeviceTyp = EBrarerixDeviceType.BlAplus, //  Device id = BrarerixDeviceType
                MaterialDeviceId = 551, //  ref device id
                MaterialCH17 = 7137
            };
        }

        public override string GetProjectDirectoryAbsolut()
        {
            // The folder returned is the shared PROJECTS folder, not this project's GUID
            // subfolder.
            var directoryProject = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus\\PROJECTS");
            // The whole path, including AppsDbDirectory, is upper-cased, so callers get an
            // upper-case path even when the stored settings are mixed case.
            directoryProject = directoryProject.ToUpper();
            CreateDirectoryIfNoExists(directoryProject);
            return directoryProject;
        }

        public override string GetProjectDirectoryRelativ()
        {
            // This is the relative counterpart of GetProjectDirectoryAbsolut and is not
            // upper-cased.
            return "BL-A-plus\\PROJECTS";
        }

        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            // step 01 Create Charge Sub Directory For Serialization
            var directory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus\\PROJECTS", GUID, "CONF");
            if (!Directory.Exists(directory)) AppDataContext.CreateDirectory(directory);

            // # MAterial Ids from Materieliste.db CH17
            var materialDeviceId = -32768; // used for MatIDL1
            // -32768 is the value written for both material fields and the compensation
            // temperature when no reading changes them.
            var manualCompTemp = -32768; // used for manCompTempL
            var useAplusPlusPluggDippingGDB = false;
            var materialId = -32768;
            // Only the first reading decides the header's material, temperature and format; with
            // an empty list all three stay -32768 and the dipping flag stays false.
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var materialIdMapping = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);
                // If the first reading is not a BlSensorData, its temperature and material test
                // are skipped, but the lookup result above can still set materialId.
                if (seriesMessdata.ListSensorDaten[0] is BlSensorData sensorData)
                {
                    if (m_ListAplusMaterialIds.Contains(sensorData.MaterialId))
                    {
                        materialDeviceId = 2503;
                        useAplusPlusPluggDippingGDB = true;
                    }
                    else
                    {
                        // The cast truncates toward zero, so 21.7 becomes 21 and -3.9 becomes -3.
                        manualCompTemp = (int) sensorData.Temperature;
                    }
                }

                if (materialIdMapping != null)
                    materialId = materialIdMapping.MaterialCH17;
            }

            // Meta Data File
            var uid = GenerateNewUUID();
            // ChargeIndex is formatted with at least two digits: index 3 gives "CHARGE03" and 123
            // gives "CHARGE123"; the same text names the .MES and .CSV files below.
            var bleSeriesChargeConfig = new JsonBlueSeriesChargeConfig
            {
                GUID = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialId,
                matIDL1 = 109,
                matIDL2 = 1,
                manCompTempL = manualCompTemp,
                valNumL = 3,
                sensorIDL = 3,
                uuid = uid,
                kindOfCompTempL = 0
            };

            // For materials in m_ListAplusMaterialIds, matIDL1 becomes 2503 instead of 109 and the
            // compensation temperature is written as 0 rather than the -32768 default.
            if (useAplusPlusPluggDippingGDB)
            {
                bleSeriesChargeConfig.matIDL1 = materialDeviceId;
                bleSeriesChargeConfig.manCompTempL = 0;
            }

            var filePath = SerializerUtils.GetChargeMetaDataFileNameAbsolut(bleSeriesChargeConfig, this);
            // If this charge's metadata file already exists, its UUID replaces the freshly
            // generated one, so saving a charge again keeps its identity; that file is read as XML
            // into ABrarerixCharge.
            if (File.Exists(filePath))
            {
                var charge = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(filePath));
                if (charge != null) bleSeriesChargeConfig.uuid = charge.UUID;
            }

            // The trailing CRLF matters because this exact string also becomes the first line of
            // the CSV file.
            var meta_data_string = JsonConvert.SerializeObject(bleSeriesChargeConfig) + "\r\n";

            // Serialisiere meta-data
            var metaDataName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".MES";
            var metaDataPath = Path.Combine(directory, metaDataName);
            // Any earlier .MES for the same charge index is removed before the new one is written.
            AppDataContext.DeleteFile(metaDataPath);
            File.WriteAllText(metaDataPath, meta_data_string);

            // 2. Charge Meta Data File
            directory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus\\PROJECTS", GUID, "CSV");
            if (!Directory.Exists(directory)) AppDataContext.CreateDirectory(directory);

            // Meta Data
            metaDataName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".CSV";
            metaDataPath = Path.Combine(directory, metaDataName);

            // Row timestamps are not taken from the readings: each row adds 30 minutes to the save
            // time, so with three readings saved at 10:00 the rows show 10:30, 11:00 and 11:30.
            var startTimeDummy = DateTime.Now;
            var messdaten = "";
            for (var i = 0; i < seriesMessdata.ListSensorDaten.Count; i++)
            {
                // Each entry is cast with as, so the loop depends on every reading being a
                // BlSensorData.
                var sensorData = seriesMessdata.ListSensorDaten[i] as BlSensorData;

                // Get material id von Materialliste.db CH17
                var materialIdData = GetLookUpDataTable(sensorData);
                // A reading with no table mapping keeps its own MaterialId in the Material column.
                var materialIdTemp = materialIdData == null ? sensorData.MaterialId : materialIdData.MaterialCH17;

                startTimeDummy = startTimeDummy.AddMinutes(30);

                string messdatenLine;
                // Both row formats give humidity one decimal in the current culture (12.345
                // becomes "12.3"); temperature 21.76 is written "21.8" in the dipping format and
                // "21" otherwise. Each row ends with ";" before CRLF, leaving an empty last field.
                if (useAplusPlusPluggDippingGDB)
                    messdatenLine = ModelUtilities.ConvertDateTimeToStringDateTime(startTimeDummy) // Zeitstempel
                                    + ";" + $"{sensorData.Humidity:0.0}" // Durchfluss
                                    + ";" + $"{sensorData.Temperature:0.0}" // Spülzeit
                                    + ";" + materialIdTemp // Material
                                    + ";" + deviceSerialNumber // SerialNummer
                                    + ";" + "\r\n"; // neue Zeile
                else
                    messdatenLine = ModelUtilities.ConvertDateTimeToStringDateTime(startTimeDummy) // Tag
                                    + ";" + $"{sensorData.Humidity:0.0}" // Durchfluss
                                    + ";" + (int) sensorData.Temperature // Spülzeit
                                    + ";" + materialIdTemp // Material
                                    + ";" + deviceSerialNumber // SerialNummer
                                    + ";" + "\r\n"; // neue Zeile
                messdaten += messdatenLine;
            }

            // The CSV content is the JSON header line followed by all rows.
            meta_data_string += messdaten;
            // Any previous CSV for this charge index is removed before writing.
            AppDataContext.DeleteFile(metaDataPath);
            File.WriteAllText(metaDataPath, meta_data_string);
        }

        #region Save Project Meta Data

        /// <summary>
        /// Writes this project's GUID.PRJ JSON to AppsDbDirectory\BL-A-plus\PROJECTS\CONF, the same
        /// file DeleteProjectDirectory removes; unlike the charge header, no CRLF is added.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            var dirctoryMetaData = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus\\PROJECTS", "CONF");
            if (!Directory.Exists(dirctoryMetaData)) AppDataContext.CreateDirectory(dirctoryMetaData);

            // Runs before the object is built, so the .PRJ carries the UUID from any existing XML
            // metadata instead of the current value.
            UpdateUUIDWithTheExistingOne();
            var bleSeriesProject = new JsonBlueSeriesProject
            {
                GUID = GUID,
                displayName = TitleHeader,
                creationDate = DateCreation,
                uuid = Uuid
            };
            var metaDataString = JsonConvert.SerializeObject(bleSeriesProject);
            var metaDataFileName = GUID + ".PRJ";
            var metaDataPath = Path.Combine(dirctoryMetaData, metaDataFileName);
            AppDataContext.DeleteFile(metaDataPath);
            File.WriteAllText(metaDataPath, metaDataString);
        }

        private void UpdateUUIDWithTheExistingOne()
        {
            var projectMetaDataPath = GetProjectXmlMetaDataFileNameAbsolut();
            // Uuid changes only when the XML metadata file exists and deserializes to a non-null
            // object; otherwise the current Uuid is kept.
            if (!string.IsNullOrEmpty(projectMetaDataPath) && File.Exists(projectMetaDataPath))
            {
                var projectMetaData =
                    SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(
                        File.ReadAllText(projectMetaDataPath));
                if (projectMetaData != null)
                    Uuid = projectMetaData.Uuid;
            }
        }

        #endregion
    }
}
