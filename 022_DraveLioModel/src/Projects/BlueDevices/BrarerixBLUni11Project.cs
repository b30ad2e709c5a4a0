/*
 * Manages a BL UNI 11 Bluetooth device project and keeps its files under BL-UNI-11\PROJECTS in the
 * app database directory. CreateProjectDirectory builds the folders, writes the project's JSON
 * .PRJ descriptor into the shared CONF folder and then has the settings rebuild the data
 * repository; DeleteProjectDirectory removes the project folder and that descriptor, then rebuilds
 * the repository again. SaveChargeMessdaten turns a measurement series into two files in the
 * project's own folder: a JSON charge descriptor CHARGEnn.MES under CONF, and a CSV file that
 * repeats that descriptor as its first line and follows it with one row per reading. Before
 * writing, both the project and the charge writer pick up a UUID from existing XML metadata, so a
 * rewrite keeps the earlier identity. Sorting goes through Compare, driven by the inherited
 * SortBy, or through CompareTo.
 */
namespace DraveLio.Model.Projects.BlueDevices
{
    using Core.Resources;
    using Interfaces.V1;
    using Interfaces.V1.Enums;
    using Interfaces.V1.H42;
    using Interfaces.V1.JSON;
    using Interfaces.V1.Model;
    using Interfaces.V1.SerialPorts;
    using Interfaces.V1.Utilities;
    using Interfaces.V1.ViewModels;
    using Microsoft.Scripting.Hosting;
    using Newtonsoft.Json;
    using Repository;
    using Settings;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using Utilities;

