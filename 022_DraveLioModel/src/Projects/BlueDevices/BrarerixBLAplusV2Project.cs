/*
 * Defines a device-specific project that creates its folders under the app database directories,
 * stores project and per-charge settings as JSON, and exports charge measurements as
 * semicolon-separated CSV. CreateProjectDirectory builds the folder layout, writes the project's
 * .PRJ file through SaveProjectConfigMetaData and then asks the settings object to create a data
 * repository. SaveChargeMessdaten writes a .MES file holding one JSON charge config line, and a
 * .CSV file holding that same line followed by one row per sensor reading. The first reading of a
 * charge decides how material and temperature values are written for the whole charge. Projects
 * can be ordered by Compare, which follows SortBy, or by CompareTo.
 */
using System;
using System.Collections.Generic;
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
    /// The explicit contract name and namespace fix the serialized type name, so it no longer
    /// depends on the CLR class name. KnownType lets ProjectUserSetting instances appear inside the
    /// serialized object graph.
    /// </summary>
    [DataContract(Name = "BrarerixBLAplusV2Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")] [KnownType(typeof(ProjectUserSetting))]
    public class BrarerixBLAplusV2Project : ABlueSeriesProject, IComparable<BrarerixBLAplusV2Project>, IComparer<BrarerixBLAplusV2Project>, ICloneable
    {
        /// <summary>
        /// Setting m_datecreation here means CompareTo on any instance built by this constructor
        /// orders by creation date, not by GUID. The value given to XAxisLineChartPlotType is
        /// stored, but the getter ignores it.
        /// </summary>
        public BrarerixBLAplusV2Project(IBlueSeriesAppDBSettings settings, string guid, DateTime creationDateTime)
          : base(settings, guid, creationDateTime)
        {
            XAxisLineChartPlotType = EChartXAxisPlotType.CountMinutes;
            m_datecreation = new DateTime?(creationDateTime);
            GUID = guid;
        }

        public override string ConfileFileNameRelativ
        {
            // The separator inside the literal is hard-coded as a backslash, and Path.Combine only
            // adds one between its two parts. For example, GUID "abc" gives
            // "BL-A-plus-V2\PROJECTS\CONF\abc.PRJ", which matches where SaveProjectConfigMetaData
            // writes, relative to AppsDbDirectory.
            get { return Path.Combine("BL-A-plus-V2\\PROJECTS\\CONF", $"{GUID}.PRJ"); }
        }

        public override string DeviceShortName
        {
            get { return "BL Aplus V2"; }
        }

        public override string Name
        {
            get
            {
                // An empty name falls back to TitleHeader and caches it in _name, so later changes
                // to the resource text don't reach an already-read Name. Setting null or "" brings
                // the fallback back on the next read.
                if (String.IsNullOrEmpty(_name))
                {
                    _name = TitleHeader;
                }

                return _name;
            }
            set
            {
                _name = value;
                // The notification is raised on every set, even when the value is unchanged.
                OnNotifyPropertyChanged("Name");
            }
        }

        public override string ProjectColor
        {
            get { return "Brown"; }
        }
        
        public override string ProjectConfDirectoryRelativ
        {
            get { return "BL-A-plus-V2\\PROJECTS\\CONF"; }
        }

        public override EProjectType ProjectType
        {
            get { return EProjectType.BL_BLUE_APLUS_V2; }
        }

        public override string TitleDescription
        {
            // "BL A plus" is put into the resource's format placeholder, so the resource string
            // must have a {0} slot.
            get { return string.Format(Resources.TextBlueDeviceProjectNameDescription, "BL A plus"); }
        }

        public override string TitleHeader
        {
            get { return string.Format(Resources.TextBlueDeviceProjectNameTitle, "BL A plus"); }
        }

        public override EChartXAxisPlotType XAxisLineChartPlotType
        {
            // The getter always returns CountMinutes, so whatever the setter stores in
            // m_XAxisChartPlotType is never read back through this property.
            get { return EChartXAxisPlotType.CountMinutes; }
            set { base.SetProperty(ref m_XAxisChartPlotType, value, "XAxisLineChartPlotType"); }
        }

        /// <summary>
        /// A new list is built on every access. Readings whose MaterialId is 91, 92 or 93 switch
        /// SaveChargeMessdaten to its alternative material and temperature path.
        /// </summary>
        private List<int> m_ListAplusMaterialIds
        {
            get { return new List<int>() { 91, 92, 93 }; }
        }

        public override object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// Only SortBy is read from this instance, and both projects come from the arguments.
        /// Unknown sort fields fall back to creation date. Name ordering goes through the Name
        /// getter, so a project with an empty name sorts by its TitleHeader. A null project01
        /// throws.
        /// </summary>
        public int Compare(BrarerixBLAplusV2Project project01, BrarerixBLAplusV2Project project02)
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

        public int CompareTo(BrarerixBLAplusV2Project other)
        {
            // If this instance has a creation date, both projects are ordered by DateCreation;
            // only otherwise is GUID used. other must not be null.
            if (m_datecreation.HasValue)
            {
                return DateCreation.CompareTo(other.DateCreation);
            }
            return GUID.CompareTo(other.GUID);
        }

        /// <summary>
        /// Steps run in a fixed order: the metadata folder under AppSolutionMetaData, then the .PRJ
        /// file, then the per-project CONF and CSV folders, then the repository. Any exception is
        /// logged and turned into false. Folders and files made before the failure stay in place.
        /// </summary>
        public override bool CreateProjectDirectory()
        {
            try
            {
                string directory = Path.Combine(AppDBSettings.AppSolutionMetaData, "BL-A-plus-V2\\PROJECTS");
                if (!Directory.Exists(directory))
                {
                    AppDataContext.CreateDirectory(directory);
                }

                // The .PRJ file is written under AppsDbDirectory in a shared CONF folder, not in
                // the AppSolutionMetaData folder created just above.
                SaveProjectConfigMetaData();

                directory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS", GUID, "CONF");
                if (!Directory.Exists(directory))
                {
                    AppDataContext.CreateDirectory(directory);
                }

                directory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS", GUID, "CSV");
                if (!Directory.Exists(directory))
                {
                    AppDataContext.CreateDirectory(directory);
                }


                // The repository is created only when the settings are this concrete type. Other
                // implementations skip this step and still return true.
                if (this.AppDBSettings is BlIblAplusV2Settings bLAplusV2Settings)
                {
                    bLAplusV2Settings.CreateDataRepository();
                }

                return true;
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", exc, "");
                return false;
            }
        }

        /// <summary>
        /// The whole BL-A-plus-V2\PROJECTS tree is removed, which covers every project of this
        /// device type, not only this GUID. If the settings don't implement
        /// IBLAplusV2AppDBSettings, the null first argument makes Path.Combine throw, and the catch
        /// logs it and returns false.
        /// </summary>
        public override bool DeleteProjectDirectory()
        {
            IBLAplusV2AppDBSettings bLAplusV2AppDBSettings = AppDBSettings as IBLAplusV2AppDBSettings;
            try
            {
                string directory = Path.Combine(bLAplusV2AppDBSettings?.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS");
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, recursive: true);
                }

                if (bLAplusV2AppDBSettings != null)
                {
                    // After deletion the repository is rebuilt, so later reads find it again.
                    bLAplusV2AppDBSettings.CreateDataRepository();
                }

                return true;
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("Graph.Project(1)", exc, "");
                return false;
            }
        }

        /// <summary>
        /// Lazily yields 22 fixed mappings, with new objects on each enumeration. Device ids 1 to 7
        /// map to 5000 to 5006 in order; the remaining pairs don't follow that step.
        /// </summary>
        public override IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 1,
                MaterialCH17 = 5000
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 2,
                MaterialCH17 = 5001
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 3,
                MaterialCH17 = 5002
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 4,
                MaterialCH17 = 5003
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 5,
                MaterialCH17 = 5004
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 6,
                MaterialCH17 = 5005
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 7,
                MaterialCH17 = 5006
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 212,
                MaterialCH17 = 6582
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 207,
                MaterialCH17 = 6566
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 373,
                MaterialCH17 = 7134
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 158,
                MaterialCH17 = 6353
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 541,
                MaterialCH17 = 5014
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 542,
                MaterialCH17 = 5015
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 543,
                MaterialCH17 = 7138
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 544,
                MaterialCH17 = 7139
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 545,
                MaterialCH17 = 7140
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 546,
                MaterialCH17 = 7141
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 547,
                MaterialCH17 = 7142
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 548,
                MaterialCH17 = 7143
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 549,
                MaterialCH17 = 7135
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 550,
                MaterialCH17 = 7136
            };
            yield return new MaterialIdMapping()
            {
                DeviceTyp = EBrarerixDeviceType.BRARERIX_BLUE_SERIE_APLUS_V2,
                MaterialDeviceId = 551,
                MaterialCH17 = 7137
            };
        }

        public override string GetProjectDirectoryAbsolut()
        {
            var directory = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS");
            // The whole path is upper-cased, AppsDbDirectory included. Comparing it as a string
            // with paths built elsewhere in this class needs a case-insensitive comparison.
            directory = directory.ToUpper();
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public override string GetProjectDirectoryRelativ()
        {
            return "BL-A-plus-V2\\PROJECTS";
        }

        public override void SaveChargeMessdaten(BlMessdaten seriesMessdata, string deviceSerialNumber)
        {
            string text = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS", GUID, "CONF");
            if (!Directory.Exists(text))
            {
                AppDataContext.CreateDirectory(text);
            }

            // These keep -32768 unless changed below. compTemp keeps it when there are no
            // readings, when the first reading isn't a BlSensorData, or when the first reading
            // takes the 91–93 path.
            int matId110 = -32768;
            int compTemp = -32768;
            bool isAplusV2MaterialId = false;
            int matId17 = -32768;
            // Only the first reading decides the material path and the JSON material and
            // temperature fields for the whole charge.
            if (seriesMessdata.ListSensorDaten.Count > 0)
            {
                MaterialIdMapping lookUpDataTable = GetLookUpDataTable(seriesMessdata.ListSensorDaten[0]);
                if (seriesMessdata.ListSensorDaten[0] is BlSensorData blSensorData)
                {
                    // If the first MaterialId is 91, 92 or 93, matIDL1 later becomes 2503 and the
                    // manual temperature 0. Otherwise the temperature is cast to int, which
                    // truncates toward zero: 21.7 gives 21 and -3.9 gives -3.
                    if (m_ListAplusMaterialIds.Contains(blSensorData.MaterialId))
                    {
                        matId110 = 2503;
                        isAplusV2MaterialId = true;
                    }
                    else
                    {
                        compTemp = (int)blSensorData.Temperature;
                    }
                }

                // With no mapping for the first reading, matIDL0 stays -32768.
                if (lookUpDataTable != null)
                {
                    matId17 = lookUpDataTable.MaterialCH17;
                }
            }

            var uuid = GenerateNewUUID();
            // ChargeIndex is padded to at least two digits: 3 gives "CHARGE03", and 123 gives
            // "CHARGE123". The .MES and .CSV file names below use the same pattern.
            JsonBlueSeriesChargeConfig jsonChargeConfig = new JsonBlueSeriesChargeConfig()
            {
                GUID = $"CHARGE{seriesMessdata.ChargeIndex:D2}",
                devSerNum = deviceSerialNumber,
                creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now),
                matIDL0 = matId17,
                matIDL1 = 109,
                matIDL2 = 1,
                manCompTempL = compTemp,
                valNumL = 3,
                sensorIDL = 3,
                uuid = uuid,
                kindOfCompTempL = 0
            };
            jsonChargeConfig.displayName = $"{Resources.TextResourceCharge}{seriesMessdata.ChargeIndex:D2}";
            JsonBlueSeriesChargeConfig jsonChargeConfig1 = jsonChargeConfig;

            // These values override the defaults set in the initializer, but only on the path
            // chosen by the first reading.
            if (isAplusV2MaterialId)
            {
                jsonChargeConfig1.matIDL1 = matId110;
                jsonChargeConfig1.manCompTempL = 0;
            }

            // If XML metadata already exists for this charge, its UUID replaces the newly
            // generated one, so a rewritten charge keeps its identity. A missing file or a null
            // deserialization result keeps the new UUID.
            string fileNameAbsolut = SerializerUtils.GetChargeMetaDataFileNameAbsolut(jsonChargeConfig1, this);
            if (File.Exists(fileNameAbsolut))
            {
                var xmlFileContentAsText = File.ReadAllText(fileNameAbsolut);
                var chargeMetaData = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(xmlFileContentAsText);
                if (chargeMetaData != null)
                {
                    jsonChargeConfig1.uuid = chargeMetaData.UUID;
                }
            }

            // The JSON line ends in CRLF because the same text also starts the CSV file below.
            string text2 = JsonConvert.SerializeObject(jsonChargeConfig1) + "\r\n";
            string text3 = $"CHARGE{seriesMessdata.ChargeIndex:D2}.MES";
            string text4 = Path.Combine(text, text3);
            AppDataContext.DeleteFile(text4);
            File.WriteAllText(text4, text2);

            text = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS", GUID, "CSV");
            if (!Directory.Exists(text))
            {
                AppDataContext.CreateDirectory(text);
            }

            text3 = $"CHARGE{seriesMessdata.ChargeIndex:D2}.CSV";
            text4 = Path.Combine(text, text3);
            // Row times are not taken from the readings. The first row is stamped now plus 30
            // minutes, the second now plus 60, and so on.
            var currentTime = DateTime.Now;

            string text5 = "";
            for (int i = 0; i < seriesMessdata.ListSensorDaten.Count; i++)
            {
                // Every reading is expected to be a BlSensorData. Otherwise blSensorData2 is null
                // when its properties are read below.
                BlSensorData blSensorData2 = seriesMessdata.ListSensorDaten[i] as BlSensorData;

                // This is the mapped MaterialCH17 when GetLookUpDataTable finds a mapping, and
                // otherwise the reading's own MaterialId.
                int lookUpId = GetLookUpDataTable(blSensorData2)?.MaterialCH17 ?? blSensorData2.MaterialId;
                currentTime = currentTime.AddMinutes(30);

                string text6 = "";
                // A row reads time;humidity;temperature;material;serial;. On the 91–93 path the
                // temperature keeps one decimal, so 21.66 gives "21.7" in the current culture's
                // format. On the other path it is truncated, so 21.66 gives 21.
                if (isAplusV2MaterialId)
                {
                    text6 =
                        $"{ModelUtilities.ConvertDateTimeToStringDateTime(currentTime)};{blSensorData2.Humidity:0.0};{blSensorData2.Temperature:0.0};{lookUpId};{deviceSerialNumber};\r\n";
                }
                else
                {
                    int compTemp2 = 0;
                    if (blSensorData2 is BlSensorData blSensorData3)
                    {
                        compTemp2 = (int)blSensorData3.Temperature;
                    }

                    text6 =
                        $"{ModelUtilities.ConvertDateTimeToStringDateTime(currentTime)};{blSensorData2.Humidity:0.0};{compTemp2};{lookUpId};{deviceSerialNumber};\r\n";
                }

                text5 += text6;
            }

            // The CSV is the JSON config line followed by the rows. With no readings it holds only
            // the JSON line.
            text2 += text5;
            AppDataContext.DeleteFile(text4);
            File.WriteAllText(text4, text2);
        }

        /// <summary>
        /// Writes {GUID}.PRJ into the CONF folder shared by all projects of this device type. This
        /// is the path ConfileFileNameRelativ points to, relative to AppsDbDirectory.
        /// </summary>
        private void SaveProjectConfigMetaData()
        {
            string directoryName = Path.Combine(AppDBSettings.AppsDbDirectory, "BL-A-plus-V2\\PROJECTS", "CONF");
            if (!Directory.Exists(directoryName))
            {
                AppDataContext.CreateDirectory(directoryName);
            }

            // This must run before Uuid is read below, so a project that already has XML metadata
            // keeps its stored UUID.
            UpdateUUIDWithTheExistingOne();

            JsonBlueSeriesProject jsonBlueSeriesProject = new JsonBlueSeriesProject();
            jsonBlueSeriesProject.GUID = this.GUID;
            jsonBlueSeriesProject.displayName = TitleHeader;
            jsonBlueSeriesProject.creationDate = DateCreation;
            jsonBlueSeriesProject.uuid = Uuid;

            string cfgText = JsonConvert.SerializeObject(jsonBlueSeriesProject);
            string cfgFileName = $"{GUID}.PRJ";
            string cfgFileNameFull = Path.Combine(directoryName, cfgFileName);
            AppDataContext.DeleteFile(cfgFileNameFull);
            File.WriteAllText(cfgFileNameFull, cfgText);
        }

        /// <summary>
        /// Uuid stays unchanged when the path is empty, the file is missing, or deserialization
        /// returns null.
        /// </summary>
        private void UpdateUUIDWithTheExistingOne()
        {
            var fileNameAbsolut = GetProjectXmlMetaDataFileNameAbsolut();
            if (!String.IsNullOrEmpty(fileNameAbsolut) && File.Exists(fileNameAbsolut))
            {
                var xmlFileContentAsText = File.ReadAllText(fileNameAbsolut);
                var projectMetaData = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(xmlFileContentAsText);
                if (projectMetaData != null)
                {
                    Uuid = projectMetaData.Uuid;
                }
            }
        }
    }
}
