/*
 * Represents an H42 project whose files live under AppsDb\H42\PROJECTS. The chart X axis is fixed
 * to real date-time, and the project has a default name and a fixed colour. CreateProjectDirectory
 * writes the project's .PRJ JSON, reusing the UUID from existing XML metadata. It then creates the
 * per-GUID CONF and CSV folders. SaveH42IncomingChargeMessdaten turns one received measurement set
 * into a CHARGExx.MES JSON file and a CHARGExx.CSV file. That CSV repeats the JSON line, followed
 * by one row per sensor reading. DeleteProjectDirectory removes the whole H42 PROJECTS folder and
 * has the settings rebuild the repository.
 */
using DraveLio.Core.Resources;
using DraveLio.H42UartSerialCom;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using DraveLio.Model.Settings;
using DraveLio.Model.Utilities;
using Newtonsoft.Json;
using System.Linq;
using DraveLio.Model.Repository;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.LookUp;

namespace DraveLio.Model.Projects
{
    [DataContract(Name = "BrarerixH42Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixH42Project : ABlueSeriesProject, 
        IComparable<BrarerixH42Project>,
        IComparer<BrarerixH42Project>,
        ICloneable
    {
        /// <summary>
        /// Creation date and GUID are stored here as well as in the base class. The axis setter
        /// only records the value, because the getter below is fixed.
        /// </summary>
        public BrarerixH42Project(IAppDBSettings settings, String guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.RealDateTime;
            m_datecreation = creationDateTime;

            GUID = guid.ToString();
        }

        /// <summary>
        /// Uses this instance's SortBy for both projects. Any field other than Guid or Name falls
        /// back to ordering by creation date.
        /// </summary>
        public int Compare(BrarerixH42Project project01, BrarerixH42Project project02)
        {
            switch (SortBy)
            {
                    case CompareField.DateCreation:
                        return project01.DateCreation.CompareTo(project02.DateCreation);
                    case CompareField.Guid:
                        return project01.GUID.CompareTo(project02.GUID);
                    case CompareField.Name:
                        // Name never returns null, because an empty name reads as the resource
                        // title, so this comparison works even for unnamed projects.
                        return project01.Name.CompareTo(project02.Name);
                default:
                        return project01.DateCreation.CompareTo(project02.DateCreation);

            }
        }


        public override EProjectType ProjectType => EProjectType.H42;

        /// <summary>
        /// Whatever the setter stores, reads always return RealDateTime; the setter still raises a
        /// change notification.
        /// </summary>
        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            get { return EChartXAxisPlotType.RealDateTime; }
            set
            {
                SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType");
            }
        }

        public override String Name
        {
            get
            {
                // A null or empty name is replaced by the resource title and stored. Setting ""
                // later makes the next read restore the title, and this path raises no
                // notification.
                if (string.IsNullOrEmpty(m_name))
                {
                    m_name = Resources.TextProjectH42Title;
                }
                return m_name;
            }
            set
            {
                m_name = value;
                base.OnNotifyPropertyChanged("Name");
            }
        }

        public override string ProjectColor => "Brown";

        public override string ProjectConfDirectoryRelativ => @"H42\PROJECTS\CONF";

        /// <summary>
        /// For GUID "abc" this gives H42\PROJECTS\CONF\abc.PRJ, the same file
        /// SaveProjectConfigMetaData writes under AppsDbDirectory.
        /// </summary>
        public override string ConfileFileNameRelativ => @"H42\PROJECTS\CONF\" + GUID + ".PRJ";

        /// <summary>
        /// Creates the per-GUID metadata folder on every call if it is missing.
        /// </summary>
        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            var absMetadataPathFN = Path.Combine(AppDBSettings.AppsDbDirectory, AppDBSettings.AppMetaDataRelativPath, GUID);
            CreateDirectoryIfNoExists(absMetadataPathFN);
            return absMetadataPathFN;
        }

        /// <summary>
        /// Builds &lt;AppsDb&gt;\&lt;metadata path&gt;\&lt;GUID&gt;.xml without creating anything.
        /// Only the directory part is upper-cased; the GUID file name keeps its case.
        /// </summary>
        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            // ..\Projects\APPS_DB\APP-META-DATA
            var metaDataGuidFileName = GUID + ".xml";
            var absMetadataPathFN = Path.Combine(AppDBSettings.AppsDbDirectory, AppDBSettings.AppMetaDataRelativPath);
            absMetadataPathFN = absMetadataPathFN.ToUpper();
            absMetadataPathFN = Path.Combine(absMetadataPathFN, metaDataGuidFileName);
            return absMetadataPathFN;
        }

        /// <summary>
        /// Upper-cases the path and creates the folder on every call, so callers always receive an
        /// existing directory.
        /// </summary>
        public override string GetProjectDirectoryAbsolut()
        {
            // ..\Projects\APPS_DB\H42\PROJECTS
            var projectsPath = Path.Combine(AppDBSettings.AppsDbDirectory, @"H42\PROJECTS");
            projectsPath = projectsPath.ToUpper();
            CreateDirectoryIfNoExists(projectsPath);
            return projectsPath;

        }

