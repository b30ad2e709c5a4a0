/*
 * Persists and restores project and charge data as files on disk: JSON configuration files (.PRJ
 * for projects, .MES or .CON for charges) and XML metadata files for projects and charges. Save
 * methods map model objects to JSON or XML, create missing directories and overwrite the target
 * file. Delete methods rebuild the same paths from GUIDs and settings and remove the files. Load
 * methods scan configuration folders, fill in missing uuids or creation dates in place, build
 * project objects and merge XML metadata back into existing charges. Loading and default selection
 * check whether the caller is on a background thread and, if so, route the work through
 * AppDataContext.BeginInvoke, while most errors are logged to BrarerixLogger rather than thrown.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Runtime;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;

using DraveLio.Model.JSONTODEVICE;
using DraveLio.Model.Projects;
using DraveLio.Model.Projects.BlueDevices;

using DraveLio.Model.Utilities;
using IBrarerixProject = DraveLio.Interfaces.V1.Model.IBrarerixProject;
using DraveLio.Model;
using DraveLio.Model.Repository;

namespace DraveLio.Messdaten.Repository.Services
{
    /// <summary>
    /// Keeps no per-instance data; every path is derived from the passed settings, the project and
    /// charge GUIDs, or AppDataContext, so instances are interchangeable.
    /// </summary>
    public class BrarerixProjectMetaRepository : IProjectMetaRepository
    {
        /// <summary>
        /// A single Random is shared by all instances so that uuids generated in quick succession
        /// come from one sequence instead of from several generators seeded alike.
        /// </summary>
        private static readonly Random s_random = new Random();
        /// <summary>
        /// System.Random is not thread-safe, so every call to s_random goes through this lock in
        /// NextRandomUuid.
        /// </summary>
        private static readonly object s_randomLock = new object();

        /// <summary>
        /// Reads the view model from AppDataContext on every access instead of caching it, so it
        /// always reflects the current application context.
        /// </summary>
        private IDraveLioProViewModel MainViewModel
        {
            get => AppDataContext.MainViewModel;
        }

        /// <summary>
        /// Removes a charge completely: first its JSON config file through the project-type
        /// dispatch, then its XML metadata file, and finally the charge's own config and CSV files
        /// through the charge object.
        /// </summary>
        public void DeleteAllChargeContentsConfigCsvAndMetaData(ABrarerixProject item, ABrarerixCharge aBrarerixCharge, IAppDBSettings settings)
        {
            DeleteChargeConfig(item, aBrarerixCharge, settings);
            DeleteChargeMetaData(item, aBrarerixCharge, settings);
            aBrarerixCharge.DeleteChargeConfigAndCsvFiles(item);
        }

        /// <summary>
        /// Removes only XML metadata, never JSON config files, for every project and charge of the
        /// application. DeleteProjectMetaData already deletes each charge's metadata, so the inner
        /// loop finds those files gone and its File.Exists check makes the second pass a no-op.
        /// </summary>
        public void DeleteAllProjectsAndChargeXmlMetaData(ABrarerixApplication app)
        {
            var appSettings = app.BrarerixAppConfigData.AppSolutionMetaData;
            foreach (ABrarerixProject item in app.BrarerixProjects)
            {
                DeleteProjectMetaData(item, app.BrarerixAppConfigData);
                foreach (ABrarerixCharge ch in item.Charges)
                {
                    DeleteChargeMetaData(item, ch, app.BrarerixAppConfigData);
                }
            }
        }

        /// <summary>
        /// Chooses the delete routine by the runtime project type, checked in this order. SD card,
        /// EEPROM and ABlueSeriesProject charges are located through the charge's own config path;
        /// log and graph charges use a fixed .CON path. Returns false for null arguments or for any
        /// other project type, so a caller can tell that nothing was attempted.
        /// </summary>
        public bool DeleteChargeConfig(ABrarerixProject projectItem, ABrarerixCharge selectedCharge, IAppDBSettings settings)
        {
            if (projectItem == null || selectedCharge == null) return false;
            if ((projectItem is BrarerixSDCardProject) || (projectItem is BrarerixEEPromProject))
            {
                OnExecuteDeleteSDCardOrEEPromChargeProject(projectItem, selectedCharge, settings);
                return true;
            }

            if (projectItem is BrarerixLogProject)
            {
                OnExecuteDeleteLogProjectCharge(projectItem, selectedCharge, settings);
                return true;
            }

            if (projectItem is BrarerixGraphProject)
            {
                OnExecuteDeleteGraphProjectCharge(projectItem, selectedCharge, settings);
                return true;
            }
            if (projectItem is ABlueSeriesProject)
            {
                OnExecuteDeleteSDCardOrEEPromChargeProject(projectItem, selectedCharge, settings);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false only for a null charge. A missing metadata file still counts as success,
        /// so deleting twice is harmless. The settings argument is not used for the path, which
        /// comes from the charge and project.
        /// </summary>
        public bool DeleteChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge, IAppDBSettings settings)
        {
            if (selectedCharge == null) return false;
            var appSettings = AppDataContext.BrarerixApp.BrarerixAppConfigData;
            string fileNameChargeXmlMetaDataFile = selectedCharge.GetChargeMetaDataFileNameAbsolut(currentProject);
            if (File.Exists(fileNameChargeXmlMetaDataFile))
            {
                File.Delete(fileNameChargeXmlMetaDataFile);
            }

            return true;
        }

        /// <summary>
        /// Deletes the project's config file and its XML metadata (including the metadata of every
        /// charge) before removing the project directory itself. Always returns true, because the
        /// individual results are not checked.
        /// </summary>
        public bool DeleteProjectConfigAndMetaData(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            DeleteProjectConfig(projectItem, settings);
            DeleteProjectMetaData(projectItem, settings);
            projectItem.DeleteProjectDirectory();
            return true;
        }

        /// <summary>
        /// Deletion happens in three steps. Every *.xml file in the project's metadata directory is
        /// removed inside a try, so a failure there is logged and the later steps still run. The
        /// project metadata file is then deleted outside that try, so an exception there reaches
        /// the caller. Last, each charge's metadata file is deleted.
        /// </summary>
        public bool DeleteProjectMetaData(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            if (projectItem == null)
                return false;
            try
            {
                string directoryPathXml = projectItem.GetProjectXmlMetaDataDirectoryAbsolut();
                if (Directory.Exists(directoryPathXml))
                {
                    string[] files = Directory.GetFiles(directoryPathXml, "*.xml");
                    foreach (string f in files)
                    {
                        // Guards against a file that disappeared between GetFiles listing it and
                        // this delete.
                        if (File.Exists(f))
                        {
                            File.Delete(f);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("eepromxml_file(3345QA)", ex);
            }

            string projectXmlMetaDataFileName = projectItem.GetProjectXmlMetaDataFileNameAbsolut();
            if (File.Exists(projectXmlMetaDataFileName))
            {
                File.Delete(projectXmlMetaDataFileName);
            }

            foreach (ABrarerixCharge charge in projectItem.Charges)
            {
                DeleteChargeMetaData(projectItem, charge, settings);
            }

            return true;
        }

        /// <summary>
        /// Runs the two-step load, project metadata first and then charge metadata, and marks the
        /// application as loaded only if both steps complete. Called from a background thread, the
        /// work is passed to AppDataContext.BeginInvoke and awaited; otherwise it runs directly on
        /// the calling thread. In both cases exceptions are logged, and
        /// IsProjectFolderAlreadyLoaded then stays unchanged.
        /// </summary>
        public async Task LoadAllProjectXmlMetaDataAsync(ABrarerixApplication app)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                 await AppDataContext.BeginInvoke(new Action(() =>
                {
                    var brarerixApp = app;
                    try
                    {
                        this.DeserializeSolutionProjectsMetaData(brarerixApp);
                        this.UpdateAllProjectChargeMetaData(brarerixApp);
                        brarerixApp.IsProjectFolderAlreadyLoaded = true;
                    }
                    catch (Exception e)
                    {
                        BrarerixLogger.LogBook.LogEntry("DeserializeAllSolutionMetaData(3004WEX)", e);
                    }
                }));
                return;
            }

            {
                // Same sequence as in the delegate above, executed synchronously because the
                // caller is not on a background thread.
                var brarerixApp = app;
                try
                {
                    this.DeserializeSolutionProjectsMetaData(brarerixApp);
                    this.UpdateAllProjectChargeMetaData(brarerixApp);
                    brarerixApp.IsProjectFolderAlreadyLoaded = true;
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("DeserializeAllSolutionMetaData(3004WEX)", e);
                }
            }
        }

        /// <summary>
        /// Reads one charge's XML metadata file, if present, and merges its images into the charge.
        /// Exceptions are logged and swallowed, so a caller looping over many charges moves on to
        /// the next one after a bad file.
        /// </summary>
        public void LoadChargeXmlMetadata(ABrarerixProject project, ABrarerixCharge charge)
        {
            try
            {
                if (project != null && charge != null)
                {
                    var chargeXmlConfigFileName = charge?.GetChargeMetaDataFileNameAbsolut(project);
                    if (File.Exists(chargeXmlConfigFileName))
                    {
                        string contentChargeXml = System.IO.File.ReadAllText(chargeXmlConfigFileName);
                        UpdateChargeImages(project, charge, contentChargeXml);
                    }
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("DeserializeChargeImages(REP0994TS)", e);
                //probably the xml is invalid, then just continue with next charge
            }

        }

        /// <summary>
        /// Loads the project's XML metadata file into a ProjectMetaData object and applies it with
        /// SetProjectMeta. A missing or empty file leaves the project unchanged. A read or
        /// deserialization error is logged and the project keeps its current values.
        /// </summary>
        public void LoadProjectXmlMetaData(ABrarerixProject project, IAppDBSettings settings)
        {
            if (project == null)
                return;
            try
            {
                string xmlMetaDataFileName = project.GetProjectXmlMetaDataFileNameAbsolut();
                if (File.Exists(xmlMetaDataFileName))
                {
                    string xmlProjectMetaData = System.IO.File.ReadAllText(xmlMetaDataFileName);
                    if (String.IsNullOrEmpty(xmlProjectMetaData)) return;

                    var projectMetaData = SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(xmlProjectMetaData);
                    project?.SetProjectMeta(projectMetaData);
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("Repository(403)", e);
                return;
            }

        }

        /// <summary>
        /// Saves every non-null project and its charges. Each project save and each charge save has
        /// its own try, so one failing item is logged and the loop continues. A charge's JSON
        /// config is rewritten only while its MessModus is EMeasMode.NEW. Its XML metadata is
        /// written for every non-null charge.
        /// </summary>
        public void SaveAllProjectConfigAndXmlMetaData(ABrarerixApplication brarerixApp)
        {
            if (brarerixApp == null) return;
            try
            {
                foreach (var project in brarerixApp.BrarerixProjects)
                {
                    if (project != null)
                    {
                        try
                        {
                            this.SaveProjectConfigData(project, brarerixApp.BrarerixAppConfigData);
                            this.SaveProjectXmlMetaData(project, brarerixApp.BrarerixAppConfigData);
                        }
                        catch (Exception ex)
                        {
                            BrarerixLogger.LogBook.LogEntry("Repository(000001)", ex);
                        }

                        foreach (ABrarerixCharge ch in project.Charges)
                        {
                            if (ch != null)
                            {
                                try
                                {
                                    if (ch.MessModus == EMeasMode.NEW)
                                    {
                                        SaveChargeConfigData(project, ch, brarerixApp.BrarerixAppConfigData);
                                    }

                                    SaveChargeMetaData(project, ch, brarerixApp.BrarerixAppConfigData);
                                }
                                catch (Exception ex)
                                {
                                    BrarerixLogger.LogBook.LogEntry("Repository(000002)", ex);
                                }
                            }
                        }
                    }


                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("SaveAllProjectConfig(WERAT)", e);
            }
        }

        /// <summary>
        /// Maps the charge to its JSON config, fills in missing fields, writes it to disk and
        /// returns the written object. It returns null for null arguments or when any step throws,
        /// and the exception is logged.
        /// </summary>
        public AJsonChargeConfig SaveChargeConfigData(ABrarerixProject projectItem, ABrarerixCharge charge, IAppDBSettings settings)
        {
            try
            {
                if (projectItem == null || charge == null)
                    return null;
                //Map
                AJsonChargeConfig chargeConfigJsonData =
                    BrarerixProjectToJSONHelper.GetChargeJsonConfigurationData(projectItem, charge);

                // devSerNum is always written as an empty string, whatever the mapping produced.
                chargeConfigJsonData.devSerNum = ""; //Property is deprecated

                // A uuid counts as missing when it is null, empty, contains "null" in any casing,
                // or is exactly "0"; in all these cases a new random number string replaces it.
                if (IsNullOrEmptyOrContainsNull(chargeConfigJsonData?.uuid) || chargeConfigJsonData.uuid.Equals("0"))
                    chargeConfigJsonData.uuid = NextRandomUuid();

                //Falls atatsächlich Sensor-Id vorgefunden wurde
                //Wir übernehmen diese in das Json-Sensor-Id-Feld
                PlausibilitätsCheckUpdateSensorIds(chargeConfigJsonData);

                if (IsNullOrEmptyOrContainsNull(chargeConfigJsonData.creationDate))
                    chargeConfigJsonData.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);

                var settingsL = settings;

                //dot the mapping
                string directoryConf = settingsL.MeasurementsProjectDirectory;
                // Default path, also used by SD card projects and by any type not matched below.
                // Example: project GUID "ab12" and charge GUID "cd34" give
                // <MeasurementsProjectDirectory>\AB12\CONF\CD34.MES.
                string guidSub1 = projectItem.GUID.ToUpper();
                string guidSub2 = charge.GUID + ".MES";
                guidSub2 = guidSub2.ToUpper();
                string filename = Path.Combine(directoryConf, guidSub1, "CONF", guidSub2);

                if (projectItem is BrarerixSDCardProject)
                {
                    directoryConf = settingsL.MeasurementsProjectDirectory;
                    guidSub1 = projectItem.GUID.ToUpper();
                    guidSub2 = charge.GUID + ".MES";
                    guidSub2 = guidSub2.ToUpper();
                    filename = Path.Combine(directoryConf, guidSub1, "CONF", guidSub2);
                }
                else if (projectItem is DraveLio.Model.Projects.BrarerixEEPromProject)
                {
                    // EEPROM charges keep the per-project layout under
                    // AppDataRootDirectory\EEPROM, for example EEPROM\AB12\CONF\CD34.MES.
                    directoryConf = Path.Combine(settingsL.AppDataRootDirectory, "EEPROM");
                    guidSub1 = projectItem.GUID.ToUpper();
                    guidSub2 = charge.GUID + ".MES";
                    guidSub2 = guidSub2.ToUpper();
                    filename = Path.Combine(directoryConf, guidSub1, "CONF", guidSub2);
                }
                else if (projectItem is DraveLio.Model.Projects.BrarerixLogProject)
                {
                    // Log and graph charges have no project GUID level: the file is
                    // <AppDataRootDirectory>\LOG\CONF\CD34.CON, or the GRAPH equivalent below.
                    directoryConf = Path.Combine(settingsL.AppDataRootDirectory, "LOG");
                    guidSub2 = charge.GUID + ".CON";
                    guidSub2 = guidSub2.ToUpper();
                    filename = Path.Combine(directoryConf, "CONF", guidSub2);
                }
                else if (projectItem is DraveLio.Model.Projects.BrarerixGraphProject)
                {
                    directoryConf = Path.Combine(settingsL.AppDataRootDirectory, "GRAPH");
                    guidSub2 = charge.GUID + ".CON";
                    guidSub2 = guidSub2.ToUpper();
                    filename = Path.Combine(directoryConf, "CONF", guidSub2);
                }


                //make sure that directory already exists
                if (!Directory.Exists(directoryConf))
                    AppDataContext.CreateDirectory(directoryConf);
                // The checks above only ensure the base folder exists. The file's own parent
                // folder (for example the CONF subfolder) is created here, so File.WriteAllText
                // does not fail on a missing directory.
                string directory = Path.GetDirectoryName(filename);
                if (!Directory.Exists(directory))
                    AppDataContext.CreateDirectory(directory);



                //Serialise to JSON-Document to be written to Disk
                string configS = SerializerUtils.JsonSerializer(chargeConfigJsonData);

                //Write to disk in configuration directory
                if (File.Exists(filename))
                    File.Delete(filename);
                // The returned object includes the uuid, sensor IDs and creation date filled in
                // above, so callers see exactly what was written.
                File.WriteAllText(filename, configS);

                return chargeConfigJsonData;
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("Repository(105)", e);
            }

            return null;
        }

        /// <summary>
        /// Writes the JSON config first and then the XML metadata. Always returns true, because
        /// neither result is checked.
        /// </summary>
        public bool SaveChargeConfigDataAndMetaData(ABrarerixProject brarerixSDCardProject, ABrarerixCharge charge, IAppDBSettings appSettings)
        {
            SaveChargeConfigData(brarerixSDCardProject, charge, appSettings);
            SaveChargeMetaData(brarerixSDCardProject, charge, appSettings);

            return true;
        }

        /// <summary>
        /// Serializes the whole charge object as XML to its metadata path, deleting any existing
        /// file first. Returns false for a null charge or when serialization or writing throws. The
        /// target directory is not created here, so it must already exist.
        /// </summary>
        public bool SaveChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge, IAppDBSettings appSettings)
        {
            if (selectedCharge == null) return false;

            try
            {
                var settings = AppDataContext.BrarerixApp.BrarerixAppConfigData;
                string fileNameChargeXmlMetaDataFile = selectedCharge.GetChargeMetaDataFileNameAbsolut(currentProject);

                string serializedDataXmlFormat = SerializerUtils.SerializeXmlObject(selectedCharge);

                if (File.Exists(fileNameChargeXmlMetaDataFile))
                {
                    File.Delete(fileNameChargeXmlMetaDataFile);
                }

                System.IO.File.WriteAllText(fileNameChargeXmlMetaDataFile, serializedDataXmlFormat);
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("Repository(202)", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates only the "displayName" entry of an existing charge config file and leaves every
        /// other key as it was read. Nothing happens when the file does not exist.
        /// JavaScriptSerializer.Deserialize&lt;Object&gt; returns a dictionary for a JSON object,
        /// which is why string indexing works on the dynamic result. Any other JSON shape throws,
        /// and the exception is logged.
        /// </summary>
        public void SaveProjectChargeConfigData(IBrarerixProject project, ABrarerixCharge charge, IAppDBSettings settings)
        {
            //structure attributes belongs to the old quality
            //Properties of Displayname was missed, needs to be stored
            //these attributes belongs to ABrarerixCharge
            string chargeConfigFileName = charge.GetChargeConfigFileNameAbsolut(project);

            if (!File.Exists(chargeConfigFileName))
                return;

            try
            {
                string configStringJson = System.IO.File.ReadAllText(chargeConfigFileName);
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic obj = serializer.Deserialize<Object>(configStringJson);
                obj["displayName"] = charge.Name;
                string configString = serializer.Serialize(obj);
                // The file is rewritten only if it still exists at this point; otherwise the
                // updated JSON is discarded.
                if (File.Exists(chargeConfigFileName))
                {
                    File.Delete(chargeConfigFileName);
                    File.WriteAllText(chargeConfigFileName, configString);
                }
                    
                
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("SaveProjectChargeConfigData(0444202)", ex);
            }
        }

        /// <summary>
        /// Writes the JSON project config (SD card and EEPROM projects only) and then the XML
        /// project metadata.
        /// </summary>
        public void SaveProjectConfigAndMetaData(ABrarerixProject projectNew, IAppDBSettings settings)
        {
            SaveProjectConfigData(projectNew, settings);
            SaveProjectXmlMetaData(projectNew, settings);
        }

        /// <summary>
        /// Only SD card and EEPROM projects get a .PRJ JSON file; every other type returns true
        /// without writing anything. Returns false only for a null project or when writing throws,
        /// and the exception is logged.
        /// </summary>
        public bool SaveProjectConfigData(ABrarerixProject projectItem, IAppDBSettings appSettings)
        {
            if (projectItem == null)
                return false;

            if ((projectItem is BrarerixSDCardProject) || (projectItem is BrarerixEEPromProject))
            {
                try
                {

                    //Make certain thate projectConfdirectory exists
                    string fullPathProjectConfigJsonFile =
                        Path.Combine(appSettings.AppDataRootDirectory, projectItem.ConfileFileNameRelativ);
                    string directory = Path.GetDirectoryName(fullPathProjectConfigJsonFile);
                    if (!Directory.Exists(directory))
                        AppDataContext.CreateDirectory(directory);
                    if (!Directory.Exists(appSettings.MeasurementsProjectDirectory))
                        AppDataContext.CreateDirectory(appSettings.MeasurementsProjectDirectory);
                    if (!Directory.Exists(appSettings.MeasurementsProjectConfDirectory))
                        AppDataContext.CreateDirectory(appSettings.MeasurementsProjectConfDirectory);

                    // JSONSDCardProject is the default shape. EEPROM projects replace it with
                    // JSONEEPROMProject, which additionally carries an index derived from the
                    // project GUID.
                    AJSONProject jsonChargeConfig = new JSONSDCardProject();
                    if (projectItem is BrarerixEEPromProject)
                    {
                        jsonChargeConfig = new JSONEEPROMProject();
                        ((JSONEEPROMProject)jsonChargeConfig).index = projectItem.GetProjectIndexBaseOnGuid();
                    }

                    jsonChargeConfig.GUID = projectItem.GUID;
                    jsonChargeConfig.displayName = projectItem.Name;
                    jsonChargeConfig.isLastSelected = projectItem.IsCurent ? 1 : 0;
                    jsonChargeConfig.isCreatedByDraveLio = projectItem.IsCreatedByDraveLio ? 1 : 0;
                    // A uuid generated here goes only into the file; projectItem.Uuid is not
                    // assigned in this method.
                    jsonChargeConfig.uuid = String.IsNullOrEmpty(projectItem.Uuid)
                        ? NextRandomUuid()
                        : projectItem.Uuid;
                    // A missing creation date becomes the current time and is stored back on the
                    // project, so later saves reuse the same date instead of taking a new one each
                    // time.
                    DateTime? creationDate = !projectItem.DateProjectCreation.HasValue
                        ? DateTime.Now
                        : projectItem.DateProjectCreation;
                    projectItem.DateProjectCreation = creationDate;

                    jsonChargeConfig.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(creationDate);

                    // Example: GUID "ab12" gives AB12.PRJ in MeasurementsProjectConfDirectory, or
                    // in AppDataRootDirectory\EEPROM\CONF for EEPROM projects.
                    string guiSub1 = projectItem.GUID + ".PRJ";
                    guiSub1 = guiSub1.ToUpper();

                    string configurationDirectory = appSettings.MeasurementsProjectConfDirectory;

                    if (projectItem is BrarerixEEPromProject)
                        configurationDirectory = Path.Combine(appSettings.AppDataRootDirectory, "EEPROM", "CONF");


                    string filename = Path.Combine(configurationDirectory, guiSub1);
                    
                    
                    string jsonConfigurationString = SerializerUtils.JsonSerializer(jsonChargeConfig);
                    File.WriteAllText(filename, jsonConfigurationString);

                    return true;
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("Repository(50333)", e);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the XML metadata of every project and refreshes each charge's JSON config
        /// according to the project type. Always returns true; failures are only logged, per
        /// project and per charge.
        /// </summary>
        public bool SaveProjectsXmlMetaData(ABrarerixApplication brarerixApp)
        {
            // A null brarerixApp or a null project throws here, because there is no null check
            // unlike in SaveAllProjectConfigAndXmlMetaData.
            foreach (var project in brarerixApp.BrarerixProjects)
            {
                try
                {
                    this.SaveProjectXmlMetaData(project, brarerixApp.BrarerixAppConfigData);
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("Repository(000001)", ex);
                }

                foreach (ABrarerixCharge ch in project.Charges)
                {
                    try
                    {
                        // For log and graph projects, only a renamed charge gets its config
                        // touched, and then only the displayName entry is patched.
                        if (project is BrarerixLogProject || project is BrarerixGraphProject)
                        {
                            if (ch.HasChargeNameChanged)
                                this.SaveProjectChargeConfigData(project, ch, brarerixApp.BrarerixAppConfigData);
                        }
                        else
                        {
                            // For other project types, a renamed charge has its whole config
                            // regenerated by SaveChargeConfigData. An unrenamed charge in
                            // EMeasMode.NEW only gets its displayName patched.
                            if (ch.HasChargeNameChanged)
                            {
                                SaveChargeConfigData(project, ch, brarerixApp.BrarerixAppConfigData);
                            }
                            else
                            {
                                if (ch.MessModus == EMeasMode.NEW)
                                {
                                    SaveProjectChargeConfigData(project, ch, brarerixApp.BrarerixAppConfigData);
                                }
                            }
                        }

                        // Metadata is written for every charge, whether or not its config was
                        // changed above.
                        SaveChargeMetaData(project, ch, brarerixApp.BrarerixAppConfigData);
                    }
                    catch (Exception ex)
                    {
                        BrarerixLogger.LogBook.LogEntry("Repository(000002)", ex);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Always returns true; a failed write is logged inside SaveProjectMetaDataHelperFcn and
        /// its false result is not passed on.
        /// </summary>
        public bool SaveProjectXmlMetaData(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            SaveProjectMetaDataHelperFcn(projectItem, settings);
            return true;
        }
        /// <summary>
        /// Called from a background thread, the selection is posted through
        /// AppDataContext.BeginInvoke without waiting, so this method can return before the
        /// selection is applied. Otherwise it runs directly.
        /// </summary>
        public void SetDefaultSelectedProjectAndCharge(ABrarerixApplication brarerixApp)
        {

            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    SetDefaultSelectedProjectAndChargeHelperFcn(brarerixApp);
                }));
                return;
            }
            SetDefaultSelectedProjectAndChargeHelperFcn(brarerixApp);
        }

        /// <summary>
        /// Runs the selection on a thread-pool thread, so whether it is posted through BeginInvoke
        /// depends on the background-thread check. The task completes once
        /// SetDefaultSelectedProjectAndCharge returns, which can be before a posted selection has
        /// run.
        /// </summary>
        public Task SetDefaultSelectedProjectAndChargeAsync(ABrarerixApplication app)
        {
            return Task.Run(() => SetDefaultSelectedProjectAndCharge(app));
        }

        /// <summary>
        /// Merges the charge's XML metadata file into the existing charge object, if the file
        /// exists. Does nothing for a null charge, and logs any exception instead of throwing it.
        /// </summary>
        public void UpdateChargeMetaData(IAppDBSettings appSettings, ABrarerixProject currentProject, ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null) return;

            try
            {
                var chargeXmlConfigFileName = selectedCharge?.GetChargeMetaDataFileNameAbsolut(currentProject);
                if (File.Exists(chargeXmlConfigFileName))
                {
                    UpdateMembersSelectedCharge(chargeXmlConfigFileName, selectedCharge, currentProject);
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("Repository(101)", e);
            }
        }

        //****************** MEMBER-FUNCTIONS **********************
        private static void PlausibilitätsCheckUpdateSensorIds(AJsonChargeConfig chargeConfigJsonData)
        {
            // Fills a sensor ID of 0 from the material list: the material is looked up by ID and
            // its sensor's SensorTypId is used. It is skipped when the material ID is marked
            // invalid or no sensor is found, in which case the ID stays 0.
            if (chargeConfigJsonData.sensorIDL == 0 && !(chargeConfigJsonData.matIDL0.IsInvalidBrarerixNumber()))
            {
                var material = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfigJsonData.matIDL0);
                var sensor = BrarerixHolzListe.FindSensorByGivenMaterial(material);
                if (sensor != null)
                    chargeConfigJsonData.sensorIDL = (int)sensor.SensorTypId;
            }

            // The same rule applied to the sensorIDR/matIDR0 pair.
            if (chargeConfigJsonData.sensorIDR == 0 && !(chargeConfigJsonData.matIDR0.IsInvalidBrarerixNumber()))
            {
                var material = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfigJsonData.matIDR0);
                var sensor = BrarerixHolzListe.FindSensorByGivenMaterial(material);
                if (sensor != null)
                    chargeConfigJsonData.sensorIDR = (int)sensor.SensorTypId;
            }
        }

        /// <summary>
        /// Restores the last selection: selects the project whose Uuid equals CurrentProjectUUID,
        /// then, among the current project's charges, the charge whose UUID equals
        /// CurrentChargeUUID. Nothing is selected when there are no projects or CurrentProjectUUID
        /// is empty. If no matching charge is found, the scan goes on, so a later project with the
        /// same Uuid would then be selected.
        /// </summary>
        private static void SetDefaultSelectedProjectAndChargeHelperFcn(ABrarerixApplication brarerixApp)
        {
            if (brarerixApp?.BrarerixProjects == null || brarerixApp.BrarerixProjects.Count == 0)
                return;
            bool isLastChargeFound = false;
            foreach (var project in brarerixApp.BrarerixProjects)
            {
                if (!String.IsNullOrEmpty(brarerixApp.CurrentProjectUUID))
                {
                    if ((project != null) && (!String.IsNullOrEmpty(project?.InternalGUID)) &&
                        (!String.IsNullOrEmpty(project?.Uuid)))
                    {
                        var projectUUID = project.Uuid;
                        if (projectUUID.Equals(brarerixApp?.CurrentProjectUUID))
                        {
                            brarerixApp?.SetProjectAsSelected(project);

                            try
                            {
                                // Reads the charges of CurrentProject, the project
                                // SetProjectAsSelected just made current, rather than the loop
                                // variable. It returns outright when that list is null.
                                ObservableCollection<ABrarerixCharge> charges = brarerixApp?.CurrentProject?.Charges;
                                if (charges == null)
                                    return;

                                foreach (var charge in charges)
                                {
                                    if (charge != null &&
                                        !String.IsNullOrEmpty(charge.UUID) &&
                                        !String.IsNullOrEmpty(brarerixApp.CurrentChargeUUID) &&
                                        charge.UUID.Equals(brarerixApp.CurrentChargeUUID))
                                    {
                                        brarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(charge);
                                        
                                        // DataDisplayMode and MessModus are assigned back their
                                        // own values, which passes the current values through the
                                        // property setters once more after selection.
                                        var displayMode = brarerixApp?.CurrentProject?.SelectedCharge?.DataDisplayMode;
                                        if (displayMode != null)
                                            brarerixApp.CurrentProject.SelectedCharge.DataDisplayMode = (EDataDisplayMode)displayMode;
                                        
                                        var measModus = brarerixApp?.CurrentProject?.SelectedCharge?.MessModus;
                                        if (measModus != null)
                                            brarerixApp.CurrentProject.SelectedCharge.MessModus = (EMeasMode)measModus;


                                        // isLastChargeFound is still false when this runs, so the
                                        // toggle sets it to true. That ends both the charge loop
                                        // and the project loop.
                                        isLastChargeFound = !isLastChargeFound;
                                        break;
                                    }
                                }

                                if (isLastChargeFound)
                                    break;
                            }
                            catch (Exception e)
                            {
                                BrarerixLogger.LogBook.LogEntry("selected_project(2020(CAC40)", e);
                            }

                            if (isLastChargeFound)
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges image data from a deserialized copy of the charge. Image resources and report
        /// images are appended only when both charges share a non-empty UUID, because several
        /// charges can target the same file. SelectedImageIndex and ReportDefaultImages are copied
        /// even when the UUIDs differ.
        /// </summary>
        private static void UpdateChargeImages(IBrarerixProject project, ABrarerixCharge charge, string contentChargeXml)
        {
            if (String.IsNullOrEmpty(contentChargeXml))
                return;

            ABrarerixCharge chargeTemp = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(contentChargeXml);

            if (chargeTemp.ListeOfImageResources != null)
            {
                //the uuid must be identical, because target severals charges and their uuid are not unique
                if (!string.IsNullOrEmpty(charge?.UUID) && charge.UUID.Equals(chargeTemp.UUID))
                {
                    for (int i = 0; i < chargeTemp.ListeOfImageResources.Count; i++)
                    {
                        var imageTemp = chargeTemp.ListeOfImageResources[i];
                        // Non-default images whose stored path no longer exists are relinked by
                        // file name. For a missing "C:\old\a.png", the project's app image
                        // directory is tried first (<AppImageDir>\a.png), then
                        // <AppDataRootDirectory>\IMAGES\a.png. If neither exists, the old path
                        // stays.
                        if (!imageTemp.IsDefaultImage())
                        {
                            if (!File.Exists(imageTemp.ImagePath))
                            {
                                string pathAppImage = project.GetAppImageFullDirectory();
                                pathAppImage = Path.Combine(pathAppImage, Path.GetFileName(imageTemp.ImagePath));
                                if (File.Exists(pathAppImage))
                                {
                                    imageTemp.ImagePath = pathAppImage;
                                }
                                else
                                {
                                    pathAppImage = project.GetAppImageFullDirectory();
                                    pathAppImage = Path.Combine(project.AppDBSettings.AppDataRootDirectory,
                                        "IMAGES", Path.GetFileName(imageTemp.ImagePath));
                                    if (File.Exists(pathAppImage))
                                    {
                                        imageTemp.ImagePath = pathAppImage;
                                    }
                                }
                            }
                        }

                        // Every image from the file is added, including default images and images
                        // whose path could not be repaired.
                        charge?.AddImageAssociatedToCharge(imageTemp);
                    }
                }
            }

            charge.SelectedImageIndex = chargeTemp.SelectedImageIndex;
            if (chargeTemp?.ListReportImages != null)
            {
                if (!string.IsNullOrEmpty(charge?.UUID) && charge.UUID.Equals(chargeTemp.UUID))
                {
                    foreach (ReportImage tempRepImg in chargeTemp.ListReportImages)
                    {
                        charge?.AddReportImage(tempRepImg);
                    }
                }
            }

            charge.ReportDefaultImages = chargeTemp.ReportDefaultImages;
        }

        /// <summary>
        /// Reads the charge's XML file and copies display model, document, description, point count
        /// and images from it. The copy is refused only when both UUIDs are non-empty and differ;
        /// if either is empty, the data is merged anyway. The file is read and parsed once, and the
        /// same text is passed to UpdateChargeImages.
        /// </summary>
        private static void UpdateMembersSelectedCharge(string chargeXmlConfigFileName, ABrarerixCharge charge,
            IBrarerixProject project)
        {
            if (charge == null)
                return;

            //Read XmlFile
            string contentChargeXml = System.IO.File.ReadAllText(chargeXmlConfigFileName);
            //(via Serializer) into Object
            ABrarerixCharge chargeTemp = SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(contentChargeXml);

            if (!String.IsNullOrEmpty(charge.UUID) && !String.IsNullOrEmpty(chargeTemp.UUID)
                                                   && !charge.UUID.Equals(chargeTemp.UUID)
               )
                return;

            charge.ChargeResourceDisplayModel = chargeTemp.ChargeResourceDisplayModel;
            charge.DocumentXaml = chargeTemp.DocumentXaml;
            charge.Description = chargeTemp.Description;
            charge.FormattedDataPointsCount = chargeTemp.FormattedDataPointsCount;
            /*
             * Update liste of image Ressources
             */
            UpdateChargeImages(project, charge, contentChargeXml);
            // Rebuilt after the members above have been replaced, so the row and column
            // descriptions reflect the loaded data.
            charge?.InitializeRowColumnsDescription();
        }


        /// <summary>
        /// Only SD card and EEPROM projects have a .PRJ file to remove; every other non-null type
        /// returns true without doing anything.
        /// </summary>
        private bool DeleteProjectConfig(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            if (projectItem == null)
                return false;

            if ((projectItem is BrarerixSDCardProject) || (projectItem is BrarerixEEPromProject))
            {
                OnExecuteDeleteSDCardProject(projectItem, settings);
            }

            return true;
        }

        /// <summary>
        /// Iterates a snapshot taken with ToList, so changes to BrarerixProjects made while
        /// metadata loads do not affect the enumeration.
        /// </summary>
        private void DeserializeProjectMetaData(ABrarerixApplication brarerixApp)
        {
            if (brarerixApp?.BrarerixProjects == null)
                return;
            var list = brarerixApp.BrarerixProjects.ToList();
            foreach (var project in list)
            {
                LoadProjectXmlMetaData(project, brarerixApp.BrarerixAppConfigData);
            }
        }

        /// <summary>
        /// Creates an EEPROM project for each .PRJ file in AppsDbDirectory\APP\EEPROM\CONF and adds
        /// it with TryAdd. A missing uuid or an unparsable creation date is filled in (a random
        /// number, the current time) and written back to the file before the project is built. Each
        /// file has its own try, so one bad file is logged and skipped.
        /// </summary>
        private void DeserializeSolutionEEPROMProjects(ABrarerixApplication app)
        {
            string[] files = Directory.GetFiles(
                Path.Combine(app.BrarerixAppConfigData.AppsDbDirectory, @"APP\EEPROM\CONF"));
            foreach (string filepath in files)
            {
                try
                {
                    string filenameExtension = Path.GetExtension(filepath);
                    // Files without any extension are not skipped; only files with a different
                    // non-empty extension are.
                    if (!String.IsNullOrEmpty(filenameExtension))
                        if (!filenameExtension.ToUpper().Equals(".PRJ"))
                            continue;

                    JSONEEPROMProject jsonProjectData =
                        SerializerUtils.DeserializeJsonData<JSONEEPROMProject>(File.ReadAllText(filepath));
                    if (jsonProjectData != null && String.IsNullOrEmpty(jsonProjectData.uuid))
                    {
                        jsonProjectData.uuid = NextRandomUuid();
                        string jsonConfigurationString = SerializerUtils.JsonSerializer(jsonProjectData);
                        File.WriteAllText(filepath, jsonConfigurationString);
                    }

                    var creationDate = ModelUtilities.ParseDateTimeFromString(jsonProjectData.creationDate);

                    if (creationDate == null)
                    {
                        jsonProjectData.creationDate =
                            ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);

                        string jsonConfigurationString = SerializerUtils.JsonSerializer(jsonProjectData);
                        File.WriteAllText(filepath, jsonConfigurationString);
                    }

                    creationDate = ModelUtilities.ParseDateTimeFromString(jsonProjectData.creationDate);
                    DateTime dateProjectCreation = creationDate.HasValue ? creationDate.GetValueOrDefault() : DateTime.Now;

                    BrarerixEEPromProject brarerixProject = new BrarerixEEPromProject(app.BrarerixAppConfigData, dateProjectCreation, "EEPROM");
                    brarerixProject.SetNewProjectGUID(jsonProjectData.GUID);
                    brarerixProject.IsCurent = jsonProjectData.isLastSelected != 0;
                    brarerixProject.IsCreatedByDraveLio = jsonProjectData.isCreatedByDraveLio != 0;
                    brarerixProject.Name = jsonProjectData.displayName;
                    brarerixProject.DateProjectCreation = dateProjectCreation;
                    brarerixProject.Uuid = jsonProjectData.uuid;
                    brarerixProject.SetNewProjectGUID(jsonProjectData.GUID);
                    LoadProjectXmlMetaData(brarerixProject, app.BrarerixAppConfigData);

                    app.TryAdd(brarerixProject);
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("Repository(701)", ex);
                }
            }
        }

        /// <summary>
        /// A single graph project named "projectGraph" stands for the whole APP\GRAPH folder. It is
        /// created when that folder holds at least one top-level file, whatever the file names.
        /// Directory.GetFiles throws if the folder is missing, and with no try here that exception
        /// reaches the caller.
        /// </summary>
        private void DeserializeSolutionGraphProjects(ABrarerixApplication app)
        {
            IAppDBSettings appSettings = app.BrarerixAppConfigData;
            string[] files = Directory.GetFiles(
                Path.Combine(appSettings.AppsDbDirectory, @"APP\GRAPH"));
            if (files.Length > 0)
            {
                BrarerixGraphProject brarerixProject =
                    new BrarerixGraphProject(app.BrarerixAppConfigData, "projectGraph");
                LoadProjectXmlMetaData(brarerixProject, appSettings);
                app.TryAdd(brarerixProject);
            }
        }

        /// <summary>
        /// Called from a background thread, loading is posted through BeginInvoke without waiting,
        /// so callers cannot rely on the metadata being present when this returns.
        /// </summary>
        private void DeserializeSolutionProjectsMetaData(ABrarerixApplication brarerixApp)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() => { DeserializeProjectMetaData(brarerixApp); }));
                return;
            }

            DeserializeProjectMetaData(brarerixApp);
        }

        /// <summary>
        /// Same load-and-repair scheme as the EEPROM loader, for AppsDbDirectory\APP\PROJECTS\CONF.
        /// Here the JSON is first cut out of the file text with GetJsonDataFromStartAndClosingTag,
        /// and the project is created through app.CreateAProject.
        /// </summary>
        private void DeserializeSolutionSDCardProjects(ABrarerixApplication app)
        {
            string[] files = Directory.GetFiles(
                Path.Combine(app.BrarerixAppConfigData.AppsDbDirectory, @"APP\PROJECTS\CONF"));
            foreach (string filepath in files)
            {
                try
                {
                    string filenameExtension = Path.GetExtension(filepath);
                    if (!String.IsNullOrEmpty(filenameExtension))
                        if (!filenameExtension.ToUpper().Equals(".PRJ"))
                            continue;

                    string serializedData = SerializerUtils.GetJsonDataFromStartAndClosingTag(File.ReadAllText(filepath));
                    JSONSDCardProject jsonProjectData =
                        SerializerUtils.DeserializeJsonData<JSONSDCardProject>(serializedData);
                    if (jsonProjectData != null && String.IsNullOrEmpty(jsonProjectData.uuid))
                    {
                        jsonProjectData.uuid = NextRandomUuid();
                        string jsonConfigurationString = SerializerUtils.JsonSerializer(jsonProjectData);
                        File.WriteAllText(filepath, jsonConfigurationString);
                    }

                    var creationDate = ModelUtilities.ParseDateTimeFromString(jsonProjectData.creationDate);
                    if (creationDate == null)
                    {
                        jsonProjectData.creationDate =
                            ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        string jsonConfigurationString = SerializerUtils.JsonSerializer(jsonProjectData);
                        File.WriteAllText(filepath, jsonConfigurationString);
                    }

                    var brarerixProjLatest = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "");
                    brarerixProjLatest.SetNewProjectGUID(jsonProjectData.GUID);
                    brarerixProjLatest.IsCurent = jsonProjectData.isLastSelected != 0;
                    brarerixProjLatest.IsCreatedByDraveLio = jsonProjectData.isCreatedByDraveLio != 0;
                    brarerixProjLatest.Name = jsonProjectData.displayName;
                    creationDate = ModelUtilities.ParseDateTimeFromString(jsonProjectData.creationDate);
                    brarerixProjLatest.DateProjectCreation = creationDate.HasValue ? creationDate.GetValueOrDefault() : DateTime.Now;
                    brarerixProjLatest.Uuid = jsonProjectData.uuid;
                    LoadProjectXmlMetaData(brarerixProjLatest, app.BrarerixAppConfigData);
                    app.TryAdd(brarerixProjLatest);
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("Repository(710)", ex);
                }
            }
        }

        /// <summary>
        /// Returns true for null or empty strings and for any string containing "null" in any
        /// casing. So "NULL" and "nullable" both count, while "abc" returns false.
        /// </summary>
        private bool IsNullOrEmptyOrContainsNull(string inputString)
        {
            bool isNull = String.IsNullOrEmpty(inputString);
            if (isNull)
                return true;

            if (inputString.ToLower().Contains("null"))
                return true;

            return isNull;
        }

        /// <summary>
        /// Produces a non-negative Int32 as decimal text, such as "1804289383", used wherever a
        /// uuid is missing.
        /// </summary>
        private static string NextRandomUuid()
        {
            lock (s_randomLock)
            {
                return s_random.Next().ToString();
            }
        }

        /// <summary>
        /// Deletes &lt;AppsDbDirectory&gt;\APP\GRAPH\CONF\&lt;CHARGE GUID&gt;.CON. For charge GUID
        /// "cd34" that is APP\GRAPH\CONF\CD34.CON; nothing happens if the file is absent.
        /// </summary>
        private void OnExecuteDeleteGraphProjectCharge(ABrarerixProject projectItem, ABrarerixCharge selectedCharge,
            IAppDBSettings settings)
        {
            string guid2 = selectedCharge.GUID + ".CON";
            guid2 = guid2.ToUpper();
            string filename = Path.Combine(settings.AppsDbDirectory, @"APP\GRAPH", "CONF", guid2);

            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }

        /// <summary>
        /// Log counterpart of the graph delete: &lt;AppsDbDirectory&gt;\APP\LOG\CONF\&lt;CHARGE
        /// GUID&gt;.CON.
        /// </summary>
        private void OnExecuteDeleteLogProjectCharge(ABrarerixProject projectItem, ABrarerixCharge selectedCharge,
            IAppDBSettings settings)
        {
            string guid2 = selectedCharge.GUID + ".CON";
            guid2 = guid2.ToUpper();
            string filename = Path.Combine(settings.AppsDbDirectory, @"APP\LOG", "CONF", guid2);

            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }

        /// <summary>
        /// Uses the charge's own config path, so it serves SD card, EEPROM and ABlueSeriesProject
        /// charges alike.
        /// </summary>
        private void OnExecuteDeleteSDCardOrEEPromChargeProject(ABrarerixProject projectItem, ABrarerixCharge selectedCharge,
            IAppDBSettings appSettings)
        {
            string filenameSDCardOreEDPromCharge =
                selectedCharge.GetChargeConfigFileNameAbsolut(projectItem);

            if (File.Exists(filenameSDCardOreEDPromCharge))
            {
                File.Delete(filenameSDCardOreEDPromCharge);
            }
        }

        /// <summary>
        /// Deletes
        /// &lt;AppDataRootDirectory&gt;\&lt;ProjectConfDirectoryRelativ&gt;\&lt;GUID&gt;.PRJ, with
        /// the GUID uppercased; a missing file is ignored.
        /// </summary>
        private void OnExecuteDeleteSDCardProject(ABrarerixProject projectItem, IAppDBSettings appSettings)
        {
            string guid2 = projectItem.GUID + ".PRJ";
            guid2 = guid2.ToUpper();
            string relativePath = projectItem.ProjectConfDirectoryRelativ;
            string filename = Path.Combine(appSettings.AppDataRootDirectory, relativePath, guid2);

            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }

        /// <summary>
        /// Repairs an SD card project's JSON config before its metadata is saved. A creation date
        /// or uuid that is empty or contains "null" is regenerated. A display name that is empty or
        /// exactly "null" (any casing) is replaced by the project GUID. The file is rewritten only
        /// if something changed; other project types and missing files are left alone.
        /// </summary>
        private void PruefeObNullCharachtersInStringEnthaltenSind(ABrarerixProject project, IAppDBSettings appSettings)
        {
            try
            {
                if (project is BrarerixSDCardProject)
                {
                    bool hat0Charachter = false;
                    string filename = Path.Combine(appSettings.AppDataRootDirectory, project.ConfileFileNameRelativ);
                    if (!File.Exists(filename))
                        return;

                    JSONSDCardProject jsonProjecSD =
                        SerializerUtils.DeserializeJsonData<JSONSDCardProject>(
                            SerializerUtils.GetJsonDataFromStartAndClosingTag(File.ReadAllText(filename)));

                    if (IsNullOrEmptyOrContainsNull(jsonProjecSD.creationDate))
                    {
                        jsonProjecSD.creationDate =
                            ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        hat0Charachter = true;
                    }

                    if (String.IsNullOrEmpty(jsonProjecSD.displayName) || jsonProjecSD.displayName.Equals("null", StringComparison.OrdinalIgnoreCase))
                    {
                        jsonProjecSD.displayName = project.GUID;
                        hat0Charachter = true;
                    }

                    if (IsNullOrEmptyOrContainsNull(jsonProjecSD.uuid))
                    {
                        jsonProjecSD.uuid = NextRandomUuid();
                        hat0Charachter = true;
                    }

                    if (hat0Charachter)
                    {
                        string jsonConfigurationString = SerializerUtils.JsonSerializer(jsonProjecSD);
                        File.WriteAllText(filename, jsonConfigurationString);
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("PruefeObNullCharachters(404)", ex);
            }
        }

        /// <summary>
        /// Repairs the JSON config first, then maps the project to ProjectMetaData and writes it as
        /// XML, creating both the metadata directory and the file's parent directory if they are
        /// missing.
        /// </summary>
        private void SaveProjectMetaDataFcn(ABrarerixProject project, IAppDBSettings settings)
        {
            PruefeObNullCharachtersInStringEnthaltenSind(project, settings);

            var projectMetaData = ProjectMetaData.MapProjectMetaData(project);
            //Make certain thate project-xml-metadata-directory exists
            string fullPathProjectXmlMetaDat =
                project.GetProjectXmlMetaDataDirectoryAbsolut();
            if (!Directory.Exists(fullPathProjectXmlMetaDat))
                AppDataContext.CreateDirectory(fullPathProjectXmlMetaDat);
            string filename = project.GetProjectXmlMetaDataFileNameAbsolut();
            if (!Directory.Exists(Path.GetDirectoryName(filename)))
                AppDataContext.CreateDirectory(Path.GetDirectoryName(filename));
            string projectMetaDataXmlFormat = SerializerUtils.SerializeXmlObject(projectMetaData);
            File.WriteAllText(filename, projectMetaDataXmlFormat);
        }

        /// <summary>
        /// A null project counts as success because there is nothing to write. Any exception during
        /// the repair or the write is logged and reported as false.
        /// </summary>
        private bool SaveProjectMetaDataHelperFcn(ABrarerixProject project, IAppDBSettings settings)
        {
            if (project == null)
            {
                return true;
            }

            try
            {
                SaveProjectMetaDataFcn(project, settings);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("SaveProjectMetaDataHelperFcn(505)", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes archived GUIDs on the application, its projects and its charges, and merges
        /// charge metadata from disk for every charge not yet flagged. It then lets the application
        /// choose its default selected project.
        /// </summary>
        private void UpdateAllProjectChargeMetaData(ABrarerixApplication brarerixApp)
        {
            brarerixApp.UpdateArchivedGuid();
            foreach (ABrarerixProject currentProject in brarerixApp.BrarerixProjects.ToList())
            {
                // currentProject is null-checked here but not on the next line, so a null entry in
                // BrarerixProjects still throws when its Charges are read.
                currentProject?.UpdateArchivedGuid();
                foreach (ABrarerixCharge ch in currentProject.Charges.ToList())
                {
                    if (!ch.IsUpdateMetaData)
                    {
                        ch.UpdateArchivedGuid();
                        // Each call counts one more metadata read for an unflagged charge. Once
                        // the count reaches 10, for example going from 9 to 10 on this call, the
                        // charge is flagged and later calls skip it.
                        ch.CountReadMetadata++;
                        ch.IsUpdateMetaData = false;
                        UpdateChargeMetaData(brarerixApp.BrarerixAppConfigData, currentProject, ch);

                        if (ch.CountReadMetadata >= 10)
                            ch.IsUpdateMetaData = true;
                    }
                }
            }

            brarerixApp.SetDefaultProjectSelected();
        }
    }
}
