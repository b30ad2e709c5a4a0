/*
 * Models one project for the BL E 2 device: it lays out the project's folders under the settings'
 * directories, writes the project's JSON .PRJ metadata and turns each measured charge into a JSON
 * .mes file plus a CSV file. CreateProjectDirectory is the entry point for a new project. It
 * writes the .PRJ through SaveProjectConfigMetaData, which first takes over the UUID from any
 * existing XML metadata, and then creates the per-project CONF and CSV folders.
 * SaveChargeMessdaten later fills those two folders, one .mes and one .csv file per charge index.
 * DeleteProjectDirectory removes the project folder and the .PRJ file again.
 */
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

namespace DraveLio.Model.Projects.BlueDevices
{
    /// <summary>
    /// The DataContract name and namespace fix the serialized type identity, so stored data depends
    /// on them staying unchanged.
    /// </summary>
    [DataContract(Name = "BrarerixBLEV2Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixBLEV2Project : ABlueSeriesProject, IComparable<BrarerixBLEV2Project>, IComparer<BrarerixBLEV2Project>, ICloneable
    {
      
        public BrarerixBLEV2Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.MeasurementTime;
            // The creation time is kept in m_datecreation because CompareTo tests that field to
            // decide between date and GUID ordering.
            m_datecreation = creationDateTime;
            GUID = guid;
        }

        public override string ConfileFileNameRelativ
        {
            // Combined with AppsDbDirectory this is exactly the file SaveProjectConfigMetaData
            // writes, so DeleteProjectDirectory can remove it through this property.
            get { return Path.Combine("BLE-V2\\PROJECTS\\CONF", GUID + ".PRJ"); }
        }

        public override string DeviceShortName
        {
            get { return "BL E " + @"2"; }
        }

        public override string Name
        {
            get
            {
                // An empty name falls back to TitleHeader and is cached in _name directly rather
                // than through SetProperty, so the first read fixes the default.
                if (string.IsNullOrEmpty(_name))
                    _name = TitleHeader;
                return _name;
            }
            set { SetProperty(ref _name, value); }
        }

        public override string ProjectColor
        {
            get { return "Brown"; }
        }


        public override string ProjectConfDirectoryRelativ
        {
            get { return @"BLE-V2\PROJECTS\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.V2; }
        }

        public override string TitleDescription
        {
            get
            {
                return string.Format(Resources.TextBlueDeviceProjectNameDescription,"BL E " +@"2");
            }
           
        }


        public override string TitleHeader
        {
            get
            {
                return string.Format(Resources.TextBlueDeviceProjectNameTitle, "BL E " + @"2");
            }
        }


        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            // The getter yields MeasurementTime whatever was set, so the value stored by the
            // setter has no effect through this property.
            get { return EChartXAxisPlotType.MeasurementTime; }
            set { SetProperty(ref m_XAxisChartPlotType, value); }
        }


        public override object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// SortBy picks the field, and any value outside the three cases sorts by creation date.
        /// Name and GUID use string.CompareTo, which is culture-sensitive, and a null project01 or
        /// null name throws.
        /// </summary>
        public int Compare(BrarerixBLEV2Project project01, BrarerixBLEV2Project project02)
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

        public int CompareTo(BrarerixBLEV2Project other)
        {
            // When m_datecreation is non-null the order is by DateCreation, otherwise by GUID.
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);

            return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// Returns true only when every step succeeds. Any exception is logged and gives false, and
        /// the folders created before the failure stay in place.
        /// </summary>
        public override bool CreateProjectDirectory()
        {
            try
            {
                // This folder sits under AppSolutionMetaData, while the CONF and CSV folders below
                // are under AppsDbDirectory.
                var projectDirectory = Path.Combine(AppDBSettings.AppSolutionMetaData, @"BLE-V2\PROJECTS");
                if (!Directory.Exists(projectDirectory))
                    AppDataContext.CreateDirectory(projectDirectory);
                // The .PRJ is written before the per-project folders exist, because it lives in
                // the shared CONF folder that SaveProjectConfigMetaData creates itself.
                SaveProjectConfigMetaData();
                // This CONF folder receives the charge .mes files and the CSV folder below
                // receives the charge .csv files written by SaveChargeMessdaten.
                var directory = Path.Combine(AppDBSettings.AppsDbDirectory, @"BLE-V2\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(directory))
                    AppDataContext.CreateDirectory(directory);
                directory = Path.Combine(AppDBSettings.AppsDbDirectory, @"BLE-V2\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(directory))
                    AppDataContext.CreateDirectory(directory);
                
                (AppDBSettings as BLEV2Settings)?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ble.Project(1)", ex);
                return false;
            }
        }

        public override bool DeleteProjectDirectory()
        {
            var settings = AppDBSettings as IBLEV2Settings;
            try
            {
                // This removes this project's folder and its .PRJ file. A null settings makes
                // Path.Combine throw, so the method returns false.
                var path = Path.Combine(settings?.AppsDbDirectory, @"BLE-V2\PROJECTS", GUID);
                // The recursive delete removes the CONF and CSV subfolders together with every
                // charge file in them.
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                // Reaching this line means settings is non-null, since a null value already made
                // the Path.Combine above throw.
                AppDataContext.DeleteFile(Path.Combine(settings.AppsDbDirectory, ConfileFileNameRelativ));
                // The data repository is rebuilt after the delete, in case its folders are
                // missing.
                settings?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", ex);
                return false;
            }
        }

        /// <summary>
        /// An iterator, so each enumeration builds fresh mapping objects. Every entry pairs a
        /// SensorId and a MaterialDeviceId with a MaterialCH17 value. All entries use SensorId 1
        /// except the last two, and the MaterialDeviceId values are not in sorted order.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 0, MaterialCH17 = 1000, Description = ""};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 11, MaterialCH17 = 1025, Description = ""};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 12, MaterialCH17 = 1001, Description = ""};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 14, MaterialCH17 = 1029, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 15, MaterialCH17 = 1018, Description = ""};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 17, MaterialCH17 = 1014, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 18, MaterialCH17 = 1026, Description = ""};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 19, MaterialCH17 = 1033, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 21, MaterialCH17 = 1022, Description = ""};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 50, MaterialCH17 = 1002, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 51, MaterialCH17 = 1011, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 52, MaterialCH17 = 1012, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 53, MaterialCH17 = 1013, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 54, MaterialCH17 = 1015, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 55, MaterialCH17 = 1019, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 56, MaterialCH17 = 1020, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 57, MaterialCH17 = 1021, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 58, MaterialCH17 = 1030, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 59, MaterialCH17 = 1037, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 60, MaterialCH17 = 1032, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 65, MaterialCH17 = 1006, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 69, MaterialCH17 = 1035, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 70, MaterialCH17 = 1016, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 71, MaterialCH17 = 1034, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 2, MaterialCH17 = 5001, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId =1, MaterialDeviceId = 3, MaterialCH17 = 5002, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId = 1400, MaterialDeviceId = 0, MaterialCH17 = 1400, Description = " "};
            yield return new MaterialIdMapping {DeviceTyp = EBrarerixDeviceType.BlueV2Type, SensorId = 1605, MaterialDeviceId = 1605, MaterialCH17 = 1605, Description = " "};
        }


        public override string GetProjectDirectoryAbsolut()
        {
            var dir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BLE-V2\PROJECTS");
            // The whole path, including AppsDbDirectory, is upper-cased. The returned string can
            // therefore differ in case from paths built elsewhere in this class.
            dir = dir.ToUpper();
            CreateDirectoryIfNoExists(dir);
            return dir;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return @"BLE-V2\PROJECTS";
        }

        /// <summary>
        /// Writes the charge twice: as a one-line JSON .mes file in CONF and as a CSV whose first
        /// line repeats that JSON. Existing files for the same ChargeIndex are replaced.
        /// </summary>
        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            // short.MinValue is the fallback material ID when there is no sensor data or the first
            // sensor has no mapping. For example, a first sensor mapped to 1025 gives matIDL0 =
            // 1025, and an empty list gives -32768.
            var materialId = -32768;
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var materialIdMapping = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);
                if (materialIdMapping != null)
                    materialId = materialIdMapping.MaterialCH17;
            }
            var sequenzUuid = GenerateNewUUID();
            var jsonChargeMetaData = new JsonBlueSeriesChargeConfig
            {
                GUID = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2"),
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialId, matIDL1 = 1, matIDL2 = short.MinValue,
                
                manCompTempL = short.MinValue, valNumL = 2, sensorIDL = 3, uuid = sequenzUuid,
                kindOfCompTempL = short.MinValue
            };
            // If metadata for this charge already exists as XML, its UUID replaces the fresh one,
            // so re-saving a charge keeps its identity.
            var metaDataFileAbsolut = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonChargeMetaData, this);
            if (File.Exists(metaDataFileAbsolut))
            {
                var chargeMetaData = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(metaDataFileAbsolut));
                if (chargeMetaData != null)
                    jsonChargeMetaData.uuid = chargeMetaData.UUID;
            }
            var baseDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BLE-V2\PROJECTS", GUID, "CONF");
            EnsureDirectoryExists(baseDir);
            var fileName = "charge" + seriesMessdata.ChargeIndex.ToString("D2") + ".mes";
            var absoluteFileName = Path.Combine(baseDir, fileName);
            // The trailing CRLF is stripped again before the JSON becomes the CSV header line.
            var chargeMeasurementDataJson = JsonConvert.SerializeObject(jsonChargeMetaData) + "\r\n";
            // The old file is deleted first, and WriteAllText then creates the file anew.
            AppDataContext.DeleteFile(absoluteFileName);
            File.WriteAllText(absoluteFileName, chargeMeasurementDataJson);
            //now write the csv file for the charge data
            var csvBaseDir = Path.Combine(AppDBSettings.AppsDbDirectory, @"BLE-V2\PROJECTS", GUID, "CSV");
            EnsureDirectoryExists(csvBaseDir);
            var fileNameCsv = "charge" + seriesMessdata.ChargeIndex.ToString("D2") + ".csv";
            var absoluteCsvFileName = Path.Combine(csvBaseDir, fileNameCsv);
            var measurementTime = System.DateTime.Now;
            var messageLine = new System.Text.StringBuilder();
            messageLine.AppendLine(chargeMeasurementDataJson.TrimEnd('\r', '\n'));
            // This string fills the fourth CSV field, so rows end in ";\r\n" without a serial
            // number and in ";;\r\n" with one.
            var lineBreakChar = string.IsNullOrEmpty(deviceSerialNumber) ? "\r\n" : ";\r\n";
            foreach (var sensorData in seriesMessdata.ListSensorDaten)
            {
                // The lookup runs per sensor, and a sensor without a mapping keeps its own
                // MaterialId in the row.
                var materialIdMapping = GetLookUpDataTable(sensorData);
                var materialX = materialIdMapping?.MaterialCH17 ?? sensorData.MaterialId;
                // Row times are not taken from the measurement. They start 30 minutes after now
                // and step 30 minutes per row, so the third row is stamped now plus 90 minutes.
                measurementTime = measurementTime.AddMinutes(30);
                // The invariant culture makes humidity print with a dot and one decimal whatever
                // the system locale, for example 45.27 becomes "45.3", giving a row like
                // "time;45.3;1025;;".
                var chargeLine01 = string.Format(CultureInfo.InvariantCulture, "{0};{1:0.0};{2};{3}",
                    ModelUtilities.ConvertDateTimeToStringDateTime(measurementTime),
                    sensorData.Humidity, materialX, lineBreakChar);
                messageLine.Append(chargeLine01);
            }

            // With an empty sensor list the CSV holds only the JSON header line.
            AppDataContext.DeleteFile(absoluteCsvFileName);
            File.WriteAllText(absoluteCsvFileName, messageLine.ToString());

        }

        private void EnsureDirectoryExists(string directory)
        {
            if (!Directory.Exists(directory))
                AppDataContext.CreateDirectory(directory);
        }

        /// <summary>
        /// Builds the .PRJ JSON from GUID, TitleHeader, DateCreation and Uuid, and writes it to the
        /// shared CONF folder as GUID.PRJ.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            var blueProjectPrjDirectory = Path.Combine(
                AppDBSettings.AppsDbDirectory,
                @"BLE-V2\PROJECTS", "CONF");

            // Sicherstellen, dass das Verzeichnis existiert
            if (!Directory.Exists(blueProjectPrjDirectory))
                AppDataContext.CreateDirectory(blueProjectPrjDirectory);

           // This must run before the metadata object is built, so the serialized uuid is the one
           // from any existing XML metadata rather than a new one.
           UpdateUUIDWithTheExistingOne();
                            
            // Neues JsonBlueSeriesProject-Objekt erstellen
            var projectMetaData = new JsonBlueSeriesProject
            {
                GUID = GUID,
                displayName = TitleHeader,
                creationDate = DateCreation,
                uuid = Uuid
            };

            // Objekt in JSON serialisieren
            var jsonString = JsonConvert.SerializeObject(projectMetaData);

            // This file name matches ConfileFileNameRelativ, which is how DeleteProjectDirectory
            // finds the file again.
            var metadataFilename = GUID + ".PRJ";
            var absoluteFileName = Path.Combine(blueProjectPrjDirectory, metadataFilename);

            // Sicherstellen, dass keine alte Datei existiert
            AppDataContext.DeleteFile(absoluteFileName);

            // JSON-Datei schreiben
            File.WriteAllText(absoluteFileName, jsonString);
        }
        /// <summary>
        /// Makes Uuid equal to the one stored in the project's XML metadata file when that file
        /// exists and deserializes to a non-null object. The stored value is taken even if it is
        /// empty. Read errors are not caught here and reach the catch in CreateProjectDirectory.
        /// </summary>
        private void UpdateUUIDWithTheExistingOne()
        {
            // Zuerst prüfen, ob die XML-Datei existiert
            var xmlProjectFileName = GetProjectXmlMetaDataFileNameAbsolut();

            // 1. **Prüfen, ob die XML-Datei existiert**
            if (!string.IsNullOrEmpty(xmlProjectFileName) && File.Exists(xmlProjectFileName))
            {

                // 2. **Bestehenden Projektdateinamen laden, falls vorhanden**
                    // Projektmetadaten aus XML deserialisieren
                var projectMetaData = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(File.ReadAllText(xmlProjectFileName));

                    // Bestehende UUID übernehmen, falls vorhanden, ansonsten behalten
                if (projectMetaData != null)
                    Uuid = projectMetaData.Uuid;
            }
        }

    }
}
