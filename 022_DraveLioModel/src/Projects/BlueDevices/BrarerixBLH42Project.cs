/*
 * Models one BL H 42 project and keeps its files under a fixed "BL-H42\PROJECTS" tree below the
 * settings' directories. CreateProjectDirectory writes the project's .PRJ JSON into a shared CONF
 * folder and makes per-project CONF and CSV folders named by GUID. SaveChargeMessdaten then writes
 * one .MES JSON file and one .CSV file per charge into those folders, translating material IDs
 * through GetLookUpDataTable. Both write paths reuse the UUID from existing XML metadata when that
 * file exists, so rewriting keeps the identity. DeleteProjectDirectory removes the GUID folder and
 * the .PRJ file, then rebuilds the data repository.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Repository;
using DraveLio.Model.Settings;
using DraveLio.Model.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace DraveLio.Model.Projects.BlueDevices
{
    /// <summary>
    /// The contract Name, not the class name, is what serialized data carries, so changing it stops
    /// existing files from matching this type; KnownType lets the serializer accept
    /// ProjectUserSetting instances in polymorphic members.
    /// </summary>
    [DataContract(Name = "BrarerixH42Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixBLH42Project : ABlueSeriesProject, IComparable<BrarerixBLH42Project>, IComparer<BrarerixBLH42Project>, ICloneable
    {
        public BrarerixBLH42Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime) : base(settings, guid, creationDateTime)
        {
            // Goes through the overridden setter, which stores the value in m_XAxisChartPlotType
            // and raises a change notification; the getter itself always reports Linear.
            XAxisLineChartPlotType = EChartXAxisPlotType.Linear;
            // Filling m_datecreation here is what makes CompareTo order constructed projects by
            // creation date rather than by GUID.
            m_datecreation = creationDateTime;
            GUID = guid;
        }

        public override string ConfileFileNameRelativ
        {
            // Relative to a settings root, e.g. GUID "A1" gives "BL-H42\PROJECTS\CONF\A1.PRJ", the
            // same place SaveProjectConfigMetaData writes below AppsDbDirectory.
            get { return Path.Combine("BL-H42\\PROJECTS\\CONF", GUID + ".PRJ"); }
        }

        public override string DeviceShortName
        {
            get { return "BL H 42"; }
        }

        public override string Name
        {
            get
            {
                // The first read of an empty name caches the localized TitleHeader in _name, so
                // later reads return that stored text until the setter replaces it.
                if (string.IsNullOrEmpty(_name))
                {
                    _name = TitleHeader;
                }
                return _name;
            }
            set
            {
                _name = value;
                OnNotifyPropertyChanged("Name");
            }
        }

        public override string ProjectColor
        {
            get { return "Brown"; }
        }

        public override string ProjectConfDirectoryRelativ
        {
            get { return "BL-H42\\PROJECTS\\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.TypeH42; }
        }

        public override string TitleDescription
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameDescription, "BL H 42"); }
        }

        public override string TitleHeader
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameTitle, "BL H 42"); }
        }

        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            // Returns Linear whatever the setter stored.
            get { return EChartXAxisPlotType.Linear; }
            set { SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType"); }
        }

        public override object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// The mode comes from SortBy; an unlisted value falls back to creation date. Name and GUID
        /// comparisons use string.CompareTo, which is culture-sensitive and throws if project01's
        /// value is null.
        /// </summary>
        public int Compare(BrarerixBLH42Project project01, BrarerixBLH42Project project02)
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

        public int CompareTo(BrarerixBLH42Project other)
        {
            // Only this instance's m_datecreation is checked; other's date is compared through
            // DateCreation regardless.
            if (m_datecreation.HasValue)
            {
                return DateCreation.CompareTo(other.DateCreation);
            }

            // Used when no creation date was recorded.
            return GUID.CompareTo(other.GUID);
        }

        public override bool CreateProjectDirectory()
        {
            try
            {
                // This metadata root lives under AppSolutionMetaData, while everything written
                // below uses AppsDbDirectory.
                string projectsSourceDirectory = Path.Combine(AppDBSettings.AppSolutionMetaData, "BL-H42\\PROJECTS");
                if (!Directory.Exists(projectsSourceDirectory))
                {
                    AppDataContext.CreateDirectory(projectsSourceDirectory);
                }

                //project meta data
                SaveProjectConfigMetaData();
                
                // Per-project layout is PROJECTS\<GUID>\CONF for .MES files and
                // PROJECTS\<GUID>\CSV for .CSV files, the same paths SaveChargeMessdaten writes
                // to.
                string projectsDataDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-H42\\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(projectsDataDirectory))
                {
                    AppDataContext.CreateDirectory(projectsDataDirectory);
                }
                string projectCSVDataDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-H42\\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(projectCSVDataDirectory))
                {
                    AppDataContext.CreateDirectory(projectCSVDataDirectory);
                }

                (AppDBSettings as BLH42Settings)?.CreateDataRepository();
                
                return true;
            }
            catch (Exception e)
            {
                // Any I/O or serialization error is logged and reported as false, so callers must
                // check the result rather than expect an exception.
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", e);
                return false;
            }
        }

        /// <summary>
        /// This removes this project's subfolder and its .PRJ file, and then recreates the data
        /// repository.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            // If the settings object is not an IH42AppDBSettings, settings is null and the first
            // access throws inside the try, so the method logs and returns false.
            var settings = AppDBSettings as IH42AppDBSettings;
            try
            {
                string projectsSolutionDataDirectory = Path.Combine(settings.AppsDbDirectory, "BL-H42\\PROJECTS", GUID);
                if (Directory.Exists(projectsSolutionDataDirectory))
                {
                    // Recursive delete removes the CONF and CSV charge folders along with
                    // everything in them.
                    Directory.Delete(projectsSolutionDataDirectory, true);
                }
                // Targets the shared PROJECTS\CONF folder where SaveProjectConfigMetaData wrote
                // the .PRJ file.
                AppDataContext.DeleteFile(Path.Combine(settings.AppsDbDirectory, "BL-H42\\PROJECTS", "CONF", GUID + ".PRJ"));

                // Runs after the files are gone, so the rebuilt repository no longer includes this
                // project.
                settings.CreateDataRepository();

                return true;
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", e);
                return false;
            }
        }

        /// <summary>
        /// Lazily yields a fixed table of 22 pairs that link a BL H 42 material ID to its
        /// MaterialCH17 value; each enumeration creates new objects.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 1, MaterialCH17 = 5000 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 2, MaterialCH17 = 5001 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 3, MaterialCH17 = 5002 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 4, MaterialCH17 = 5003 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 5, MaterialCH17 = 5004 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 6, MaterialCH17 = 5005 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 7, MaterialCH17 = 5006 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 541, MaterialCH17 = 5014 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 542, MaterialCH17 = 5015 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 543, MaterialCH17 = 7138 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 544, MaterialCH17 = 7139 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 545, MaterialCH17 = 7140 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 546, MaterialCH17 = 7141 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 547, MaterialCH17 = 7143 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 548, MaterialCH17 = 7143 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 549, MaterialCH17 = 7135 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 550, MaterialCH17 = 7136 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 551, MaterialCH17 = 7137 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 552, MaterialCH17 = 7147 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 553, MaterialCH17 = 7145 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 554, MaterialCH17 = 7146 };
            yield return new MaterialIdMapping { DeviceTyp = EBrarerixDeviceType.Blh42, MaterialDeviceId = 555, MaterialCH17 = 7144 };
        }

        public override string GetProjectDirectoryAbsolut()
        {
            string directory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-H42\\PROJECTS");
            // The whole path, settings root included, is upper-cased before the folder is created
            // and returned.
            directory = directory.ToUpper();
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return "BL-H42\\PROJECTS";
        }

        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            string projectChargesDataDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-H42\\PROJECTS", GUID, "CONF");
            if (!Directory.Exists(projectChargesDataDirectory))
            {
                AppDataContext.CreateDirectory(projectChargesDataDirectory);
            }

            // -32768 is the value stored when there is no sensor data, when the first sample is
            // not a BlSensorData or, for the material, when no lookup entry is found.
            int temperature = -32768;
            int materialID = -32768;

            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var materialIdLookup = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);
                if (seriesMessdata.ListSensorDaten[0] is BlSensorData datas)
                {
                    // The header temperature is stored in tenths and truncated toward zero, e.g.
                    // 21.37 becomes 213.
                    temperature = (int)(datas.Temperature * 10);
                }

                if (materialIdLookup != null)
                {
                    materialID = materialIdLookup.MaterialCH17;
                }
            }

            // Fresh UUID, replaced below if XML metadata for this charge already exists.
            var uuid = GenerateNewUUID();

            var metaDAta = new JsonBlueSeriesChargeConfig
            {
                GUID = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialID,
                matIDL1 = 109,
                matIDL2 = 1,
                manCompTempL = temperature,
                valNumL = 3,
                sensorIDL = 3,
                uuid = uuid,
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                kindOfCompTempL = 0,
            };

            var fileNameXmlMeta = SerializerUtils.GetChargeMetaDataFileNameAbsolut(metaDAta, this);
            // Reusing the UUID from the existing XML keeps a re-saved charge linked to its earlier
            // identity.
            if (File.Exists(fileNameXmlMeta))
            {
                var metaXmlData = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(fileNameXmlMeta));
                if (metaXmlData != null)
                {
                    metaDAta.uuid = metaXmlData.UUID;
                }
            }

            string chargeEventJson = JsonConvert.SerializeObject(metaDAta) + "\r\n";
            string eventFileName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".MES";
            string eventAbsoluteFileName = System.IO.Path.Combine(projectChargesDataDirectory, eventFileName);
            // The old file is removed before writing, so each save fully replaces the .MES file.
            AppDataContext.DeleteFile(eventAbsoluteFileName);
            File.WriteAllText(eventAbsoluteFileName, chargeEventJson);

            string projectCSVDataDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-H42\\PROJECTS", GUID, "CSV");


            if (!(Directory.Exists(projectCSVDataDirectory)))
            {
                AppDataContext.CreateDirectory(projectCSVDataDirectory);
            }

            // The CSV file shares the .MES base name but lives in the CSV folder.
            eventFileName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".CSV";
            eventAbsoluteFileName = System.IO.Path.Combine(projectCSVDataDirectory, eventFileName);

            // Row timestamps start 30 minutes after now and advance 30 minutes per sample, so the
            // third sample is stamped now plus 90 minutes.
            DateTime cloumnDateTime = System.DateTime.Now;
            string chargeCSVEventCSV = "";
            for (int i = 0; i < seriesMessdata.ListSensorDaten.Count; i++)
            {
                var item = seriesMessdata.ListSensorDaten[i];
                var materialIdLookup = GetLookUpDataTable(item);
                // Falls back to the sample's own MaterialId when the lookup finds no mapping.
                var materID = materialIdLookup?.MaterialCH17 ?? item.MaterialId;
                var tempValue = 0;
                if (item is BlSensorData datas)
                {
                    // Unlike the header, row temperatures are whole degrees truncated toward zero,
                    // e.g. 21.9 becomes 21; non-BlSensorData samples write 0.
                    tempValue = (int)datas.Temperature;
                }
                cloumnDateTime = cloumnDateTime.AddMinutes(30);
                // Fields are timestamp, humidity rounded to one decimal with invariant culture
                // (45.26 becomes "45.3"), temperature, material and serial number, each followed
                // by ';'.
                string line = ModelUtilities.ConvertDateTimeToStringDateTime(cloumnDateTime) + ";" + item.Humidity.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ";" + tempValue + ";" + materID + ";" + deviceSerialNumber + ";\r\n";
                chargeCSVEventCSV += line;
            }
            // The CSV file starts with the same JSON header line as the .MES file, followed by the
            // data rows.
            chargeEventJson = chargeEventJson + chargeCSVEventCSV;

            AppDataContext.DeleteFile(eventAbsoluteFileName);
            File.WriteAllText(eventAbsoluteFileName, chargeEventJson);
        }

        private void SaveProjectConfigMetaData()
        {
            // Shared CONF folder holding one .PRJ file per project, named by GUID.
            string confDirerctory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-H42\\PROJECTS", "CONF");
            if (!Directory.Exists(confDirerctory))
            {
                AppDataContext.CreateDirectory(confDirerctory);
            }

            // Must run before the JSON is built so that the saved uuid matches any existing XML
            // metadata.
            UpdateUUIDWithTheExistingOne();

            JsonBlueSeriesProject jsonObject = new JsonBlueSeriesProject();
            jsonObject.GUID = GUID;
            jsonObject.displayName = DraveLio.Core.Resources.Resources.TextH42ProjectHeader;
            jsonObject.creationDate = DateCreation;
            jsonObject.uuid = Uuid;
            string metaJsonData = JsonConvert.SerializeObject(jsonObject);

            string metaDataFileName = GUID + ".PRJ";
            string metaDataFileNameAbsolut = System.IO.Path.Combine(confDirerctory, metaDataFileName);

            // Deleting first makes each save replace the .PRJ file entirely.
            AppDataContext.DeleteFile(metaDataFileNameAbsolut);
            File.WriteAllText(metaDataFileNameAbsolut, metaJsonData);
        }

        private void UpdateUUIDWithTheExistingOne()
        {
            var filePath = GetProjectXmlMetaDataFileNameAbsolut();
            // With no metadata path or no file, Uuid keeps its current value.
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                var metaDAta = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(File.ReadAllText(filePath));
                if (metaDAta != null)
                {
                    // A failed deserialization returns null and leaves Uuid unchanged.
                    Uuid = metaDAta.Uuid;
                }
            }

        }
    }
}
