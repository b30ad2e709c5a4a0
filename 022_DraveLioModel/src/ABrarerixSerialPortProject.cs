/*
 * Defines the H42 project type, which keeps its configuration and measurement files on disk under
 * an H42\PROJECTS tree in the apps DB directory. CreateProjectDirectory builds the folders and
 * writes the project's JSON .PRJ file through SaveProjectConfigMetaData. Before writing,
 * SaveProjectConfigMetaData takes any Uuid already stored in the project's XML metadata, so the
 * identity survives rewrites. SaveH42IncomingChargeMessdaten turns one received charge into a JSON
 * .MES config file and a .CSV file of sensor rows, both named after the two-digit charge index.
 * The Get...Absolut helpers uppercase the directory part of the paths they return, and
 * Compare/CompareTo order projects by creation date, GUID or name.
 */
using DraveLio.Model.DevicesComp;
using DraveLio.H42UartSerialCom;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Charge;
using DraveLio.Interfaces.V1.CHAUver;
using DraveLio.Interfaces.V1.Device;
using DraveLio.Interfaces.V1.BRARERIXDevices;
using DraveLio.Interfaces.V1.Helpers;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.ViewModels.Chart;
using DraveLio.Model.Repository;
using DraveLio.Model.Utilities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using DraveLio.RS232Ser;
using DraveLio.Interfaces.V1.DialogResult;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.DeviceModes;
using Newtonsoft.Json;
using System.Collections.Generic;
using DraveLio.Model.MessDaten;
using DraveLio.Model.LogBook;

namespace DraveLio.Model
{
    [DataContract(Name = "ABrarerixSerialPortProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public abstract class ABrarerixSerialPortProject : AStandardProject
    {
        /// <summary>
        /// Forwards all three arguments unchanged to AStandardProject; the class adds no state of
        /// its own.
        /// </summary>
        public ABrarerixSerialPortProject(IAppDBSettings settings, string guid, DateTime m_datecreation) : base(settings, guid, m_datecreation)
        {

        }
    }
    [DataContract(Name = "BrarerixH42Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixH42Project : ABrarerixSerialPortProject, IComparable<BrarerixH42Project>, IComparer<BrarerixH42Project>, System.ICloneable
    {
        /// <summary>
        /// Sets the chart X axis to date/time plotting, then stores the creation time and GUID
        /// again after the base constructor has already received them.
        /// </summary>
        public BrarerixH42Project(IAppDBSettings settings, string guid, DateTime creationDateTime) : base(settings, guid, creationDateTime)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.DateTime;
            m_datecreation = creationDateTime;
            GUID = guid.ToString();
        }

        /// <summary>
        /// SortBy picks the key. Any value other than Guid or Name, including DateCreation,
        /// compares creation dates. GUID and Name use string.CompareTo, which is culture-sensitive.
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
                    return project01.Name.CompareTo(project02.Name);

                default:
                    return project01.DateCreation.CompareTo(project02.DateCreation);
            }
        }

        public override EProjectType ProjectType =>
            EProjectType.BrarerixH42Project;

        public override string Name
        {
            get
            {
                // A null or empty name is replaced by the localized H42 title and cached in
                // m_name, so later reads skip the resource lookup.
                if (string.IsNullOrEmpty(m_name))
                { m_name = DraveLio.Core.Resources.Resources.TextProjectH42Title; }
                return m_name;
            }
            set
            {
                m_name = value;
                OnNotifyPropertyChanged(nameof(Name));
            }
        }

        public override string ProjectColor =>
            "Brown";

        public override string ProjectConfDirectoryRelativ =>
            "H42\\PROJECTS\\CONF";


        /// <summary>
        /// Relative to the apps DB directory, this is the file SaveProjectConfigMetaData writes:
        /// H42\PROJECTS\CONF\{GUID}.PRJ.
        /// </summary>
        public override string ConfileFileNameRelativ =>
            $"H42\\PROJECTS\\CONF\\{GUID}.PRJ";

        public override string GetProjectXmlMetaDataDirectoryAbsolut()
        {
            // The result is AppsDbDirectory\AppMetaDataRelativPath\GUID. The whole path, GUID
            // included, is uppercased and then created on disk if it is absent.
            var projectMetaDataDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, AppDBSettings.AppMetaDataRelativPath, GUID);
            projectMetaDataDirectory = projectMetaDataDirectory.ToUpper();
            CreateDirectoryIfNoExists(projectMetaDataDirectory);
            return projectMetaDataDirectory;
        }

        public override string GetProjectXmlMetaDataFileNameAbsolut()
        {
            // Only the directory part is uppercased; the GUID.xml name is appended afterwards and
            // keeps its case. Unlike the directory helper, nothing is created here.
            var fileNameMetaData = $"{GUID}.xml";
            var projectMetaDataDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, AppDBSettings.AppMetaDataRelativPath);
            projectMetaDataDirectory = projectMetaDataDirectory.ToUpper();
            fileNameMetaData = Path.Combine(projectMetaDataDirectory, fileNameMetaData);
            return fileNameMetaData;
        }