        public override string GetAppImageFullDirectory()
        {
            return AppDBSettings.AppImageDirectory;
        }

        /// <summary>
        /// Removes the entire H42\PROJECTS folder, including every H42 project and not only this
        /// GUID. It then rebuilds the repository through the H42 settings and returns false if any
        /// step throws.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            var settings = AppDBSettings as IH42AppDBSettings;

            try
            {
                // ..\Projects\APPS_DB\H42\PROJECTS
                var dataPath = Path.Combine(settings.AppsDbDirectory, @"H42\PROJECTS");

                if (Directory.Exists(dataPath))
                {
                    Directory.Delete(dataPath, true);
                }

                // neues Projekt-Directory erzeugen
                settings.CreateH42DataRepository();
                return true;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Steps run in order: metadata folder, .PRJ file, CONF, CSV, repository. A failure logs
        /// and returns false, and the steps already done are not undone.
        /// </summary>
        public bool CreateProjectDirectory()
        {
            try
            {
                // ..\APPS_DB\APP-META-DATA\H42\PROJECTS
                var metadataPath = Path.Combine(AppDBSettings.AppSolutionMetaData, @"H42\PROJECTS");
                if (!Directory.Exists(metadataPath))
                {
                    AppDataContext.CreateDirectory(metadataPath);
                }
                SaveProjectConfigMetaData();

                // ..\APPS_DB\H42\PROJECTS\<guid>\CONF
                var confPath = Path.Combine(AppDBSettings.AppsDbDirectory, @"H42\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(confPath))
                {
                    AppDataContext.CreateDirectory(confPath);
                }

                // ..\APPS_DB\H42\PROJECTS\<guid>\CSV
                var csvPath = Path.Combine(AppDBSettings.AppsDbDirectory, @"H42\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(csvPath))
                {
                    AppDataContext.CreateDirectory(csvPath);
                }

                if (AppDBSettings is H42AppDBSettings settings)
                {
                    settings.CreateH42DataRepository();
                }

                return true;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Graph.Project(1)", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Writes AppsDb\H42\PROJECTS\CONF\&lt;GUID&gt;.PRJ, replacing any earlier file.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            // ..\APPS_DB\H42\PROJECTS\CONF\<guid>.PRJ
            var filenameAbsolutHydrometteCONF = Path.Combine(AppDBSettings.AppsDbDirectory, @"H42\PROJECTS", "CONF");
            if (!Directory.Exists(filenameAbsolutHydrometteCONF))
            {
                AppDataContext.CreateDirectory(filenameAbsolutHydrometteCONF);
            }

            // Runs before the JSON is built, so a re-saved project keeps the UUID already recorded
            // in its XML metadata.
            UpdateUUIDWithTheExistingOne();

            var jsonProject = new JsonH42Project()
            {
                GUID = GUID,
                displayName = Resources.TextH42ProjectHeader,
                creationDate = DateCreation,
                uuid = Uuid
            };

            var jsonText =  Newtonsoft.Json.JsonConvert.SerializeObject(jsonProject);
            var cnfPRJ = GUID + ".PRJ";
            var aBsoluteJsonFileName = Path.Combine(filenameAbsolutHydrometteCONF, cnfPRJ);
            AppDataContext.DeleteFile(aBsoluteJsonFileName);
            File.WriteAllText(aBsoluteJsonFileName, jsonText);

        }

        private IHydrometteCH17Service Service =>
            DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        /// <summary>
        /// Uuid is left unchanged when the metadata file is missing or does not deserialize.
        /// </summary>
        private void UpdateUUIDWithTheExistingOne()
        {
            var absoluteFileName = GetProjectXmlMetaDataFileNameAbsolut();
            if (!string.IsNullOrEmpty(absoluteFileName) && File.Exists(absoluteFileName))
            {
                var xmlString = File.ReadAllText(absoluteFileName);
                var metadata = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(xmlString);
                if (metadata != null)
                    Uuid = metadata.Uuid;
            }
        }

        public void SaveH42IncomingChargeMessdaten(H42Messdaten h42Messdaten)
        {
            var filenameAbsolutAPP = Path.Combine(AppDBSettings.AppsDbDirectory, @"H42\PROJECTS", GUID, "CONF");
            if (!Directory.Exists(filenameAbsolutAPP))
            {
                AppDataContext.CreateDirectory(filenameAbsolutAPP);
            }

            IUsbBlueSeriesSerialDeviceService serialPortService = DialogIoc.Instance.Resolve<IUsbBlueSeriesSerialDeviceService>();
            // Both values stay -32768 when there is no sensor data, and holzart also stays -32768
            // when the material has no lookup entry.
            var humidity = -32768;
            var holzart = -32768;
            if (h42Messdaten.ListSensorDaten.Count > 0)
            {
                var ld = H42LookupData.GetLookUpDataTable(h42Messdaten.ListSensorDaten[0].MaterialId);
                // The cast applies before the multiplication, so a first-sensor temperature of
                // 21.7 gives 21 * 10 = 210.
                humidity = (int)h42Messdaten.ListSensorDaten[0].Temperature * 10;
                if (ld != null)
                {
                    holzart = ld.NewMaterialId;
                }
            }
            // This fresh UUID is replaced below if metadata for the same charge already exists.
            var newUUID = GenerateNewUUID();
            var jsenCharge0 = new JsonH42ChargeConfig()
            {
                GUID = "CHARGE" + h42Messdaten.ChargeIndex.ToString("D2"),
                devSerNum = serialPortService.SerialPort.DeviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = holzart,
                matIDL1 = 109,
                matIDL2 = 1,
                manCompTempL = humidity,
                valNumL = 3,
                sensorIDL = 3,
                uuid = newUUID,
                kindOfCompTempL = 0,
                displayName = Resources.TextResourceCharge + h42Messdaten.ChargeIndex.ToString("D2")
            };

            // Update UUID from existing file
            var chargeMetaDataAbsolutFileName = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsenCharge0, this);
            if (File.Exists(chargeMetaDataAbsolutFileName))
            {
                var xmlString = File.ReadAllText(chargeMetaDataAbsolutFileName);
                var charge = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(xmlString);
                if (charge != null)
                    jsenCharge0.uuid = charge.UUID;
            }

            // The JSON line ends in CRLF because it is reused as the first line of the CSV file.
            var jsonText =  Newtonsoft.Json.JsonConvert.SerializeObject(jsenCharge0) + "\r\n";
            var cnfCharge0 = "CHARGE" + h42Messdaten.ChargeIndex.ToString("D2") + ".MES";
            var aBsoluteJsonFileName = Path.Combine(filenameAbsolutAPP, cnfCharge0);
            AppDataContext.DeleteFile(aBsoluteJsonFileName);
            File.WriteAllText(aBsoluteJsonFileName, jsonText);

            // append humidity data to csv
            filenameAbsolutAPP = Path.Combine(AppDBSettings.AppsDbDirectory, @"H42\PROJECTS", GUID, "CSV");
            if (!Directory.Exists(filenameAbsolutAPP))
            {
                AppDataContext.CreateDirectory(filenameAbsolutAPP);
            }

            cnfCharge0 = "CHARGE" + h42Messdaten.ChargeIndex.ToString("D2") + ".CSV";
            var csvFileName = Path.Combine(filenameAbsolutAPP, cnfCharge0);
            // Row times start from now and advance 30 minutes before each row. With three readings
            // at 10:00, the rows read 10:30, 11:00 and 11:30.
            DateTime date = DateTime.Now;
            string csvString = "";
            for (int i = 0; i < h42Messdaten.ListSensorDaten.Count; i++)
            {
                var sensorData = h42Messdaten.ListSensorDaten[i];
                var lookup = H42LookupData.GetLookUpDataTable(sensorData.MaterialId);
                // Uses the mapped material id when a lookup entry exists, otherwise the raw sensor
                // id.
                int materialId = lookup?.NewMaterialId ?? sensorData.MaterialId;
                int temperature = (int)sensorData.Temperature;
                date = date.AddMinutes(30d);
                var deviceSerialNumber = serialPortService != null ? serialPortService.SerialPort?.DeviceSerialNumber : null;
                // Each row is time;humidity with one decimal in the current culture;temperature
                // truncated to int;material;serial number. For example, humidity 12.34 is written
                // as "12.3".
                csvString += ModelUtilities.ConvertDateTimeToStringDateTime(date) + ";" + string.Format("{0:0.0}", sensorData.Humidity) + ";" + temperature.ToString() + ";" + materialId + ";" + deviceSerialNumber + ";\r\n";
            }

            jsonText += csvString;
            AppDataContext.DeleteFile(csvFileName);
            // Each call rewrites the whole file: the old one is deleted, then the JSON line and
            // all rows are written.
            File.WriteAllText(csvFileName, jsonText);
        }

        /// <summary>
        /// Orders by creation date, matching the default case of Compare.
        /// </summary>
        public int CompareTo(BrarerixH42Project other)
        {
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);
            else
                return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// Delegates to the DeepClone extension with this project as the source.
        /// </summary>
        public override object Clone()
        {
            return this.DeepClone(this);
        }


        /// <summary>
        /// Matches the subfolder that GetProjectDirectoryAbsolut appends to AppsDbDirectory.
        /// </summary>
        public override string GetProjectDirectoryRelativ()
        {
            return @"H42\PROJECTS";
        }

        /// <summary>
        /// H42 charges are configured through the serial-device path.
        /// </summary>
        public override EChargeConfigType GetChargeConfigurationType()
        {
            return EChargeConfigType.SERIAL;
        }
    }
}
