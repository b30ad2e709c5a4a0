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
    using DraveLio.Model.Utilities;
    using Newtonsoft.Json;

    /// <summary>
    /// A project of a Blue-series device that keeps its data as BrarerixBLCompactB2Project does:
    /// &lt;AppsDB&gt;\&lt;DeviceDirectory&gt;\PROJECTS\CONF\&lt;GUID&gt;.PRJ, and per charge
    /// ...\PROJECTS\&lt;GUID&gt;\CONF\CHARGEnn.MES and ...\CSV\CHARGEnn.CSV. The device projects give
    /// their folder, names and type.
    /// </summary>
    [DataContract(Name = "ABlueSeriesDeviceProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public abstract class ABlueSeriesDeviceProject : ABlueSeriesProject, ICloneable
    {
        protected ABlueSeriesDeviceProject(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.TimeLine;
            m_datecreation = new DateTime?(creationDateTime);
            GUID = guid;
        }

        /// <summary>
        /// Folder of the device under AppsDB, e.g. "BL-E".
        /// </summary>
        protected abstract string DeviceDirectory { get; }

        /// <summary>
        /// Device type written into the material mapping.
        /// </summary>
        protected abstract EBrarerixDeviceType DeviceType { get; }

        private string ProjectsDirectoryRelativ => DeviceDirectory + @"\PROJECTS";

        public override string ConfileFileNameRelativ => Path.Combine(ProjectConfDirectoryRelativ, GUID + ".PRJ");

        public override string Name
        {
            get => string.IsNullOrEmpty(_name) ? TitleHeader : _name;
            set => SetProperty(ref _name, value, "Name");
        }

        public override string ProjectConfDirectoryRelativ => ProjectsDirectoryRelativ + @"\CONF";

        public override string TitleDescription =>
            string.Format(CultureInfo.CurrentCulture, Resources.TextBlueDeviceProjectNameDescription, DeviceShortName);

        public override string TitleHeader =>
            string.Format(CultureInfo.CurrentCulture, Resources.TextBlueDeviceProjectNameTitle, DeviceShortName);

        /// <summary>
        /// The readings are plotted over time.
        /// </summary>
        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            get => EChartXAxisPlotType.TimeLine;
            set => SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType");
        }

        public override object Clone()
        {
            return DeepClone(this);
        }

        public override bool CreateProjectDirectory()
        {
            try
            {
                SaveProjectConfigMetaData();

                var projectDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, ProjectsDirectoryRelativ, GUID);
                CreateDirectoryIfNoExists(Path.Combine(projectDirectory, "CONF"));
                CreateDirectoryIfNoExists(Path.Combine(projectDirectory, "CSV"));

                (AppDBSettings as IBlueSeriesAppDBSettings)?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BlueSeries.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Deletes this project's folder and its .PRJ file, and creates the PROJECTS folder again.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            try
            {
                var directory = Path.Combine(AppDBSettings.AppsDbDirectory, ProjectsDirectoryRelativ, GUID);
                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);
                AppDataContext.DeleteFile(Path.Combine(AppDBSettings.AppsDbDirectory, ConfileFileNameRelativ));

                (AppDBSettings as IBlueSeriesAppDBSettings)?.CreateDataRepository();
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BlueSeries.Project(2)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Device material codes 1 to 4 are the catalogue materials 5000 to 5003, the rows all
        /// Blue-series tables share; other codes have no entry.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            for (int code = 1; code <= 4; code++)
            {
                yield return new MaterialIdMapping { DeviceTyp = DeviceType, MaterialDeviceId = code, MaterialCH17 = 4999 + code };
            }
        }

        public override string GetProjectDirectoryAbsolut()
        {
            var directory = Path.Combine(AppDBSettings.AppsDbDirectory, ProjectsDirectoryRelativ).ToUpper();
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return ProjectsDirectoryRelativ;
        }

        /// <summary>
        /// Writes CONF\CHARGEnn.MES with the JSON configuration and CSV\CHARGEnn.CSV with that line
        /// followed by one row per reading (time;humidity;temperature;material;serial;). The
        /// material of the first reading, mapped to the catalogue, becomes the charge's material.
        /// </summary>
        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            var chargeName = "CHARGE" + seriesMessdata.ChargeIndex.ToString("D2");
            var projectDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, ProjectsDirectoryRelativ, GUID);

            var confDirectory = Path.Combine(projectDirectory, "CONF");
            CreateDirectoryIfNoExists(confDirectory);

            var materialId = -32768;
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                var mapping = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);
                if (mapping != null)
                    materialId = mapping.MaterialCH17;
            }

            var jsonChargeConfig = new JsonBlueSeriesChargeConfig()
            {
                GUID = chargeName,
                displayName = Resources.TextResourceCharge + seriesMessdata.ChargeIndex.ToString("D2"),
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialId,
                matIDL1 = -32768,
                matIDL2 = 1,
                manCompTempL = -32768,
                valNumL = 3,
                sensorIDL = 3,
                uuid = GenerateNewUUID(),
                kindOfCompTempL = 0
            };

            // A charge saved again keeps the UUID of its metadata file.
            var metaDataFile = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonChargeConfig, this);
            if (File.Exists(metaDataFile))
            {
                var chargeCfg = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(File.ReadAllText(metaDataFile));
                if (chargeCfg != null)
                    jsonChargeConfig.uuid = chargeCfg.UUID;
            }

            var jsonString = JsonConvert.SerializeObject(jsonChargeConfig) + "\r\n";
            var mesFile = Path.Combine(confDirectory, chargeName + ".MES");
            AppDataContext.DeleteFile(mesFile);
            File.WriteAllText(mesFile, jsonString);

            var csvDirectory = Path.Combine(projectDirectory, "CSV");
            CreateDirectoryIfNoExists(csvDirectory);

            // The device sends no times: the rows are 30 minutes apart from the save time on.
            var time = DateTime.Now;
            var rows = new System.Text.StringBuilder(jsonString);
            foreach (var reading in seriesMessdata.ListSensorDaten)
            {
                var mapping = GetLookUpDataTable(reading);
                var material = mapping == null ? reading.MaterialId : mapping.MaterialCH17;
                var temperature = reading is BlSensorData sensorData ? (int)sensorData.Temperature : 0;

                time = time.AddMinutes(30);
                rows.Append(ModelUtilities.ConvertDateTimeToStringDateTime(time)).Append(';')
                    .Append(reading.Humidity.ToString("0.0", CultureInfo.InvariantCulture)).Append(';')
                    .Append(temperature).Append(';')
                    .Append(material).Append(';')
                    .Append(deviceSerialNumber).Append(';').Append("\r\n");
            }

            var csvFile = Path.Combine(csvDirectory, chargeName + ".CSV");
            AppDataContext.DeleteFile(csvFile);
            File.WriteAllText(csvFile, rows.ToString());
        }

        /// <summary>
        /// Writes PROJECTS\CONF\&lt;GUID&gt;.PRJ, keeping the UUID of an existing project.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            var confDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, ProjectsDirectoryRelativ, "CONF");
            CreateDirectoryIfNoExists(confDirectory);

            var metaDataFile = GetProjectXmlMetaDataFileNameAbsolut();
            if (!string.IsNullOrEmpty(metaDataFile) && File.Exists(metaDataFile))
            {
                var metaData = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(File.ReadAllText(metaDataFile));
                if (metaData != null)
                    Uuid = metaData.Uuid;
            }

            var jsonObj = new JsonBlueSeriesChargeConfig()
            {
                GUID = GUID,
                displayName = TitleHeader,
                creationDate = DateCreation,
                uuid = Uuid
            };

            var file = Path.Combine(confDirectory, GUID + ".PRJ");
            AppDataContext.DeleteFile(file);
            File.WriteAllText(file, JsonConvert.SerializeObject(jsonObj));
        }
    }
}