        public override string GetProjectDirectoryAbsolut()
        {
            // Returns the shared H42\PROJECTS root, not a folder for this GUID, and creates it if
            // it is missing.
            var h42Directory = Path.Combine(AppDBSettings.AppsDbDirectory, "H42\\PROJECTS");
            h42Directory = h42Directory.ToUpper();
            CreateDirectoryIfNoExists(h42Directory);
            return h42Directory;
        }

        public override bool DeleteProjectDirectory()
        {
            // The settings are cast with as. Any exception inside the try, including one caused by
            // a null from that cast, is logged and reported as false.
            var h42AppDBSettings = AppDBSettings as IH42AppDBSettings;

            try
            {
                var directory = Path.Combine(h42AppDBSettings.AppsDbDirectory, "H42\\PROJECTS");

                if (Directory.Exists(directory))
                {
                    // Recursively removes the whole H42\PROJECTS tree, so the data of every H42
                    // project goes, not just this one. CreateH42DataRepository runs inside the
                    // same try, so a failure there also yields false.
                    Directory.Delete(directory, true);
                }
                h42AppDBSettings.CreateH42DataRepository();
                return true;
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Graph.Project(1)", e, "");
                return false;
            }
        }

        /// <summary>
        /// Steps run in order: the solution metadata folder, the shared .PRJ file, then this
        /// project's CONF and CSV folders under AppsDbDirectory\H42\PROJECTS\GUID. An exception
        /// skips the remaining steps, is logged and returns false.
        /// </summary>
        public bool CreateProjectDirectory()
        {
            try
            {
                //create H42 Data Directory
                var metaDataDirectory = Path.Combine(AppDBSettings.AppSolutionMetaData, "H42\\PROJECTS");
                if (!Directory.Exists(metaDataDirectory))
                {
                    AppDataContext.CreateDirectory(metaDataDirectory);
                }

                // The .PRJ file goes into the shared H42\PROJECTS\CONF folder, not into GUID\CONF,
                // so it does not depend on the per-project folders created below.
                SaveProjectConfigMetaData();

                //create Confings Directory
                var appConfigDirectory = Path.Combine(AppDBSettings.AppsDbDirectory,
                    "H42\\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(appConfigDirectory))
                {
                    AppDataContext.CreateDirectory(appConfigDirectory);
                }

                //create CSV Directory for H42 SD-Card Data
                var appCharteDirectory = Path.Combine(AppDBSettings.AppsDbDirectory,
                    "H42\\PROJECTS", GUID, "CSV");

                if (!Directory.Exists(appCharteDirectory))
                {
                    AppDataContext.CreateDirectory(appCharteDirectory);
                }

                (AppDBSettings as H42AppDBSettings)?.CreateH42DataRepository();
                return true;
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Graph.Project(1)", e, "");
                return false;
            }
        }

        /// <summary>
        /// Builds the project's JSON record and replaces H42\PROJECTS\CONF\{GUID}.PRJ; any old file
        /// is deleted before WriteAllText.
        /// </summary>
        void SaveProjectConfigMetaData()
        {
            var projectConfigDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, 
                "H42\\PROJECTS", "CONF");

            if (!Directory.Exists(projectConfigDirectory))
            {
                AppDataContext.CreateDirectory(projectConfigDirectory);
            }

            //check if is there a Xml meta File -> take the Uuid 
            UpdateUUIDWithTheExistingOne();

            // Uuid is read after UpdateUUIDWithTheExistingOne has run, so a Uuid from existing XML
            // metadata takes precedence over the in-memory one.
            var jsonProject = new JsonH42Project()
            {
                GUID = GUID,
                displayName = Resources.TextH42ProjectHeader,
                creationDate = DateCreation,
                uuid = Uuid
            };

            var jsonStringProject = JsonConvert.SerializeObject(jsonProject);

            var filename = $"{GUID}.PRJ";
            var fileNameAbsolute = Path.Combine(projectConfigDirectory, filename);
            AppDataContext.DeleteFile(fileNameAbsolute);
            File.WriteAllText(fileNameAbsolute, jsonStringProject);
        }

