/*
 * Stores one device family's projects on disk under the fixed relative root BL-Compact-B3\PROJECTS
 * beneath the settings' database directory: a shared CONF folder of .PRJ project records, plus a
 * CONF and a CSV folder for each project GUID. CreateProjectDirectory lays out the folders and
 * writes the project record through SaveProjectConfigMetaData, which first pulls any existing UUID
 * from the XML metadata file so the identifier survives re-saves. SaveChargeMessdaten turns one
 * charge of measurement data into a JSON header file (.MES) and a CSV file whose first line
 * repeats that header. It translates sensor material ids through the table from GetAllLookUpData.
 * The comparison members order projects by creation date, GUID or name according to SortBy.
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
    /// Serialized by data contract under a fixed contract name and namespace. ProjectUserSetting is
    /// declared as a known type so the serializer accepts it where a member's declared type is a
    /// base type.
    /// </summary>
    [DataContract(Name = "BrarerixB3Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixB3Project : ABlueSeriesProject, IComparable<BrarerixB3Project>, IComparer<BrarerixB3Project>, ICloneable
    {
        /// <summary>
        /// The base receives settings, GUID and creation time, and the creation date field and GUID
        /// are set here as well, so CompareTo takes its date branch for every instance built
        /// through this constructor.
        /// </summary>
        public BrarerixB3Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
            // The setter stores the value and raises a change notification, but the getter below
            // returns TimeLine whatever is stored.
            XAxisLineChartPlotType = EChartXAxisPlotType.TimeLine;
            m_datecreation = new DateTime?(creationDateTime);
            GUID = guid;
        }

        /// <summary>
        /// For example, GUID "P1" gives BL-Compact-B3\PROJECTS\CONF\P1.PRJ, the same file
        /// SaveProjectConfigMetaData writes beneath the database directory.
        /// </summary>
        public override string ConfileFileNameRelativ
        {
            get { return Path.Combine(@"BL-Compact-B3\PROJECTS\CONF", GUID + ".PRJ"); }
        }

        /// <summary>
        ///     Gets the short name of the device.
        /// </summary>
        /// <value>The short name of the device.</value>
        public override string DeviceShortName
        {
            get { return "BL Compact B 3"; }
        }

        public override string Name
        {
            get
            {
                // On the first read with no name set, the localized default title is copied
                // straight into the backing field, bypassing SetProperty, so no change
                // notification is raised and later reads return the cached text.
                if (string.IsNullOrEmpty(_name))
                {
                    _name = Resources.TextProjectB3Title;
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
            get { return @"BL-Compact-B3\PROJECTS\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.BrarerixB3Project; }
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
                    Resources.TextBlueDeviceProjectNameDescription, "BL Compact B 3");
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
                return string.Format(CultureInfo.CurrentCulture, Resources.TextBlueDeviceProjectNameTitle, "BL Compact B 3");
            }
        }

        /// <summary>
        /// Reports TimeLine on every read; a value assigned through the setter is only kept in the
        /// backing field.
        /// </summary>
        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            get { return EChartXAxisPlotType.TimeLine; }

            set { SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType"); }
        }

        /// <summary>
        /// Delegates to the DeepClone extension with this instance as the source.
        /// </summary>
        public override object Clone()
        {
            return this.DeepClone(this);
        }

        /// <summary>
        /// The order is chosen by this instance's SortBy, not by either argument. DateCreation,
        /// Guid and Name all sort ascending, with Guid and Name compared under current-culture
        /// string rules.
        /// </summary>
        public int Compare(BrarerixB3Project project01, BrarerixB3Project project02)
        {
            switch (SortBy)
            {
                case CompareField.DateCreation:
                    return project01.DateCreation.CompareTo(project02.DateCreation);

                case CompareField.Guid:
                    return string.Compare(project01.GUID, project02.GUID, StringComparison.CurrentCulture);

                case CompareField.Name:
                    return string.Compare(project01.Name, project02.Name, StringComparison.CurrentCulture);

                // Any other SortBy value falls back to creation-date order, the same as the
                // DateCreation case.
                default:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public int CompareTo(BrarerixB3Project other)
        {
            // With a creation date present, projects order by date; otherwise they order by GUID
            // under current-culture rules. other must be non-null, since its members are read in
            // either branch.
            return m_datecreation != null ? DateCreation.CompareTo(other.DateCreation) : string.Compare(GUID, other.GUID, StringComparison.CurrentCulture);
        }

        /// <summary>
        ///     Creates the project directory.
        /// </summary>
        /// <returns>True, if project directory could be created</returns>
        public override bool CreateProjectDirectory()
        {
            // Any exception from the steps below is logged and turned into false, so folders
            // created before the failure remain on disk.
            try
            {
                var pSolutionMetaProjectDir = Path.Combine(AppDBSettings.AppSolutionMetaData, @"BL-Compact-B3\PROJECTS");

                if (!Directory.Exists(pSolutionMetaProjectDir))
                {
                    AppDataContext.CreateDirectory(pSolutionMetaProjectDir);
                }

                // Writes the .PRJ record into the shared PROJECTS\CONF folder before the
                // per-project folders exist; that method creates its own folder.
                SaveProjectConfigMetaData();

                // The per-project tree is <database>\BL-Compact-B3\PROJECTS\<GUID>\CONF and
                // ...\CSV, the same folders SaveChargeMessdaten writes into.
                var pDirCONF = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B3\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(pDirCONF))
                {
                    AppDataContext.CreateDirectory(pDirCONF);
                }

                var pDirCSV = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B3\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(pDirCSV))
                {
                    AppDataContext.CreateDirectory(pDirCSV);
                }

                // The repository is created only when the settings object is the concrete
                // BLCompactB3Settings type; for any other settings type this step is skipped
                // without error.
                var dbsettings = AppDBSettings as BLCompactB3Settings;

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
            // If the settings do not implement IB3AppDBSettings, s is null, the first member
            // access throws inside the try, and the method logs and returns false.
            var s = AppDBSettings as IB3AppDBSettings;

            try
            {
                // The target is the whole PROJECTS tree for this device family, so the recursive
                // delete removes every project's folders and records, not only this instance's
                // GUID.
                var pDir = Path.Combine(
                    s.AppsDbDirectory, @"BL-Compact-B3\PROJECTS");

                if (Directory.Exists(pDir))
                {
                    Directory.Delete(pDir, true);
                }

                // Recreates the data repository after the delete, so it exists again even though
                // the projects are gone.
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
        /// Fifteen fixed mappings, all for BL_SENSOR_B3, from a device material id to a CH17
        /// material number; for example, device id 18 maps to 1402. The iterator builds new objects
        /// on every enumeration.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 0,
                MaterialCH17 = 1400
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 11,
                MaterialCH17 = 1401
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 12,
                MaterialCH17 = 1403
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 13,
                MaterialCH17 = 1405
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 14,
                MaterialCH17 = 1407
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 15,
                MaterialCH17 = 1409
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 16,
                MaterialCH17 = 1411
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 17,
                MaterialCH17 = 1413
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 18,
                MaterialCH17 = 1402
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 50,
                MaterialCH17 = 1404
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 54,
                MaterialCH17 = 1406
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 55,
                MaterialCH17 = 1408
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 58,
                MaterialCH17 = 1410
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 72,
                MaterialCH17 = 1412
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BL_SENSOR_B3,
                MaterialDeviceId = 73,
                MaterialCH17 = 1414
            };
        }

        /// <summary>
        /// Builds the absolute PROJECTS path, creates the folder when it is missing, and returns
        /// the path.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            var pDBDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B3\PROJECTS");

            // The whole path, including the database directory part, is upper-cased with the
            // current culture, so the returned string can differ in case from paths built
            // elsewhere in this class.
            pDBDirectory = pDBDirectory.ToUpper();

            CreateDirectoryIfNoExists(pDBDirectory);

            return pDBDirectory;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return @"BL-Compact-B3\PROJECTS";
        }

        /// <summary>
        /// Writes one charge as two files named from ChargeIndex padded to two digits (7 gives
        /// CHARGE07, 123 gives CHARGE123). The first is a one-line JSON header in
        /// CONF\CHARGEnn.MES. The second is CSV\CHARGEnn.CSV, holding the same header followed by
        /// one row per sensor reading. Existing files with those names are replaced.
        /// </summary>
        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            // Save the Charge Configuration
            //---------------------------------------------------
            var pDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B3\PROJECTS", GUID, "CONF");
            if (!Directory.Exists(pDir))
            {
                AppDataContext.CreateDirectory(pDir);
            }

            // The header's material number comes from the first reading only; it stays -32768 when
            // the list is empty or that reading has no mapping.
            var materialId = -32768;
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var matId = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);

                if (matId != null)
                {
                    materialId = matId.MaterialCH17;
                }
            }

            // A fresh UUID is generated on every call and is kept only when no earlier charge
            // metadata can be read back.
            var uuid = GenerateNewUUID();
            var jsonChargeConfig = new JsonBlueSeriesChargeConfig()
            {
                GUID = @"CHARGE" + seriesMessdata.ChargeIndex.ToString("D2"),
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialId,                       //'Materialnummer'
                matIDL1 = -32768,                             //'(unbenutzt)'
                matIDL2 = 1,                                //'(unbenutzt)'
                manCompTempL = -32768,                    //'manuelle ermittelte Refferenztemperatur für das Temp. band,     1-Dezimalstelle
                valNumL = 3,
                sensorIDL = 3,
                uuid = uuid,
                kindOfCompTempL = 0
            };

            // Looks for existing metadata for this charge. If the file exists and deserializes
            // from XML to a non-null object, its UUID replaces the new one, so a re-saved charge
            // keeps its identifier.
            var reader = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonChargeConfig, this);
            if (File.Exists(reader))
            {
                var chargeCfg = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(reader));
                if (chargeCfg != null)
                {
                    jsonChargeConfig.uuid = chargeCfg.UUID;
                }
            }

            // The header line ends in CRLF so the CSV rows appended later start on their own line.
            var jsonString = JsonConvert.SerializeObject(jsonChargeConfig) + "\r\n";

            var jsonFileName = @"CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".MES";
            var file = Path.Combine(pDir, jsonFileName);

            AppDataContext.DeleteFile(file);

            File.WriteAllText(file, jsonString);

            // Save the Charge measuring data
            //---------------------------------------------------
            pDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B3\PROJECTS", GUID, "CSV");
            // The CSV folder is created here as well, so charges can be saved even if
            // CreateProjectDirectory was not called first.
            if (!Directory.Exists(pDir))
            {
                AppDataContext.CreateDirectory(pDir);
            }

            jsonFileName = @"CHARGE" + seriesMessdata.ChargeIndex.ToString("D2") + ".CSV";
            file = Path.Combine(pDir, jsonFileName);

            // Row timestamps are derived, not measured: they start from the current time and step
            // forward 30 minutes per row, so three readings get Now+30, Now+60 and Now+90 minutes.
            var time = DateTime.Now;
            var sensorDataString = "";
            for (var i = 0; i < seriesMessdata.ListSensorDaten.Count; i++)
            {
                var blSeriesII = seriesMessdata.ListSensorDaten[i];
                var material = GetLookUpDataTable(blSeriesII);

                // An unmapped reading falls back to its raw MaterialId, unlike the header, which
                // uses -32768 in that case.
                var materialCh17 = material == null ? blSeriesII.MaterialId : material.MaterialCH17;
                var temp = 0;

                // Only BlSensorData readings supply a temperature; other reading types write 0.
                // The cast truncates toward zero, so 21.9 becomes 21 and -3.7 becomes -3.
                if (blSeriesII is BlSensorData)
                {
                    temp = (int)(blSeriesII as BlSensorData).Temperature;
                }

                time = time.AddMinutes(30);
                // Row layout is timestamp;humidity;temperature;material;serial; with a trailing
                // semicolon and CRLF. Humidity has one decimal and a dot separator in every
                // culture, so 45.67 becomes 45.7.
                var sensorString = ModelUtilities.ConvertDateTimeToStringDateTime(time) + ';' +
                                   blSeriesII.Humidity.ToString("0.0", CultureInfo.InvariantCulture) + ';' + temp + ';' + materialCh17 + ';' +
                                   deviceSerialNumber + ';' + "\r\n";

                sensorDataString += sensorString;
            }
            
            // The CSV content is the JSON header line followed by the rows, so the file's first
            // line is the header JSON, not a data row.
            jsonString += sensorDataString;
            AppDataContext.DeleteFile(file);

            File.WriteAllText(file, jsonString);
        }

        /// <summary>
        ///     Saves the project configuration meta data.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            // The shared record folder is PROJECTS\CONF, beside the per-GUID folders; it holds one
            // <GUID>.PRJ file per project.
            var pDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BL-Compact-B3\PROJECTS", "CONF");
            if (!Directory.Exists(pDir))
            {
                AppDataContext.CreateDirectory(pDir);
            }

            // This must run before the JSON object is built, because it may replace Uuid with the
            // value stored in the XML metadata.
            UpdateUUIDWithTheExistingOne();

            var jsonObj = new JsonBlueSeriesProject()
            {
                GUID = GUID,
                displayName = Resources.TextB3ProjectHeader,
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
        /// Copies Uuid from the project's XML metadata file only when that path is non-empty, the
        /// file exists, and it deserializes to a non-null object; otherwise Uuid is left unchanged.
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