    /// <summary>
    /// The fixed contract name and namespace set how serialized projects are named, whatever the
    /// CLR namespace; ProjectUserSetting is registered so instances of it can appear in the
    /// serialized graph.
    /// </summary>
    [DataContract(Name = "BrarerixBLUni11Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixBLUni11Project : ABlueSeriesProject, IComparable<BrarerixBLUni11Project>
        , System.Collections.Generic.IComparer<BrarerixBLUni11Project>, ICloneable

    {
        public BrarerixBLUni11Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime) : base(settings, guid,
            creationDateTime)
        {
            // The setter below only stores and notifies, because the getter always returns this
            // same value.
            XAxisLineChartPlotType = EChartXAxisPlotType.TemperatureOnDateTimeIndex;
            // The creation time is also written to the backing field that CompareTo tests.
            m_datecreation = creationDateTime;
            GUID = guid;
        }

        public override string ConfileFileNameRelativ
        {
            // Resolves to BL-UNI-11\PROJECTS\CONF\<GUID>.PRJ, the same file
            // SaveProjectConfigMetaData writes once it is prefixed with AppsDbDirectory.
            get { return Path.Combine(ProjectConfDirectoryRelativ, GUID + ".PRJ"); }
        }
        public override string DeviceShortName
        {
            get { return "BL UNI 11"; }
        }

        public override string Name
        {
            get
            {
                // An unset or empty name falls back to TitleHeader and is cached in _name
                // directly, so this fallback raises no change notification.
                if (string.IsNullOrEmpty(_name))
                {
                    _name = TitleHeader;
                } 
                return _name;
            }
            set { SetProperty(ref _name , value, "Name"); }
        }

        public override string ProjectColor
        {
            get { return "Brown"; }
        }

        public override string ProjectConfDirectoryRelativ
        {
            get { return Path.Combine(GetProjectDirectoryRelativ(), @"CONF"); }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.eBL_UNI_11; }
        }

        public override string TitleDescription
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameDescription, "BL UNI 11"); }
        }

        public override string TitleHeader
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameTitle, "BL UNI 11"); }
        }

        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            get
            {
                // The stored m_XAxisChartPlotType is ignored, so this chart type cannot be changed
                // from outside.
                return EChartXAxisPlotType.TemperatureOnDateTimeIndex;
            }
            set
            {
                SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType");
            }
        }

        public override object Clone()
        {
            return DeepClone(this);
        }

        public int Compare(BrarerixBLUni11Project project01, BrarerixBLUni11Project project02)
        {
            // SortBy picks the key; any value other than Guid or Name sorts by creation date.
            switch (SortBy)
            {
                case CompareField.Guid:
                    return project01.GUID.CompareTo(project02.GUID);
                case CompareField.Name:
                    return project01.Name.CompareTo(project02.Name);
                default:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public int CompareTo(BrarerixBLUni11Project other)
        {
            // When the creation-date field is set, creation dates decide the order; otherwise
            // GUIDs are compared as strings.
            if (m_datecreation != null)
            {
                return DateCreation.CompareTo(other.DateCreation);
            }
            return GUID.CompareTo(other.GUID);
        }

        public override bool CreateProjectDirectory()
        {
            try
            {
                // The device folder is created under AppSolutionMetaData, while the per-project
                // CONF and CSV folders below go under AppsDbDirectory.
                var devicedirectory = Path.Combine(AppDBSettings.AppSolutionMetaData, GetProjectDirectoryRelativ());
                if (!Directory.Exists(devicedirectory))
                {
                    AppDataContext.CreateDirectory(devicedirectory);
                }
                // Writes <GUID>.PRJ into the shared CONF folder before the per-project folders
                // exist; it creates that CONF folder itself.
                SaveProjectConfigMetaData();
                // Each project gets its own <GUID>\CONF folder for charge descriptors and a
                // <GUID>\CSV folder for charge data, which are the paths SaveChargeMessdaten
                // writes to.
                var projectsConf = Path.Combine(AppDBSettings.AppsDbDirectory, GetProjectDirectoryRelativ(), GUID, "CONF");
                if (!Directory.Exists(projectsConf))
                {
                    AppDataContext.CreateDirectory(projectsConf);
                }
                var directoryCsv = Path.Combine(AppDBSettings.AppsDbDirectory, GetProjectDirectoryRelativ(),
                    GUID, "CSV");
                if (!Directory.Exists(directoryCsv))
                {
                    AppDataContext.CreateDirectory(directoryCsv);
                }

                (this.AppDBSettings as BLUNI11Settings)?.CreateDataRepository();
                return true;
            }
            catch (Exception ex) {
                // Any failure is logged and reported as false; folders and files created before
                // the failure are left in place.
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            };
        }


        /// <summary>
        /// Removes this project's folder under BL-UNI-11\PROJECTS and its .PRJ file; the other
        /// projects of this device type stay.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            // When the settings are not IBLUNI11Settings, Path.Combine receives null and throws,
            // and the catch below turns that into false.
            var blUni11Settings = AppDBSettings as IBLUNI11Settings;
            try
            {
                
                var directory = Path.Combine(blUni11Settings?.AppsDbDirectory, GetProjectDirectoryRelativ(), GUID);
                if (Directory.Exists(directory))
                {
                    // Recursive delete removes the CONF and CSV subfolders with all charge files.
                    Directory.Delete(directory, true);
                }
                // The project's descriptor lives in the shared CONF folder, not in the project
                // folder, so it is deleted separately.
                AppDataContext.DeleteFile(Path.Combine(blUni11Settings.AppsDbDirectory, ConfileFileNameRelativ));
                // The repository is rebuilt so it no longer lists the removed project.
                blUni11Settings?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Always yields exactly one mapping, tagged as a Bluetooth sensor, with both ids set to
        /// 32767.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            // For Bluetooth devices no LookUp should be necessary
            // due to the fact that the assignment of the mid to the
            // Tübe Id is already implemented in the smartphone living Apps
            yield return new MaterialIdMapping(){DeviceTyp = EBrarerixDeviceType.eBluetoothSensor
                ,MaterialDeviceId = 32767, MaterialCH17 = 32767};
        }

        public override string GetProjectDirectoryAbsolut()
        {
            // The whole absolute path is upper-cased with the current culture, and the folder is
            // created if it is missing.
            var directory = Path.Combine(AppDBSettings.AppsDbDirectory, GetProjectDirectoryRelativ()).ToUpper();
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return Path.Combine(@"BL-UNI-11", "PROJECTS");
        }


        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {

            // Targets <AppsDbDirectory>\BL-UNI-11\PROJECTS\<GUID>\CONF, the per-project folder
            // made by CreateProjectDirectory.
            var confDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, GetProjectDirectoryRelativ(), "" + GUID  , "CONF");
            if (!Directory.Exists(confDirectory))
            {
                AppDataContext.CreateDirectory(confDirectory);
            }

            // These defaults stay in the descriptor when the series is empty, when there is no
            // mapping, or when the first entry is not a BlSensorData.
            var tmpComp = -32768;
            var tmpStop = -32768;
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var mapping = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);

                if (seriesMessdata.ListSensorDaten[0] is BlSensorData firstentryData)
                {
                    // The descriptor stores temperature in tenths, truncated toward zero: 23.47
                    // gives 234 and -5.06 gives -50.
                    tmpComp = (int)(firstentryData.Temperature * 10);
                }

                if (mapping != null)
                {
                    tmpStop = mapping.MaterialCH17;
                }
            }
            // A fresh UUID is used only when no earlier descriptor for this charge can be read.
            var uuid =  GenerateNewUUID();
            var jsonBlueSeriesChargeConfig = new JsonBlueSeriesChargeConfig
            {
                GUID = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2"),
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = tmpStop,
                matIDL1 = 109,
                matIDL2 = 1,
                manCompTempL = tmpComp ,
                valNumL =  3,
                sensorIDL = 3,
                uuid = uuid,
                kindOfCompTempL =  0
            };
            // Charge config => CHARGE00.MES
                        var filePath = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonBlueSeriesChargeConfig, this);

            if (File.Exists( filePath ))
            {
                // An existing descriptor is read as XML, and its UUID replaces the new one so a
                // rewrite keeps the charge's identity.
                var ch = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(filePath));
                if (ch != null)
                {
                    jsonBlueSeriesChargeConfig.uuid = ch.UUID;
                }
            }

            // The CRLF ends the JSON line, because the same string later becomes the first line of
            // the CSV file.
            var reqJson = Newtonsoft.Json.JsonConvert.SerializeObject(jsonBlueSeriesChargeConfig) + "\r\n";
            // ChargeIndex is padded to two digits, so index 3 gives CHARGE03.MES and the file name
            // matches the descriptor GUID.
            var fileName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".MES";
            var confFilePath = Path.Combine(confDirectory, fileName);

            AppDataContext.DeleteFile(confFilePath);
            File.WriteAllText(confFilePath, reqJson);
            // Payload
            var csvDirectory =  Path.Combine(AppDBSettings.AppsDbDirectory, GetProjectDirectoryRelativ(), GUID  , "CSV");
            if (!Directory.Exists(csvDirectory))
            {
                AppDataContext.CreateDirectory(csvDirectory);
            }

            fileName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".CSV";
            var csvFilePath = Path.Combine(csvDirectory, fileName);

            // Row timestamps are synthetic, not taken from the readings: they start at the current
            // time plus 30 minutes and step by 30 minutes, so three readings at 10:00 get 10:30,
            // 11:00 and 11:30.
            var date = DateTime.Now;

            string reqReserveJson = "";
            foreach (var m in seriesMessdata.ListSensorDaten)
            {
                var mapping = GetLookUpDataTable(m);
                // Uses the mapped material id when a mapping exists, otherwise the reading's own
                // MaterialId.
                var matid = mapping?.MaterialCH17 ?? m.MaterialId;
                var temp = 0;
                if (m is BlSensorData sensorMData)
                {
                    // Unlike the descriptor header, each row holds whole degrees, truncated and
                    // not scaled, so 23.47 is written as 23.
                    temp = (int)sensorMData.Temperature;
                }

                date = date.AddMinutes(30);
                // Each row is timestamp;humidity;temperature;material;serial; with humidity to one
                // decimal in invariant culture, so a reading of 45.26 is written as 45.3.
                var jsonTmp = ModelUtilities.ConvertDateTimeToStringDateTime(date)
                          + ";"
                          + m.Humidity.ToString("0.0", CultureInfo.InvariantCulture)
                          + ";"
                          + temp
                          + ";"
                          + matid + ";" + deviceSerialNumber + ";\r\n";
                reqReserveJson += jsonTmp;
            }

            // The CSV file starts with the JSON descriptor line, followed by all the reading rows.
            reqJson += reqReserveJson;
            AppDataContext.DeleteFile(csvFilePath);
            File.WriteAllText(csvFilePath, reqJson);
        }

        private void SaveProjectConfigMetaData()
        {

            // The shared CONF folder is used here, not the project's own <GUID>\CONF folder.
            var confDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, GetProjectDirectoryRelativ(), "CONF");
            if (!Directory.Exists(confDirectory))
            {
                AppDataContext.CreateDirectory(confDirectory);
            }

            // Must run before the descriptor is built, so that Uuid already holds any value stored
            // earlier.
            UpdateUUIDWithTheExistingOne();

            var jsonBlueSeriesProject = new JsonBlueSeriesProject
            {
                GUID = GUID,
                displayName = TitleHeader,
                creationDate = DateCreation,
                uuid = Uuid,
            };

            var reqJson = Newtonsoft.Json.JsonConvert.SerializeObject(jsonBlueSeriesProject);
            var fileName = GUID + ".PRJ";
            var filePath = Path.Combine(confDirectory, fileName);

            // Any previous descriptor is removed first, so the file then holds only the current
            // values.
            AppDataContext.DeleteFile(filePath);
            File.WriteAllText(filePath, reqJson);
        }

        private void UpdateUUIDWithTheExistingOne()
        {
            // Uuid stays unchanged when there is no metadata file or it cannot be deserialized.
            var projectMetaFile = GetProjectXmlMetaDataFileNameAbsolut();
            if (!string.IsNullOrEmpty(projectMetaFile)
                && File.Exists(projectMetaFile))
            {
                var json = File.ReadAllText(projectMetaFile);
                var project = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(json);
                if (project != null)
                {
                    Uuid = project.Uuid;
                }
            }
        }
    }
}
