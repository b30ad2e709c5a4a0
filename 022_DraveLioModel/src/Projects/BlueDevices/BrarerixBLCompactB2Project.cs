/*
 * Keeps a second device family's projects on disk under the relative root BL-Compact-B-2\PROJECTS,
 * with a shared CONF folder of .PRJ records and a CONF and a CSV folder for each GUID.
 * CreateProjectDirectory builds the folders and writes the project record, refreshing its UUID
 * from existing XML metadata first. SaveChargeMessdaten writes each charge as a JSON header (.MES)
 * and a CSV file that begins with the same header. Reading material ids are translated through the
 * four GHMLCDecoder mappings, and the comparison members order projects by date, GUID or name
 * according to SortBy.
 */
namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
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

    /// <summary>
    /// The data contract name and namespace are fixed; ProjectUserSetting is declared as a known
    /// type for the serializer.
    /// </summary>
    [DataContract(Name = "BrarerixBLCompactB2Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixBLCompactB2Project : ABlueSeriesProject, IComparable<BrarerixBLCompactB2Project>, IComparer<BrarerixBLCompactB2Project>, ICloneable
    {
        /// <summary>
        /// Setting the creation date field and GUID here means CompareTo uses creation-date order
        /// for every instance built through this constructor.
        /// </summary>
        public BrarerixBLCompactB2Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.TimeLine;
            m_datecreation = new DateTime?(creationDateTime);
            GUID = guid;
        }

        public override string ConfileFileNameRelativ
        {
            // For example, GUID "P1" gives BL-Compact-B-2\PROJECTS\CONF\P1.PRJ, matching the file
            // SaveProjectConfigMetaData writes.
            get { return Path.Combine(@"BL-Compact-B-2\PROJECTS\CONF", GUID + ".PRJ"); }
        }

        /// <summary>
        ///     Gets the short name of the device.
        /// </summary>
        /// <value>The short name of the device.</value>
        public override string DeviceShortName
        {
            get { return "BL Compact B 2"; }
        }

        public override string Name
        {
            get
            {
                // With no name set, the formatted TitleHeader is returned on each read but never
                // stored, so _name stays empty and the title follows the current culture and
                // resources.
                if (string.IsNullOrEmpty(_name))
                {
                    return TitleHeader;
                }

                return _name;
            }

            set { SetProperty(ref _name, value, "Name"); }
        }

        /// <summary>
        ///     Gets the project color declaration.
        /// </summary>
        public override string ProjectColor
        {
            get { return "Teal"; }
        }

        /// <summary>
        ///     Gets the name of the project conf.
        /// </summary>
        /// <value>The name of the project conf.</value>
        public override string ProjectConfDirectoryRelativ
        {
            get { return @"BL-Compact-B-2\PROJECTS\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.BrarerixBLCompactB2Project; }
        }

        /// <summary>
        ///     Gets the title description.
        /// </summary>
        /// <value>The title description.</value>
        public override string TitleDescription
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture,
                    Resources.TextBlueDeviceProjectNameDescription, "BL Compact B 2");
            }
        }

        /// <summary>
        ///     Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public override string TitleHeader
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.TextBlueDeviceProjectNameTitle, "BL Compact B 2");
            }
        }

        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            // Reports TimeLine on every read; the setter only updates the backing field and raises
            // a notification.
            get { return EChartXAxisPlotType.TimeLine; }

            set { SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType"); }
        }

        public override object Clone()
        {
            return this.DeepClone(this);
        }

        public int Compare(BrarerixBLCompactB2Project project01, BrarerixBLCompactB2Project project02)
        {
            // If either argument is null, the pair is reported as equal rather than ordered.
            if (project01 == null || project02 == null)
                return 0;

            // SortBy of this instance picks the key; Guid and Name use current-culture ordering,
            // and unknown values fall back to creation date.
            switch (SortBy)
            {
                case CompareField.DateCreation:
                    return project01.DateCreation.CompareTo(project02.DateCreation);

                case CompareField.Guid:
                    return string.Compare(project01.GUID, project02.GUID, StringComparison.CurrentCulture);

                case CompareField.Name:
                    return string.Compare(project01.Name, project02.Name, StringComparison.CurrentCulture);

                default:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public int CompareTo(BrarerixBLCompactB2Project other)
        {
            // Orders by creation date when one is present, otherwise by GUID; other must be
            // non-null.
            return m_datecreation != null ? DateCreation.CompareTo(other.DateCreation) : string.Compare(GUID, other.GUID, StringComparison.CurrentCulture);
        }

        /// <summary>
        ///     Creates the project directory.
        /// </summary>
        /// <returns>True, if project directory could be created</returns>
        public override bool CreateProjectDirectory()
        {
            // Failures in any step are logged and reported as false, leaving any folders already
            // created in place.
            try
            {
                var pSolutionMetaProjectDir = Path.Combine(AppDBSettings.AppSolutionMetaData, @"BL-Compact-B-2\PROJECTS");

                if (!Directory.Exists(pSolutionMetaProjectDir))
                {
                    AppDataContext.CreateDirectory(pSolutionMetaProjectDir);
                }

                // Writes the shared .PRJ record before the per-GUID CONF and CSV folders are
                // created.
                SaveProjectConfigMetaData();

                var pDirCONF = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(pDirCONF))
                {
                    AppDataContext.CreateDirectory(pDirCONF);
                }

                var pDirCSV = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(pDirCSV))
                {
                    AppDataContext.CreateDirectory(pDirCSV);
                }

                // The repository is only created when the settings are the concrete
                // BLCompactB2Settings type.
                var dbsettings = AppDBSettings as BLCompactB2Settings;

                dbsettings?.CreateDataRepository();

                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex, "");

                return false;
            }
        }

        /// <summary>
        ///     Deletes the project directory.
        /// </summary>
        /// <returns>True, if project  directory could be deleted</returns>
        public override bool DeleteProjectDirectory()
        {
            // A settings object that does not implement IBLCompactB2Settings leaves s null, so the
            // delete path throws, is logged, and returns false.
            var s = AppDBSettings as IBLCompactB2Settings;

            try
            {
                var pDir = Path.Combine(
                    s.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS");

                if (Directory.Exists(pDir))
                {
                    // The recursive delete removes the entire PROJECTS tree for this device
                    // family, covering all projects, after which the repository is recreated.
                    Directory.Delete(pDir, true);
                }

                s.CreateDataRepository();

                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex, "");

                return false;
            }
        }

        /// <summary>
        /// Four fixed mappings for GHMLCDecoder, where device ids 1 to 4 map to CH17 numbers 5000
        /// to 5003 in order.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.GHMLCDecoder,
                MaterialDeviceId = 1,
                MaterialCH17 = 5000
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.GHMLCDecoder,
                MaterialDeviceId = 2,
                MaterialCH17 = 5001
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.GHMLCDecoder,
                MaterialDeviceId = 3,
                MaterialCH17 = 5002
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.GHMLCDecoder,
                MaterialDeviceId = 4,
                MaterialCH17 = 5003
            };
        }

        public override string GetProjectDirectoryAbsolut()
        {
            var pDBDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS");

            // The full path is upper-cased with the current culture before the folder is created
            // and returned.
            pDBDirectory = pDBDirectory.ToUpper();

            CreateDirectoryIfNoExists(pDBDirectory);

            return pDBDirectory;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return @"BL-Compact-B-2\PROJECTS";
        }

        /// <summary>
        /// Produces CONF\CHARGEnn.MES, holding one JSON header line, and CSV\CHARGEnn.CSV, holding
        /// that header followed by one row per reading; nn is ChargeIndex padded to at least two
        /// digits. Older files with those names are removed first.
        /// </summary>
        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            // Save the Charge Configuration
            //---------------------------------------------------
            var pDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS", GUID, "CONF");
            if (!Directory.Exists(pDir))
            {
                AppDataContext.CreateDirectory(pDir);
            }

            // The header uses the first reading's mapped number, or -32768 when there are no
            // readings or no mapping.
            var materialId = -32768;
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var matId = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);

                if (matId != null)
                {
                    materialId = matId.MaterialCH17;
                }
            }

            // A new UUID is used unless earlier metadata for this charge is found and read below.
            var uuid = GenerateNewUUID();
            var jsonChargeConfig = new JsonBlueSeriesChargeConfig()
            {
                GUID = @"CHARGE" + seriesMessdata.ChargeIndex.ToString("D2"),
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialId,                       //'Materialnummer' (5000-5999)
                matIDL1 = -32768,                             //'(unbenutzt)'
                matIDL2 = 1,                                //'(unbenutzt)'
                manCompTempL = -32768,                    //'manuelle ermittelte Refferenztemperatur für das Temp. band,     1-Dezimalstelle
                valNumL = 3,
                sensorIDL = 3,
                uuid = uuid,
                kindOfCompTempL = 0
            };

            // When existing charge metadata deserializes from XML, its UUID is reused so re-saving
            // the charge keeps the same identifier.
            var reader = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonChargeConfig, this);
            if (File.Exists(reader))
            {
                var chargeCfg = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(reader));
                if (chargeCfg != null)
                {
                    jsonChargeConfig.uuid = chargeCfg.UUID;
                }
            }

            // The trailing CRLF separates the header from the CSV rows appended to the same string
            // later.
            var jsonString = JsonConvert.SerializeObject(jsonChargeConfig) + "\r\n";

            var jsonFileName = @"CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".MES";
            var file = Path.Combine(pDir, jsonFileName);

            AppDataContext.DeleteFile(file);

            File.WriteAllText(file, jsonString);


            // Save the Charge measuring data
            //---------------------------------------------------
            pDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS", GUID, "CSV");
            if (!Directory.Exists(pDir))
            {
                AppDataContext.CreateDirectory(pDir);
            }

            jsonFileName = @"CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".CSV";
            file = Path.Combine(pDir, jsonFileName);

            // Each row is stamped 30 minutes after the previous one, starting from the current
            // time; the first row gets Now+30 minutes.
            var time = DateTime.Now;
            var sensorDataString = "";
            for (var i = 0; i < seriesMessdata.ListSensorDaten.Count; i++)
            {
                var blSeriesII = seriesMessdata.ListSensorDaten[i];
                var material = GetLookUpDataTable(blSeriesII);

                // A reading with no mapping writes its raw MaterialId in the row.
                var materialCh17 = material == null ? blSeriesII.MaterialId : material.MaterialCH17;
                var temp = 0;

                if (blSeriesII is BlSensorData)
                {
                    // Temperature is truncated toward zero to an int; readings that are not
                    // BlSensorData write 0.
                    temp = (int)(blSeriesII as BlSensorData).Temperature;
                }

                time = time.AddMinutes(30);
                // Humidity is written with one decimal and an invariant dot, so 45.67 becomes
                // 45.7; fields end with a semicolon and CRLF.
                var sensorString = ModelUtilities.ConvertDateTimeToStringDateTime(time) + ';' +
                                   blSeriesII.Humidity.ToString("0.0", CultureInfo.InvariantCulture) + ';' + temp + ';' + materialCh17 + ';' +
                                   deviceSerialNumber + ';' + "\r\n";

                sensorDataString += sensorString;
            }

            // The CSV file therefore starts with the JSON header line, followed by the data rows.
            jsonString += sensorDataString;
            AppDataContext.DeleteFile(file);

            File.WriteAllText(file, jsonString);
        }

        /// <summary>
        ///     Saves the project configuration meta data.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            // The shared record folder PROJECTS\CONF holds one <GUID>.PRJ per project and is
            // created if missing.
            var pDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B-2\PROJECTS", "CONF");
            if (!Directory.Exists(pDir))
            {
                AppDataContext.CreateDirectory(pDir);
            }

            // Runs before the record is built so a UUID stored in the XML metadata replaces the
            // current one.
            UpdateUUIDWithTheExistingOne();
            // The project record reuses the charge-config JSON type, filling only GUID, the
            // formatted title, the creation date and the UUID.
            var jsonObj = new JsonBlueSeriesChargeConfig()
            {
                GUID = GUID,
                displayName = TitleHeader,
                creationDate = DateCreation,
                uuid = Uuid
            };

            var jsonString = JsonConvert.SerializeObject(jsonObj);

            var jsonFileName = GUID + ".PRJ";
            var file = Path.Combine(pDir, jsonFileName);

            AppDataContext.DeleteFile(file);

            File.WriteAllText(file, jsonString);
        }

        /// <summary>
        /// Takes Uuid from the XML metadata file only if the path is non-empty, the file exists,
        /// and it deserializes to a non-null object.
        /// </summary>
        private void UpdateUUIDWithTheExistingOne()
        {
            var metaDataFileNameAbsolute = GetProjectXmlMetaDataFileNameAbsolut();

            // we need this information only if we want to update the project data, the uuid should not change after compiling it
            if (!string.IsNullOrEmpty(metaDataFileNameAbsolute))
            {
                if (File.Exists(metaDataFileNameAbsolute))
                {
                    var metaData = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(File.ReadAllText(metaDataFileNameAbsolute));

                    if (metaData != null)
                    {
                        Uuid = metaData.Uuid;
                    }
                }
            }
        }
    }
}