        /// <summary>
        /// Resolved from DialogIoc on every access; this class caches nothing.
        /// </summary>
        IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }

        /// <summary>
        /// Reads GUID.xml from the metadata path. When the file exists and deserializes to a
        /// non-null ProjectMetaData, its Uuid replaces the current one; a missing file leaves Uuid
        /// untouched.
        /// </summary>
        void UpdateUUIDWithTheExistingOne()
        {
            var fileName = GetProjectXmlMetaDataFileNameAbsolut();
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                var xmlFileContent = File.ReadAllText(fileName);
                var metaData = DraveLio.Interfaces.V1.Utilities.SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(xmlFileContent);
                if (metaData != null) Uuid = metaData.Uuid;
            }
        }


        /// <summary>
        /// Writes one charge to two files in this project's folder: CONF\CHARGEnn.MES holds the
        /// JSON config line, and CSV\CHARGEnn.CSV holds that same line followed by one row per
        /// sensor. nn is ChargeIndex formatted with D2, so index 7 gives CHARGE07 and 123 gives
        /// CHARGE123.
        /// </summary>
        public void SaveH42IncomingChargeMessdaten(H42Messdaten h42Messdaten)
        {
            var projectConfigDirectory = Path.Combine(AppDBSettings.AppsDbDirectory,
                "H42\\PROJECTS", GUID, "CONF");

            if (!Directory.Exists(projectConfigDirectory))
            {
                AppDataContext.CreateDirectory(projectConfigDirectory);
            }

            // This service supplies the device serial number written into both files.
            var serService = DialogIoc.Instance.Resolve<IUsbBlueSeriesSerialDeviceService>();

            // These defaults stay when ListSensorDaten is empty. materialId also keeps its default
            // when the lookup for the first sensor returns null.
            var materialId = -32768;
            var temperature = -32768;


            if (h42Messdaten.ListSensorDaten.Count > 0)
            {
                var lookUpData = H42LookupData.GetLookUpDataTable(h42Messdaten.ListSensorDaten[0].MaterialId);
                // The cast binds before the multiplication, so the fraction is dropped first: 23.7
                // becomes 23 and then 230.
                temperature = (int)h42Messdaten.ListSensorDaten[0].Temperature * 10;
                if (lookUpData != null)
                {
                    materialId = lookUpData.NewMaterialId;
                }
            }

            // A fresh UUID is generated here. If XML metadata for this charge already exists, the
            // UUID stored there replaces it below, so re-saving an existing charge keeps its
            // identity.
            var uuidCharge = GenerateNewUUID();
            var content = new JsonH42ChargeConfig()
            {
                GUID = "CHARGE" + h42Messdaten.ChargeIndex.ToString("D2"),
                devSerNum = serService.SerialPort.DeviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = materialId,
                matIDL1 = 109,
                matIDL2 = 1,
                manCompTempL = temperature,
                valNumL = 3,
                sensorIDL = 3,
                uuid = uuidCharge,
                kindOfCompTempL = 0,
                displayName = Resources.TextResourceCharge + "" + h42Messdaten.ChargeIndex.ToString("D2")
            };

            var fileNameMetaData = SerializerUtils.GetChargeMetaDataFileNameAbsolut(content,this);

            if (File.Exists(fileNameMetaData))
            {
                var xmlFileContent = File.ReadAllText(fileNameMetaData);
                var metaData = DraveLio.Interfaces.V1.Utilities.SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(xmlFileContent);
                if (metaData != null) content.uuid = metaData.UUID;
            }


            var jsonStringCharge = JsonConvert.SerializeObject(content);
            // The CRLF ends the JSON line, so the CSV rows appended later in the second file start
            // on their own lines.
            jsonStringCharge += "\r\n";

            var filename = "CHARGE" + h42Messdaten.ChargeIndex.ToString("D2") + ".MES";
            var fileNameAbsolute = Path.Combine(projectConfigDirectory, filename);
            // Any earlier file for the same charge index is deleted and fully replaced.
            AppDataContext.DeleteFile(fileNameAbsolute);
            File.WriteAllText(fileNameAbsolute, jsonStringCharge);

            //Save Csv-File for Charts
            //---------------------------------------------------
            projectConfigDirectory = Path.Combine(AppDBSettings.AppsDbDirectory, 
                "H42\\PROJECTS", GUID, "CSV");
            if (!Directory.Exists(projectConfigDirectory))
            {
                AppDataContext.CreateDirectory(projectConfigDirectory);
            }

            // Unlike the config values, the CSV temperature is the truncated integer without the
            // factor of ten. The material id falls back to the sensor's own id when there is no
            // lookup entry.
            filename = "CHARGE" + h42Messdaten.ChargeIndex.ToString("D2") + ".CSV";
            fileNameAbsolute = Path.Combine(projectConfigDirectory, filename);
            var dateTimeStr = DateTime.Now;
            var valueLine = "";

            for (var i = 0; i < h42Messdaten.ListSensorDaten.Count; i++)
            {
                var sensor = h42Messdaten.ListSensorDaten[i];
                var lookUpData = H42LookupData.GetLookUpDataTable(sensor.MaterialId);
                var newMatId = lookUpData?.NewMaterialId ?? sensor.MaterialId;
                var tempStr = ((int)sensor.Temperature);
                // Row times are generated, not measured: they start at the current time and each
                // row adds 30 minutes before formatting, so the first row is now+30 min and the
                // third is now+90 min.
                dateTimeStr = dateTimeStr.AddMinutes(30);
                // Columns are date;humidity;temperature;material id;serial number, and each row
                // ends with a trailing semicolon and CRLF. Humidity uses the 0.0 pattern in the
                // current culture, so 45.26 becomes 45.3, or 45,3 where the comma is the decimal
                // separator. A null serial gives an empty field.
                var itemstr = ModelUtilities.ConvertDateTimeToStringDateTime(dateTimeStr) + ";" +
                              $"{sensor.Humidity:0.0}" + ";" +
                              tempStr + ";" +
                              (newMatId) + ";" +
                              serService?.SerialPort?.DeviceSerialNumber + ";\r\n";
                valueLine += itemstr;
            }

            // The CSV file therefore starts with the same JSON config line that was written to the
            // .MES file.
            jsonStringCharge += valueLine;

            AppDataContext.DeleteFile(fileNameAbsolute);
            File.WriteAllText(fileNameAbsolute, jsonStringCharge);
        }

        /// <summary>
        /// Orders by DateCreation while m_datecreation is set, otherwise by GUID. other must not be
        /// null.
        /// </summary>
        public int CompareTo(BrarerixH42Project other)
        {
            if (m_datecreation != null)
                return DateCreation.CompareTo(other.DateCreation);
            return GUID.CompareTo(other.GUID);
        }

        public override object Clone()
        {
            var clone = DeepClone(this);
            return clone;
        }

        /// <summary>
        /// The relative form of the path GetProjectDirectoryAbsolut builds, without the uppercase
        /// step.
        /// </summary>
        public override string GetProjectDirectoryRelativ()
        {
            return "H42\\PROJECTS";
        }


        public override EChargeConfigType GetChargeConfigurationType()
        {

            return EChargeConfigType.H42Project;

        }
    }
}
