/*
 * Describes one device family's project kind and keeps its files under a BL-H42-V2\PROJECTS tree.
 * Each project gets a GUID.PRJ JSON file in a shared CONF folder, plus its own CONF and CSV
 * folders named by GUID. CreateProjectDirectory lays out these folders and writes the .PRJ through
 * SaveProjectConfigMetaData. Before writing, that method copies the UUID from any existing XML
 * metadata, so the UUID stays stable. DeleteProjectDirectory removes the folders again.
 * SaveChargeMessdaten turns one batch of sensor readings into a .MES file holding a JSON header,
 * and a CSV file holding that header plus one row per reading.
 */
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using DraveLio.Interfaces.V1;
using DraveLio.Model.Settings;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.SerialPorts;
using Newtonsoft.Json;
using DraveLio.Model.Repository;

namespace DraveLio.Model.Projects
{
    /// <summary>
    /// The DataContract name and namespace fix the serialized contract, so stored data stays
    /// readable under these names even if the class is renamed.
    /// </summary>
    [DataContract(Name = "BrarerixBLH42V2Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixBLH42V2Project : ABlueSeriesProject, IComparable<BrarerixBLH42V2Project>, IComparer<BrarerixBLH42V2Project>, ICloneable
    {
        #region Constructors

        /// <summary>
        /// The creation time goes to the base and is also kept in m_datecreation, which CompareTo
        /// checks to choose between date and GUID ordering.
        /// </summary>
        public BrarerixBLH42V2Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime) : base(settings, guid, creationDateTime)
        {
            // This assignment goes through the setter into m_XAxisChartPlotType, but the getter
            // below ignores that field and always reports SerialNumber.
            XAxisLineChartPlotType = EChartXAxisPlotType.SerialNumber;
            m_datecreation = creationDateTime;
            GUID = guid;
        }

        #endregion

        #region Properties

        #region Overrides of ABrarerixProject

        public override string ConfileFileNameRelativ
        {
            get
            {
                // Relative to AppsDbDirectory, this names the same .PRJ file that
                // SaveProjectConfigMetaData writes and DeleteProjectDirectory deletes.
                return Path.Combine(@"BL-H42-V2\PROJECTS\CONF", GUID + ".PRJ");
            }
        }

        public override string DeviceShortName
        {
            get { return "BL H 42 2"; }
        }

        /// <summary>
        /// Lazily falls back to TitleHeader. Setting null or an empty string makes the next read
        /// store and return the title again, and once filled, _name keeps that text.
        /// </summary>
        public override string Name
        {
            get
            {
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
            get
            {
                return "BL-H42-V2\\PROJECTS\\CONF";
            }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.Project_BL_H_42_2; }
        }

        public override string TitleDescription
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameDescription, "BL H 42 2"); }
        }

        public override string TitleHeader
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameTitle, "BL H 42 2"); }
        }

        /// <summary>
        /// The getter is fixed to SerialNumber, whatever was set, so charts for this project kind
        /// always plot by serial number.
        /// </summary>
        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            get
            {
                return EChartXAxisPlotType.SerialNumber;
            }

            set
            {
                SetProperty(ref m_XAxisChartPlotType, value);
            }
        }

        #endregion

        #endregion

        #region Public Methods

        #region Overrides of ABrarerixProject

        public override object Clone()
        {
            return this.DeepClone();
        }

        /// <summary>
        /// Ordering depends on this instance's SortBy, not on either argument. Any SortBy value
        /// other than Guid or Name falls back to creation date.
        /// </summary>
        public int Compare(BrarerixBLH42V2Project project01, BrarerixBLH42V2Project project02)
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

        /// <summary>
        /// Only this instance's creation field is checked. When it is set, projects order by date,
        /// otherwise by string comparison of GUIDs.
        /// </summary>
        public int CompareTo(BrarerixBLH42V2Project other)
        {
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);

            return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// Creates the metadata root, then writes the .PRJ, then the per-project CONF and CSV
        /// folders, then asks H42 settings to build their data repository. Any exception along the
        /// way is logged and yields false, so a failure can leave the earlier steps done.
        /// </summary>
        public override bool CreateProjectDirectory()
        {
            try
            {
                // This root is under AppSolutionMetaData, whereas the .PRJ and the per-GUID
                // folders below are all under AppsDbDirectory.
                string appsDbRootDir = Path.Combine(AppDBSettings.AppSolutionMetaData, @"BL-H42-V2\PROJECTS");
                if (!Directory.Exists(appsDbRootDir))
                {
                    AppDataContext.CreateDirectory(appsDbRootDir);
                }

                // SaveProjectConfigMetaData creates its own CONF folder, so it does not depend on
                // the per-GUID folders made after it.
                SaveProjectConfigMetaData();

                // CREATE DATA REPOSITORY FOR PROJECT
                string fileAbs = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS", GUID, @"CONF");
                if (!Directory.Exists(fileAbs))
                {
                    AppDataContext.CreateDirectory(fileAbs);
                }

                string csvDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS", GUID, @"CSV");
                if (!Directory.Exists(csvDir))
                {
                    AppDataContext.CreateDirectory(csvDir);
                }

                (AppDBSettings as BLH42Settings)?.CreateDataRepository();

                return true;
            }
            catch (Exception exp)
            {
                // Logged under the same tag as the delete path. The method then returns false
                // instead of rethrowing.
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", exp, "");
            }

            return false;
        }

        /// <summary>
        /// This removes this project's folder under BL-H42-V2\PROJECTS and its .PRJ file. The
        /// repository is then recreated.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            // If the settings do not implement IH42AppDBSettings, dbSettings is null and the first
            // use inside the try throws. The catch logs that and returns false.
            IH42AppDBSettings dbSettings = AppDBSettings as IH42AppDBSettings;

            try
            {
                string appsDbRootDir = Path.Combine(dbSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS", GUID);
                if (Directory.Exists(appsDbRootDir))
                {
                    Directory.Delete(appsDbRootDir, true);
                }
                // Combining AppsDbDirectory with ConfileFileNameRelativ targets the GUID.PRJ
                // written by SaveProjectConfigMetaData.
                AppDataContext.DeleteFile(Path.Combine(dbSettings.AppsDbDirectory, ConfileFileNameRelativ));

                // After deletion the settings rebuild their data repository, so the remaining
                // projects are reloaded without this one.
                dbSettings.CreateDataRepository();

                return true;
            }
            catch (Exception exp)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", exp, "");
            }

            return false;
        }

        /// <summary>
        /// A fixed table pairing device material IDs (1 to 7 and 541 to 555) with CH17 material
        /// IDs. As an iterator, it builds fresh objects on every enumeration.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 1, MaterialCH17 = 5000};
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 2, MaterialCH17 = 5001};
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 3, MaterialCH17 = 5002 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 4, MaterialCH17 = 5003 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 5, MaterialCH17 = 5004 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 6, MaterialCH17 = 5005 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 7, MaterialCH17 = 5006 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 541, MaterialCH17 = 5014 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 542, MaterialCH17 = 5015 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 543, MaterialCH17 = 7138 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 544, MaterialCH17 = 7139 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 545, MaterialCH17 = 7140 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 546, MaterialCH17 = 7141 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 547, MaterialCH17 = 7143 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 548, MaterialCH17 = 7143 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 549, MaterialCH17 = 7135 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 550, MaterialCH17 = 7136 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 551, MaterialCH17 = 7137 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 552, MaterialCH17 = 7147 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 553, MaterialCH17 = 7145 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 554, MaterialCH17 = 7146 };
            yield return new MaterialIdMapping() { DeviceTyp = EBrarerixDeviceType.BL_H_42_2, MaterialDeviceId = 555, MaterialCH17 = 7144 };
        }

        /// <summary>
        /// Returns the shared PROJECTS folder, not a per-GUID one. The path is upper-cased and
        /// created when missing before it is returned.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            string appsDbRootDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS");

            appsDbRootDir = appsDbRootDir.ToUpper();
            CreateDirectoryIfNoExists(appsDbRootDir);

            return appsDbRootDir;
        }

        public override string GetProjectDirectoryRelativ()
        {
            String directory = "BL-H42-V2\\PROJECTS";
            return directory;
        }

        /// <summary>
        /// Writes two files for one batch. CONF\CHARGEnn.MES holds one JSON header line, and
        /// CSV\CHARGEnn.CSV holds that same line followed by one semicolon-separated row per
        /// reading. Both files are deleted and rewritten on every call, so saving a batch again
        /// replaces its earlier files.
        /// </summary>
        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            // These fallbacks are written unchanged into the header when the list is empty, the
            // first reading is not BlSensorData, or no material mapping is found.
            int materialTemperaturInCelsius = -32768;
            int materialKenner = -32768;
            BlSensorData firstRecordOfBlMessData;

            string fileAbs = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS", GUID, @"CONF");
            if (!Directory.Exists(fileAbs))
            {
                AppDataContext.CreateDirectory(fileAbs);
            }

            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                // Only the first reading decides the header's material and temperature. Later
                // readings affect only their own CSV rows.
                MaterialIdMapping materalIdMapping = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);

                //Get data of the first record of the LIST
                if ((firstRecordOfBlMessData = seriesMessdata.ListSensorDaten[0] as BlSensorData) != null)
                {
                    // Stored in tenths of a degree and truncated toward zero: 21.37 becomes 213,
                    // and -5.55 becomes -55.
                    materialTemperaturInCelsius = (int)(firstRecordOfBlMessData.Temperature * 10);
                }

                if (materalIdMapping != null)
                {
                    materialKenner = materalIdMapping.MaterialCH17;
                }
            }

            // Create new unique id identifier for the xml file
            string uuidValue = GenerateNewUUID();

            // D2 pads the batch index to at least two digits: index 3 gives "CHARGE03", and 123
            // gives "CHARGE123". The same text names the .MES and .CSV files.
            JsonBlueSeriesChargeConfig jsonChargeConfig = new JsonBlueSeriesChargeConfig()
            {
                GUID = ("CHARGE" + seriesMessdata.ChargeIndex.ToString("D2")),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialKenner,
                matIDL1 = 109,
                matIDL2 = 1, 
                manCompTempL = materialTemperaturInCelsius,
                valNumL = 3,
                sensorIDL = (int)ETemperatureSensorTyp.Inbuilt,
                uuid = uuidValue,
                kindOfCompTempL = 0
            };

            // The empty string adds nothing, so the display name is the resource text followed
            // directly by the padded index.
            jsonChargeConfig.displayName = Resources.TextResourceCharge + "" + seriesMessdata.ChargeIndex.ToString("D2");

            // If XML metadata for this batch already exists, its UUID replaces the freshly
            // generated one. A rewritten batch therefore keeps its identity, and a new UUID
            // survives only for a batch seen for the first time.
            string path = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonChargeConfig, this);
            if (File.Exists(path))
            {
                ABrarerixCharge projectMetaData = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(path));
                if (projectMetaData != null)
                {
                    jsonChargeConfig.uuid = projectMetaData.UUID;
                }
            }

            // The trailing CRLF ends the header line, so in the CSV file the first data row starts
            // on its own line.
            string jsonText =  JsonConvert.SerializeObject(jsonChargeConfig) + "\r\n";

            string fileName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".MES";
            string absoluteFileNameFromCharge = Path.Combine( fileAbs, fileName);

            AppDataContext.DeleteFile(absoluteFileNameFromCharge);
            File.WriteAllText(absoluteFileNameFromCharge, jsonText);

            #region Write the measurement values to the corresponding CSV file that is configured with the serial number of the device

            // The CSV folder is created here as well, so saving works even if
            // CreateProjectDirectory was never called for this project.
            string csvDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS", GUID, @"CSV");
            if (!Directory.Exists(csvDir))
            {
                AppDataContext.CreateDirectory(csvDir);
            }

            fileName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".CSV";
            absoluteFileNameFromCharge = Path.Combine(csvDir, fileName);

            // Row timestamps are not taken from the readings. They start at the current time and
            // each row first adds 30 minutes, so three readings saved at 10:00 get 10:30, 11:00
            // and 11:30.
            DateTime dateTimeChargeStart = DateTime.Now;

            string jsonText2 = "";
            for (int index = 0; index < seriesMessdata.ListSensorDaten.Count; index++)
            {
                BlSensorBase data = seriesMessdata.ListSensorDaten[index];
                // Maps the reading's material through the lookup table and keeps the reading's own
                // MaterialId when no mapping exists.
                int humMat = GetLookUpDataTable(data)?.MaterialCH17 ?? data.MaterialId;
                int tempInC = 0;
                if ((firstRecordOfBlMessData = data as BlSensorData) != null)
                {
                    // Unlike the header, rows hold whole degrees, truncated: 21.9 becomes 21.
                    // Readings that are not BlSensorData get 0.
                    tempInC = (int)firstRecordOfBlMessData.Temperature;
                }

                dateTimeChargeStart = dateTimeChargeStart.AddMinutes(30);
                // Each row holds the timestamp; the humidity with one decimal and a dot separator
                // in any culture (45.67 becomes "45.7"); the temperature; the material; and the
                // serial number. It ends with a semicolon and CRLF.
                string str = $"{ModelUtilities.ConvertDateTimeToStringDateTime(dateTimeChargeStart)};{data.Humidity.ToString("0.0", CultureInfo.InvariantCulture)};{tempInC};{humMat};{deviceSerialNumber};\r\n";
                jsonText2 += str;
            }

            // The CSV content is the JSON header line followed by all the rows.
            jsonText += jsonText2;

            AppDataContext.DeleteFile(absoluteFileNameFromCharge);
            File.WriteAllText(absoluteFileNameFromCharge, jsonText);

            #endregion
        }

        #endregion

        #endregion

        #region Private Methods
        /// <summary>
        /// Writes GUID.PRJ into the shared CONF folder as a single JSON object with GUID, display
        /// name, creation date and UUID, replacing any earlier file.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            string baseDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-H42-V2\PROJECTS", "CONF");
            if (!Directory.Exists(baseDir))
            {
                AppDataContext.CreateDirectory(baseDir);
            }

            // Must run before the JSON is built, so that uuid carries the value already stored in
            // the XML metadata rather than the current in-memory one.
            UpdateUUIDWithTheExistingOne();
            JsonBlueSeriesProject jsonProject = new JsonBlueSeriesProject();
            jsonProject.GUID = GUID;
            jsonProject.displayName = Resources.TextH42ProjectHeader;
            jsonProject.creationDate = DateCreation;
            jsonProject.uuid = Uuid;

            string jsonText = JsonConvert.SerializeObject(jsonProject);

            string extensionCon = GUID + ".PRJ";
            string fileNameM253ConAbsolut = Path.Combine(baseDir, extensionCon);

            AppDataContext.DeleteFile(fileNameM253ConAbsolut);

            File.WriteAllText(fileNameM253ConAbsolut, jsonText);
        }

        /// <summary>
        /// Leaves Uuid unchanged when the metadata path is empty, the file is missing, or
        /// deserialization yields null.
        /// </summary>
        private void UpdateUUIDWithTheExistingOne()
        {
            string projFileNameWithPath = GetProjectXmlMetaDataFileNameAbsolut();

            if (!string.IsNullOrEmpty(projFileNameWithPath) && File.Exists(projFileNameWithPath))
            {
                DraveLio.Model.Repository.ProjectMetaData projectMetaData = SerializerUtils.DeserializeObjectXmlFormat<DraveLio.Model.Repository.ProjectMetaData>(File.ReadAllText(projFileNameWithPath));

                if (projectMetaData != null)
                {
                    Uuid = projectMetaData.Uuid;
                }
            }

        }
        #endregion

    }
}
