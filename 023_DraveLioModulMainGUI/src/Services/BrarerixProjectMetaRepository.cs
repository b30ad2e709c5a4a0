/*
 * Keeps project and charge files on disk in step with the in-memory projects of a brarerix
 * application. Projects and charges get XML metadata files, and JSON config files named after
 * their GUIDs go to a folder chosen by the project subtype: SD card, EEPROM, log or graph. Loading
 * first reads each project's metadata, handing that pass to the UI thread when called from another
 * thread. It then merges each charge's XML metadata and images into the charge objects, and
 * finally marks the application's project folder as loaded. The save-all and load-all loops log
 * failures per project or charge and continue with the next item. Paths come either from the main
 * view model's config data or from the repository held by AppDataContext's application. Generated
 * uuids all come from one static Random guarded by a lock.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.JSONTODEVICE;
using DraveLio.Model.Repository;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// Repository for the IProjectMetaRepository contract. Beyond the static random source, the
    /// methods shown keep no state between calls; every read and write goes straight to the file
    /// system.
    /// </summary>
    public class BrarerixProjectMetaRepository : IProjectMetaRepository
    {
        #region fields

        private readonly List<ProjectMetaData> m_listProjectsMetaData = new List<ProjectMetaData>();
        private readonly List<ABrarerixCharge> m_allChargeConfigData = new List<ABrarerixCharge>();
        /// <summary>
        /// Shared by every instance and every thread. Random is not thread-safe, so it is only
        /// touched inside NextRandomUuid while holding s_randomLock.
        /// </summary>
        private static readonly Random s_random = new Random();
        private static readonly object s_randomLock = new object();

        #endregion fields

        #region properties

        /// <summary>
        /// Gets the main view model.
        /// </summary>
        /// <value>
        /// The main view model.
        /// </value>
        private IDraveLioProViewModel MainViewModel => AppDataContext.MainViewModel;

        #endregion properties

        #region public and private methodes



        #region public methodes of Interface IProjectConfigRepository

        /// <summary>
        /// Deserialize all Solution Configuration
        /// </summary>
        /// <returns>System.Threading.Tasks.Task.</returns>
        public Task DeserializeAllSolutionMetaDataAsync(BrarerixApplication brarerixApp)
        {
            // Runs the synchronous loader on a thread-pool thread. That loader catches and logs
            // its own exceptions, so the returned task completes normally even when loading fails.
            return Task.Run(() => DeserializeAllSolutionMetaData(brarerixApp));
        }

        /// <summary>
        /// Deletes all project folder meta data.
        /// </summary>
        /// <param name="brarerixApp">The brarerix application.</param>
        public void DeleteAllProjectFolderMetaData(BrarerixApplication brarerixApp)
        {
            var brarerixAppSettings = brarerixApp.BrarerixAppConfigData.AppSolutionMetaData;

            // For each project, DeleteProjectMetaData removes the project's XML files and the
            // metadata file of every charge it holds. The inner loop then asks for each charge's
            // metadata file once more, and any file already removed is simply not found.
            foreach (var p in brarerixApp.BrarerixProjects)
            {
                DeleteProjectMetaData(p);
                foreach (var o in p.Charges)
                {
                    DeleteChargeMetaData(p, o);
                }
            }
        }

        /// <summary>
        /// Deserialize all Solution Configuration
        /// </summary>
        public void DeserializeAllSolutionMetaData(BrarerixApplication brarerixApp)
        {
            // A failure while reading project metadata also skips the charge pass, because both
            // calls share this try block.
            try
            {
                DeserializeSolutionProjectsMetaData(brarerixApp);
                UpdateAllProjectChargeMetaData(brarerixApp);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("DeserializeAllSolutionMetaData(3004WEX)", ex, "");
            }

            // Set even when the try block failed, so callers see the folder as loaded after any
            // attempt, not only after a successful one.
            brarerixApp.IsProjectFolderAlreadyLoaded = true;
        }

        public void SetDefaultSelectedProjectAndCharge(BrarerixApplication brarerixApp)
        {
            // Changing the selected project and charge is routed to the UI thread when this is
            // called from any other thread.
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(() => { SetDefaultSelectedProjectAndChargeHelperFcn(brarerixApp); }));
            }
            else
            {
                SetDefaultSelectedProjectAndChargeHelperFcn(brarerixApp);
            }
        }

        /// <summary>
        /// Finds the project whose Uuid matches CurrentProjectUUID and selects it. Inside that
        /// project it selects the charge whose UUID matches CurrentChargeUUID. The chosen charge's
        /// DataDisplayMode and MessModus are read and written back through their setters, so
        /// whatever those setters do runs for that charge. A null application or one with no
        /// projects returns at once.
        /// </summary>
        private static void SetDefaultSelectedProjectAndChargeHelperFcn(BrarerixApplication brarerixApp)
        {
            if (brarerixApp == null || brarerixApp.BrarerixProjects.Count == 0)
            {
                return;
            }

            var isDone = false;
            foreach (var o in brarerixApp.BrarerixProjects)
            {
                // An empty CurrentProjectUUID makes every project fail this test, so nothing gets
                // selected.
                if (string.IsNullOrEmpty(brarerixApp.CurrentProjectUUID) || (o == null))
                {
                    continue;
                }

                // Read before the Uuid check below. The check at the next step ensures the value
                // is non-empty before Equals is called on it.
                var guid = o.Uuid;
                if (string.IsNullOrEmpty(o?.InternalGUID))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(o?.Uuid))
                {
                    continue;
                }

                // Exact, case-sensitive comparison. For example, Uuid "123" selects the project
                // only when CurrentProjectUUID is also "123".
                if (!guid.Equals(brarerixApp?.CurrentProjectUUID))
                {
                    continue;
                }

                brarerixApp?.SetProjectAsCurrentlySelected(o);

                try
                {
                    // If the selected project has no charge list, the whole method returns, and
                    // later projects are not looked at.
                    var c = brarerixApp?.CurrentProject?.Charges;
                    if (c == null)
                    {
                        return;
                    }

                    foreach (var l in c)
                    {
                        // Skips null charges and charges without a UUID. Also skips every charge
                        // when CurrentChargeUUID is empty, and any charge whose UUID differs from
                        // it.
                        if ((l == null) || string.IsNullOrEmpty(l.UUID) || string.IsNullOrEmpty(brarerixApp.CurrentChargeUUID) || !l.UUID.Equals(brarerixApp.CurrentChargeUUID))
                        {
                            continue;
                        }

                        brarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(l);
                        var dtm = brarerixApp?.CurrentProject?.SelectedCharge?.DataDisplayMode;
                        if (dtm != null)
                        {
                            brarerixApp.CurrentProject.SelectedCharge.DataDisplayMode = (EDataDisplayMode)dtm;
                        }

                        var em = brarerixApp?.CurrentProject?.SelectedCharge?.MessModus;
                        if (em != null)
                        {
                            brarerixApp.CurrentProject.SelectedCharge.MessModus = (EMeasMode)em;
                        }

                        // Only a matching charge sets isDone. If the matching project has no
                        // matching charge, the outer loop keeps going, so a later project with the
                        // same Uuid can still be selected and can then supply the charge.
                        isDone = true;

                        break;
                    }
                }
                catch (Exception exception)
                {
                    // The error is logged and the outer loop moves on to the next project.
                    AppDataContext.LogBook.LogEntry("selected_project(2020(CAC40)", exception, "");
                }

                if (isDone)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Saves the project configuration data.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        public bool SaveProjectMetaData(ABrarerixProject projectItem)
        {
            // Returns true whatever happens: the helper's false result on a logged failure is
            // dropped here.
            SaveProjectMetaDataHelperFcn(projectItem);
            return true;
        }

        /// <summary>
        /// Deletes all charge config and metadata.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="aBrarerixCharge">The a brarerix charge.</param>
        public void DeleteAllChargeContentsConfigCsvAndMetaData(
            ABrarerixProject item,
            ABrarerixCharge aBrarerixCharge)
        {
            // Removes the charge's config file first, then its XML metadata file, and last the
            // content that the charge itself deletes for this project.
            DeleteChargeConfig(item, aBrarerixCharge);
            DeleteChargeMetaData(item, aBrarerixCharge);
            aBrarerixCharge.DeleteChargeContent(item);
        }

        /// <summary>
        /// Saves all project configuration data.
        /// </summary>
        public bool SaveAllProjectXmlMetaData(BrarerixApplication brarerixApp)
        {
            // For each project, writes the project XML first. Then for each charge, log and graph
            // projects only patch displayName into the existing config file, and only when the
            // charge name changed. Other projects rewrite the full config when the name changed,
            // or only patch the name when IsOnlyConfigData is set. Charge metadata XML is written
            // in every case. Always returns true.
            foreach (var project in brarerixApp.BrarerixProjects)
            {
                try
                {
                    SaveProjectMetaData(project);
                }
                catch (Exception e)
                {
                    AppDataContext.LogBook.LogEntry("Repository(000001)", e, "");
                }

                // Runs even when saving the project metadata failed, because that failure was
                // caught and logged above.
                foreach (var charge in project.Charges)
                {
                    try
                    {
                        if (project is BrarerixLogProject || project is BrarerixGraphProject)
                        {
                            if (charge.HasChargeNameChanged)
                            {
                                SaveProjectChargeConfigData(project, charge);
                            }
                        }
                        else
                        {
                            if (charge.HasChargeNameChanged)
                            {
                                SaveChargeConfigData(project, charge);
                            }
                            else if (charge.IsOnlyConfigData)
                            {
                                SaveProjectChargeConfigData(project, charge);
                            }
                        }

                        // Each charge has its own try block, so one failing charge does not stop
                        // the rest of the project's charges.
                        SaveChargeMetaData(project, charge);
                    }
                    catch (Exception e)
                    {
                        AppDataContext.LogBook.LogEntry("Repository(000002)", e, "");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Saves all project configuration data.
        /// </summary>
        public void SaveAllProjectConfigAndXmlMetaData(BrarerixApplication brarerixApp)
        {
            // Unlike SaveAllProjectXmlMetaData, this also writes each project's .PRJ config.
            // Charge config is written only for charges with IsOnlyConfigData, and the name-change
            // flag is not looked at. The outer catch logs failures outside the per-item blocks,
            // such as an error while enumerating the projects.
            try
            {
                foreach (var project in brarerixApp.BrarerixProjects)
                {
                    try
                    {
                        SaveProjectConfigData(project);
                        SaveProjectMetaData(project);
                    }
                    catch (Exception e)
                    {
                        AppDataContext.LogBook.LogEntry("Repository(000001)", e, "");
                    }

                    foreach (var charge in project.Charges)
                    {
                        try
                        {
                            var proj = project;
                            if (charge.IsOnlyConfigData && proj != null)
                            {
                                SaveChargeConfigData(proj, charge);
                            }

                            SaveChargeMetaData(project, charge);
                        }
                        catch (Exception e)
                        {
                            AppDataContext.LogBook.LogEntry("Repository(000002)", e, "");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("SaveAllProjectConfig(WERAT)", e, "");
            }
        }

        /// <summary>
        /// Deletes the project configuration data.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        private bool DeleteProjectConfig(ABrarerixProject projectItem)
        {
            // Returns false only for null. Other project kinds get true even though no file is
            // deleted for them.
            if (projectItem == null)
            {
                return false;
            }

            if (projectItem is BrarerixSDCardProject || projectItem is BrarerixEEPromProject)
            {
                OnExecuteDeleteSDCardProject(projectItem);
            }

            return true;
        }

        /// <summary>
        /// OnExecutes the delete SD card project.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        private void OnExecuteDeleteSDCardProject(ABrarerixProject projectItem)
        {
            // The file name is the upper-cased project GUID with ".PRJ". For example, GUID "ab12"
            // gives MeasurementRootApppDirectory\<ProjectConfDirectoryRelativ>\AB12.PRJ. A file
            // that is not there is skipped.
            var configFileNameWithoutDir = projectItem.GUID + ".PRJ";
            configFileNameWithoutDir = configFileNameWithoutDir.ToUpper();
            var brarerixAppSettings = MainViewModel.BrarerixAppConfigData;
            var recIdForSdCard = projectItem.ProjectConfDirectoryRelativ;
            var configFile = Path.Combine(brarerixAppSettings.MeasurementRootApppDirectory, recIdForSdCard, configFileNameWithoutDir);

            if (File.Exists(configFile))
            {
                File.Delete(configFile);
            }
        }

        /// <summary>
        /// Deletes the project meta data.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        public bool DeleteProjectMetaData(ABrarerixProject projectItem)
        {
            // Removes the project's EEPROM CONF XML file and its own metadata XML, then every
            // charge's metadata XML. Errors in the EEPROM step are logged and work continues.
            // Errors in the later deletions are not caught and go to the caller. A null project
            // returns false.
            if (projectItem == null)
            {
                return false;
            }

            try
            {
                // Only this project's .xml file in EEPROM\CONF is removed; the other projects'
                // files there stay.
                var eepromDir = Path.Combine(MainViewModel.BrarerixAppConfigData.AppSolutionMetaData, "EEPROM", "CONF");
                if (Directory.Exists(eepromDir))
                {
                    // The pattern holds no wildcard, so at most the single file named <GUID>.xml
                    // is matched.
                    var eepromDeviceXmlProjectFiles = Directory.GetFiles(eepromDir, projectItem.GUID + ".xml");
                    foreach (var f in eepromDeviceXmlProjectFiles)
                    {
                        if (File.Exists(f))
                        {
                            File.Delete(f);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppDataContext.LogBook.LogEntry("eepromxml_file(3345QA)", exception, "");
            }

            var projectFilename = projectItem.GetProjectMetaDataFileNameAbsolut();
            if (File.Exists(projectFilename))
            {
                File.Delete(projectFilename);
            }

            foreach (var o in projectItem.Charges)
            {
                DeleteChargeMetaData(projectItem, o);
            }

            return true;
        }

        /// <summary>
        /// Deletes the project configuration and metadata.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        public bool DeleteProjectConfigAndMetaData(ABrarerixProject projectItem)
        {
            // Runs in three steps: config file, metadata files, then the project directory. A null
            // projectItem gets false from the first two calls but then throws at
            // DeleteProjectDirectory.
            DeleteProjectConfig(projectItem);
            DeleteProjectMetaData(projectItem);
            projectItem.DeleteProjectDirectory();
            return true;
        }

        /// <summary>
        /// Deletes the configuration for the given charge in given project.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        /// <param name="selectedCharge">The selected charge.</param>
        public bool DeleteChargeConfig(ABrarerixProject projectItem, ABrarerixCharge selectedCharge)
        {
            // Chooses the delete routine by project subtype. Returns false for null arguments or
            // for a subtype that is not listed here, and true once a routine has run, whether or
            // not a file existed.
            if (projectItem == null || selectedCharge == null)
            {
                return false;
            }

            if ((projectItem is BrarerixSDCardProject) || (projectItem is BrarerixEEPromProject))
            {
                {
                    OnExecuteDeleteSDCardOrEEPromChargeProject(projectItem, selectedCharge);
                }
                return true;
            }

            if (projectItem is BrarerixLogProject)
            {
                OnExecuteDeleteLogProjectCharge(projectItem, selectedCharge);
                return true;
            }

            if (projectItem is BrarerixGraphProject)
            {
                OnExecuteDeleteGraphProjectCharge(projectItem, selectedCharge);
                return true;
            }

            return false;
        }

        private void OnExecuteDeleteLogProjectCharge(ABrarerixProject projectItem, ABrarerixCharge selectedCharge)
        {
            var brarerixAppSettings = MainViewModel.BrarerixAppConfigData;
            // Log charges use the upper-cased charge GUID with ".CON" in one shared folder. For
            // example, GUID "c7" gives MainAppDirectory\APP\LOG\CONF\C7.CON.
            var configFileNameWithoutDir = selectedCharge.GUID + ".CON";
            configFileNameWithoutDir = configFileNameWithoutDir.ToUpper();
            var configFile = Path.Combine(brarerixAppSettings.MainAppDirectory, "APP\\LOG", "CONF", configFileNameWithoutDir);

            if (File.Exists(configFile))
            {
                File.Delete(configFile);
            }
        }

        private void OnExecuteDeleteGraphProjectCharge(ABrarerixProject projectItem, ABrarerixCharge selectedCharge)
        {
            var brarerixAppSettings = MainViewModel.BrarerixAppConfigData;
            // Same scheme as for log charges but under APP\GRAPH\CONF. For example, GUID "c7"
            // gives MainAppDirectory\APP\GRAPH\CONF\C7.CON.
            var configFileNameWithoutDir = selectedCharge.GUID + ".CON";
            configFileNameWithoutDir = configFileNameWithoutDir.ToUpper();
            var configFile = Path.Combine(brarerixAppSettings.MainAppDirectory, "APP\\GRAPH", "CONF", configFileNameWithoutDir);

            if (File.Exists(configFile))
            {
                File.Delete(configFile);
            }
        }

        private void OnExecuteDeleteSDCardOrEEPromChargeProject(ABrarerixProject projectItem, ABrarerixCharge selectedCharge)
        {
            var brarerixAppSettings = MainViewModel.BrarerixAppConfigData;
            // SD card and EEPROM charges sit in a per-project CONF folder. For example, project
            // "p1" and charge "c2" give MainAppDirectory\APP\PROJECTS\P1\CONF\C2.MES.
            var projectGuid = projectItem.GUID.ToUpper();
            var configFileNameWithoutDir = selectedCharge.GUID + ".MES";
            configFileNameWithoutDir = configFileNameWithoutDir.ToUpper();
            var configFile = Path.Combine(brarerixAppSettings.MainAppDirectory, "APP\\PROJECTS", projectGuid, "CONF", configFileNameWithoutDir);

            if (File.Exists(configFile))
            {
                File.Delete(configFile);
            }
        }

        /// <summary>
        /// Merges the charge's XML metadata file into the charge, but only when the file exists.
        /// Any exception, including one from a file that cannot be read, is logged and the charge
        /// keeps its current values.
        /// </summary>
        public void UpdateChargeMetaData(RepositoryPath appSettings, ABrarerixProject currentProject, ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
            {
                return;
            }

            try
            {
                var xmlChargeConfigFile = selectedCharge.GetChargeMetaDataFileNameAbsolut(appSettings, currentProject);
                if (File.Exists(xmlChargeConfigFile))
                {
                    UpdateMembersSelectedCharge(xmlChargeConfigFile, selectedCharge);
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Repository(101)", e, "");
            }
        }

        /// <summary>
        /// Copies the application's repository down to each project and charge, then merges each
        /// charge's metadata. The counter limits how often a charge is read. For a charge whose
        /// count starts at 0, the first pass raises it to 1 and reads the file. The second pass
        /// raises it to 2, reads again and sets IsUpdateMetaData. From then on, later passes skip
        /// that charge.
        /// </summary>
        private void UpdateAllProjectChargeMetaData(BrarerixApplication brarerixApp)
        {
            brarerixApp.UpdateArchivedGuid();
            // ToList takes a copy of the project list, so the loop over it is not broken if the
            // list changes while projects and charges are updated.
            foreach (var brarerixProject in brarerixApp.BrarerixProjects.ToList())
            {
                brarerixProject?.UpdateArchivedGuid();
                // brarerixProject is dereferenced here even though the line above allows it to be
                // null, so a null entry in BrarerixProjects throws at this point and ends the
                // whole pass.
                foreach (var brarerixCharge in brarerixProject.Charges.ToList())
                {
                    if (brarerixCharge.IsUpdateMetaData)
                    {
                        continue;
                    }

                    brarerixProject.AppRepository = brarerixApp.AppRepository;
                    // Later readers such as DeserializeChargeImages find their files through
                    // charge.AppRepository, so the charge needs the repository set here.
                    brarerixCharge.AppRepository = brarerixProject.AppRepository;
                    brarerixCharge.UpdateArchivedGuid();
                    brarerixCharge.CountReadMetadata += 1;
                    brarerixCharge.IsUpdateMetaData = false;
                    UpdateChargeMetaData(brarerixApp.AppRepository, brarerixProject, brarerixCharge);
                    if (brarerixCharge.CountReadMetadata >= 2)
                    {
                        brarerixCharge.IsUpdateMetaData = true;
                    }
                }
            }

            // Runs only after every charge has been merged, so the default selection sees the
            // loaded metadata.
            brarerixApp.SetDefaultProjectSelected();
        }

        /// <summary>
        /// Parses the XML file into a temporary charge. When both UUIDs are set and differ, the
        /// method returns and nothing is changed. Example: charge "5" with file "7" is left alone,
        /// while a charge with an empty UUID takes the file's values. Otherwise it copies the
        /// display model, document XAML, description and point count, then the images, and then
        /// rebuilds the row and column descriptions. A null parse result throws here, and the
        /// caller's catch logs it.
        /// </summary>
        private static void UpdateMembersSelectedCharge(string chargeXmlConfigFileName, ABrarerixCharge charge)
        {
            if (charge == null)
            {
                return;
            }

            var xmlContent = File.ReadAllText(chargeXmlConfigFileName);
            var existingCharge = JsonSerializerUtilities.DeserializeObjectXmlFormat<ABrarerixCharge>(xmlContent);
            if (!string.IsNullOrEmpty(charge.UUID) && !string.IsNullOrEmpty(existingCharge.UUID) && !charge.UUID.Equals(existingCharge.UUID))
            {
                return;
            }

            charge.ChargeResourceDisplayModel = existingCharge.ChargeResourceDisplayModel;
            charge.DocumentXaml = existingCharge.DocumentXaml;
            charge.Description = existingCharge.Description;
            charge.FormattedDataPointsCount = existingCharge.FormattedDataPointsCount;
            // The same XML text is parsed a second time inside UpdateChargeImages.
            UpdateChargeImages(charge, xmlContent);

            charge?.InitializeRowColumnsDescription();
        }

        /// <summary>
        /// Image lists are added only when the charge has a UUID equal to the one in the file. This
        /// is stricter than the check in UpdateMembersSelectedCharge: a charge with an empty UUID
        /// gets no images here. The selected image, the selected index and ReportDefaultImages are
        /// copied whether or not the UUIDs match. Empty text returns without change.
        /// </summary>
        private static void UpdateChargeImages(ABrarerixCharge charge, string contentChargeXml)
        {
            if (string.IsNullOrEmpty(contentChargeXml))
            {
                return;
            }

            var newCharge = JsonSerializerUtilities.DeserializeObjectXmlFormat<ABrarerixCharge>(contentChargeXml);
            if (newCharge.ListeOfImageResources != null)
            {
                // The condition reduces to "charge UUID is non-empty and equals the file's UUID".
                // For example, "5" with "5" adds the images, while "" with "5" or "5" with "6"
                // adds none.
                if (!(string.IsNullOrEmpty(charge?.UUID) || !charge.UUID.Equals(newCharge.UUID)))
                {
                    foreach (AMessObjectImage image in newCharge.ListeOfImageResources)
                    {
                        charge?.AddImageAssociatedToCharge(image);
                    }
                }
            }

            newCharge.AppRepository = charge.AppRepository;
            // Copied with no UUID check, so these come from the file even when the image lists
            // above were skipped.
            charge.SelectedImageMessObjectBild = newCharge.SelectedImageMessObjectBild;
            charge.SelectedImageIndex = newCharge.SelectedImageIndex;

            if (newCharge?.ListReportImages != null)
            {
                if (!(string.IsNullOrEmpty(charge?.UUID) || !charge.UUID.Equals(newCharge.UUID)))
                {
                    foreach (var reportImage in newCharge.ListReportImages)
                    {
                        charge?.AddReportImage(reportImage);
                    }
                }
            }

            charge.ReportDefaultImages = newCharge.ReportDefaultImages;
        }

        /// <summary>
        /// Saves the project charge configuration data.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        /// <param name="charge">The charge.</param>
        public AJsonChargeConfig SaveChargeConfigData(ABrarerixProject projectItem, ABrarerixCharge charge)
        {
            // Builds the charge's JSON config from project and charge and fills in a missing uuid,
            // sensor IDs and creation date. It then writes the JSON to the path that fits the
            // project subtype. Returns the written object. Returns null for null arguments, and
            // also returns null after logging any error.
            try
            {
                if ((projectItem == null) || (charge == null))
                {
                    return null;
                }

                var jsonObject = BrarerixProjectToJSONHelper.GetChargeJsonConfigurationData(projectItem, charge);

                // A missing uuid, one that contains "null" in any letter case, or exactly "0"
                // counts as unset. If the helper returns null, this test passes and the assignment
                // below throws; the catch logs it and the method returns null.
                if (IsNullOrEmptyOrContainsNull(jsonObject?.uuid) || (jsonObject.uuid.Equals("0")))
                {
                    // Random.Next() never returns a negative value.
                    jsonObject.uuid = NextRandomUuid();
                }

                PlausibilitätsCheckUpdateSensorIds(jsonObject);

                if (IsNullOrEmptyOrContainsNull(jsonObject.creationDate))
                {
                    jsonObject.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                }

                var brarerixAppSettings = MainViewModel?.BrarerixAppConfigData;
                // Default target, kept for subtypes that are not matched below. For example,
                // project "p1" and charge "c2" give MeasurementsProjectDirectory\P1\CONF\C2.MES.
                var destDirectory = brarerixAppSettings.MeasurementsProjectDirectory;
                var projectGuid = projectItem.GUID.ToUpper();
                var configFileNameWithoutDirectory = charge.GUID + ".MES";
                configFileNameWithoutDirectory = configFileNameWithoutDirectory.ToUpper();
                var destFileName = Path.Combine(destDirectory, projectGuid, "CONF", configFileNameWithoutDirectory);

                if (projectItem is BrarerixSDCardProject)
                {
                    destDirectory = brarerixAppSettings.MeasurementsProjectDirectory;
                    projectGuid = projectItem.GUID.ToUpper();
                    configFileNameWithoutDirectory = charge.GUID + ".MES";
                    configFileNameWithoutDirectory = configFileNameWithoutDirectory.ToUpper();
                    destFileName = Path.Combine(destDirectory, projectGuid, "CONF", configFileNameWithoutDirectory);
                }
                else if (projectItem is BrarerixEEPromProject)
                {
                    // EEPROM charges go under
                    // MeasurementRootApppDirectory\EEPROM\<PROJECTGUID>\CONF with the .MES
                    // extension.
                    destDirectory = Path.Combine(brarerixAppSettings.MeasurementRootApppDirectory, "EEPROM");
                    projectGuid = projectItem.GUID.ToUpper();
                    configFileNameWithoutDirectory = charge.GUID + ".MES";
                    configFileNameWithoutDirectory = configFileNameWithoutDirectory.ToUpper();
                    destFileName = Path.Combine(destDirectory, projectGuid, "CONF", configFileNameWithoutDirectory);
                }
                else if (projectItem is BrarerixLogProject)
                {
                    // Log and graph charges use one flat CONF folder without the project GUID and
                    // the .CON extension. For example, charge "c2" gives
                    // MeasurementRootApppDirectory\LOG\CONF\C2.CON.
                    destDirectory = Path.Combine(brarerixAppSettings.MeasurementRootApppDirectory, "LOG");
                    configFileNameWithoutDirectory = charge.GUID + ".CON";
                    configFileNameWithoutDirectory = configFileNameWithoutDirectory.ToUpper();
                    destFileName = Path.Combine(destDirectory, "CONF", configFileNameWithoutDirectory);
                }
                else if (projectItem is BrarerixGraphProject)
                {
                    destDirectory = Path.Combine(brarerixAppSettings.MeasurementRootApppDirectory, "GRAPH");
                    configFileNameWithoutDirectory = charge.GUID + ".CON";
                    configFileNameWithoutDirectory = configFileNameWithoutDirectory.ToUpper();
                    destFileName = Path.Combine(destDirectory, "CONF", configFileNameWithoutDirectory);
                }

                if (!Directory.Exists(destDirectory))
                {
                    Directory.CreateDirectory(destDirectory);
                }

                var directoryCheck = Path.GetDirectoryName(destFileName);
                // Directory.CreateDirectory creates every missing level, so this step makes sure
                // the full parent path of the target file exists.
                if (!Directory.Exists(directoryCheck))
                {
                    Directory.CreateDirectory(directoryCheck);
                }

                var jsonContent = JsonSerializerUtilities.SerializeJsonData(jsonObject);
                if (File.Exists(destFileName))
                {
                    // If the delete succeeds but the write below fails, the old file is gone, the
                    // error is logged, and null is returned.
                    File.Delete(destFileName);
                }

                File.WriteAllText(destFileName, jsonContent);
                return jsonObject;
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Repository(105)", e, "");
            }

            return null;
        }

        /// <summary>
        /// A sensor ID of 0 counts as unset. For each side whose sensor is 0 and whose material ID
        /// passes IsInvalidBrarerixNumber as valid, it looks up the material and fills in the
        /// sensor type ID of that material's sensor for that side. When no sensor is found, the 0
        /// stays.
        /// </summary>
        private static void PlausibilitätsCheckUpdateSensorIds(AJsonChargeConfig chargeConfigJsonData)
        {
            // Left side: fills sensorIDL from the sensor found for material matIDL0.
            if (chargeConfigJsonData.sensorIDL == 0 && !chargeConfigJsonData.matIDL0.IsInvalidBrarerixNumber())
            {
                var material = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfigJsonData.matIDL0);
                var sensor = BrarerixHolzListe.FindSensorByGivenMaterial(material, ESensorSide.Left);
                if (sensor != null)
                {
                    chargeConfigJsonData.sensorIDL = (int)sensor.SensorTypId;
                }
            }

            if (chargeConfigJsonData.sensorIDR == 0 && !chargeConfigJsonData.matIDR0.IsInvalidBrarerixNumber())
            {
                var material = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfigJsonData.matIDR0);
                // The right-side sensor is looked up with ESensorSide.Right here.
                var sensor = BrarerixHolzListe.FindSensorByGivenMaterial(material, ESensorSide.Right);
                if (sensor != null)
                {
                    chargeConfigJsonData.sensorIDR = (int)sensor.SensorTypId;
                }
            }
        }

        /// <summary>
        /// Saves the project charge configuration meta data.
        /// </summary>
        /// <param name="currentProject">The project item.</param>
        /// <param name="selectedCharge">The charge.</param>
        public bool SaveChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge)
        {
            // Writes the whole charge object as XML to the metadata path derived from the charge
            // and from the AppDataContext application's repository. It deletes any old file first.
            // No directory is created here, so a missing folder makes the write fail, which is
            // logged, and false is returned. A null charge also returns false.
            if (selectedCharge == null)
            {
                return false;
            }

            try
            {
                var brarerixAppSettings = MainViewModel.BrarerixAppConfigData;
                var appSettings = AppDataContext.BrarerixApp.AppRepository;

                var xmlChargeConfigFile = selectedCharge.GetChargeMetaDataFileNameAbsolut(appSettings, currentProject);

                var xmlContent = JsonSerializerUtilities.SerializeXmlObject(selectedCharge);

                if (File.Exists(xmlChargeConfigFile))
                {
                    File.Delete(xmlChargeConfigFile);
                }

                File.WriteAllText(xmlChargeConfigFile, xmlContent);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Repository(202)", e, "");
                return false;
            }

            return true;
        }

        public void DeserializeChargeImages(ABrarerixProject project, ABrarerixCharge charge)
        {
            try
            {
                if (project != null && (charge != null))
                {
                    // The path comes from the charge's own repository, so this relies on
                    // AppRepository having been set, as UpdateAllProjectChargeMetaData does.
                    var appSettings = charge.AppRepository;
                    var xmlChargeConfigFile = charge?.GetChargeMetaDataFileNameAbsolut(appSettings, project);

                    // Only the images are merged from the file; the charge's other members stay as
                    // they are.
                    if (File.Exists(xmlChargeConfigFile))
                    {
                        var xmlContent = File.ReadAllText(xmlChargeConfigFile);
                        UpdateChargeImages(charge, xmlContent);
                    }
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("DeserializeChargeImages(REP0994TS)", e, "");
            }
        }

        public bool SaveChargeConfigDataAndMetaData(ABrarerixProject brarerixSDCardProject, ABrarerixCharge charge)
        {
            // The metadata is written even when the config save returned null. The method always
            // returns true.
            SaveChargeConfigData(brarerixSDCardProject, charge);
            SaveChargeMetaData(brarerixSDCardProject, charge);
            return true;
        }

        /// <summary>
        /// Returns false only for a null charge, and true whether or not a file was there. Delete
        /// errors are not caught and go to the caller.
        /// </summary>
        public bool DeleteChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
            {
                return false;
            }
            {
                var appSettings = AppDataContext.BrarerixApp.AppRepository;

                var xmlChargeConfigFile = selectedCharge.GetChargeMetaDataFileNameAbsolut(appSettings, currentProject);

                if (File.Exists(xmlChargeConfigFile))
                {
                    File.Delete(xmlChargeConfigFile);
                }
            }
            return true;
        }

        /// <summary>
        /// Deserializes the project meta data.
        /// </summary>
        /// <param name="project">The project.</param>
        public void DeserializeProojectMetaData(ABrarerixProject project)
        {
            // Reads the project's metadata XML into a ProjectMetaData and applies it to the
            // project. When there is no file, the project is unchanged. Parse or read errors are
            // logged.
            if (project == null)
            {
                return;
            }

            try
            {
                var xmlFileName = project.GetProjectMetaDataFileNameAbsolut();
                if (File.Exists(xmlFileName))
                {
                    var metaData = JsonSerializerUtilities.DeserializeObjectXmlFormat<ProjectMetaData>(File.ReadAllText(xmlFileName));

                    project?.SetProjectMeta(metaData);
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Repository(403)", e, "");
            }
        }

        /// <summary>
        /// Saves the project configuration data.
        /// </summary>
        /// <param name="projectItem">The project item.</param>
        public bool SaveProjectConfigData(ABrarerixProject projectItem)
        {
            // Only SD card and EEPROM projects get a .PRJ file. Every other kind returns true with
            // nothing written, and null returns false. Errors are logged and give false.
            if (projectItem == null)
            {
                return false;
            }

            if ((!(projectItem is BrarerixSDCardProject)) && (!(projectItem is BrarerixEEPromProject)))
            {
                return true;
            }

            try
            {
                var appSettings = MainViewModel.BrarerixAppConfigData;
                // Creates the folder that holds the project's own config file, plus the
                // measurements project folder and its CONF folder.
                var path = Path.GetDirectoryName(Path.Combine(appSettings.MeasurementRootApppDirectory, projectItem.ConfileFileNameRelativ));
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                if (!Directory.Exists(appSettings.MeasurementsProjectDirectory))
                {
                    Directory.CreateDirectory(appSettings.MeasurementsProjectDirectory);
                }

                if (!Directory.Exists(appSettings.MeasurementsProjectConfDirectory))
                {
                    Directory.CreateDirectory(appSettings.MeasurementsProjectConfDirectory);
                }

                // SD card is the default shape. EEPROM projects use their own JSON type, which
                // also carries an index taken from the GUID.
                AJSONProject jsonProjectData = new JSONSDCardProject();
                if (projectItem is BrarerixEEPromProject)
                {
                    jsonProjectData = new JSONEEPROMProject
                    {
                        index = projectItem.GetProjectIndexBaseOnGuid()
                    };
                }

                jsonProjectData.GUID = projectItem.GUID;
                jsonProjectData.displayName = projectItem.Name;
                // Boolean flags are stored as 1 or 0.
                jsonProjectData.isLastSelected = projectItem.IsCurent ? 1 : 0;
                jsonProjectData.isCreatedByDraveLio = projectItem.IsCreatedByDraveLio ? 1 : 0;

                // A generated uuid goes only into the JSON and is not stored in projectItem.Uuid.
                jsonProjectData.uuid = string.IsNullOrEmpty(projectItem.Uuid) ? NextRandomUuid() : projectItem.Uuid;
                // A missing creation date becomes now and is stored back on the project, so later
                // saves write the same date.
                var dateProjectCreation = (projectItem.DateProjectCreation == null) ? DateTime.Now : projectItem.DateProjectCreation;
                projectItem.DateProjectCreation = dateProjectCreation;
                jsonProjectData.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(dateProjectCreation);

                var metaProjectJsonFilenameWithoutPath = projectItem.GUID + ".PRJ";
                metaProjectJsonFilenameWithoutPath = metaProjectJsonFilenameWithoutPath.ToUpper();
                var configDirectory = appSettings.MeasurementsProjectConfDirectory;

                // EEPROM projects write to MeasurementRootApppDirectory\EEPROM\CONF instead of the
                // measurements CONF folder. For example, GUID "ab" gives ...\EEPROM\CONF\AB.PRJ.
                if (projectItem is BrarerixEEPromProject)
                {
                    configDirectory = Path.Combine(appSettings.MeasurementRootApppDirectory, "EEPROM", "CONF");
                }

                var metaFilename = Path.Combine(configDirectory, metaProjectJsonFilenameWithoutPath);

                var jsonContent = JsonSerializerUtilities.SerializeJsonData(jsonProjectData);
                // WriteAllText replaces any existing file of that name.
                File.WriteAllText(metaFilename, jsonContent);

                return true;
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Repository(50333)", e, "");
            }

            return false;
        }

        /// <summary>
        /// Deserialize all EEPROM projects.
        /// Loads all EEPROM Project Meta Data
        /// </summary>
        private void DeserializeSolutionEEPROMProjects(BrarerixApplication brarerixApplication)
        {
            // Builds one EEPROM project from each .PRJ file in MainAppDirectory\APP\EEPROM\CONF.
            // It fills in and writes back a missing uuid or unreadable date, loads the project's
            // metadata, and adds it to the application. Each file has its own try block, so one
            // bad file is logged and the rest still load.
            var files = Directory.GetFiles(Path.Combine(MainViewModel.BrarerixAppConfigData.MainAppDirectory, "APP\\EEPROM\\CONF"));

            foreach (var f in files)
            {
                try
                {
                    var metaProjectExtension = Path.GetExtension(f);

                    // Files with another extension are skipped, but a file with no extension at
                    // all is still read. For example, "A1.xml" is skipped, while "A1.prj" and
                    // "README" are both processed.
                    if (!string.IsNullOrEmpty(metaProjectExtension) &&
                        !metaProjectExtension.ToUpper().Equals(".PRJ"))
                    {
                        continue;
                    }

                    // EEPROM files are read as plain JSON, unlike SD card files, where the JSON is
                    // first cut out from between tags.
                    var jsonSdCardProject = JsonSerializerUtilities.DeserializeJsonData<JSONEEPROMProject>(File.ReadAllText(f));
                    if (jsonSdCardProject != null && string.IsNullOrEmpty(jsonSdCardProject.uuid))
                    {
                        //negative Guid dürfen nicht verwendet werden
                        jsonSdCardProject.uuid = NextRandomUuid();
                        var jsonSdCardProjectContent = JsonSerializerUtilities.SerializeJsonData(jsonSdCardProject);
                        File.WriteAllText(f, jsonSdCardProjectContent);
                    }

                    // Runs even when deserialization returned null, and then throws. The per-file
                    // catch logs that file.
                    var dateProjectCreation = ModelUtilities.ParseDateTimeFromString(jsonSdCardProject.creationDate);
                    if (dateProjectCreation == null)
                    {
                        // An unparseable date is replaced with now and the file is rewritten at
                        // once, so the next load finds a valid date.
                        jsonSdCardProject.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        var jsonSdCardProjectContent = JsonSerializerUtilities.SerializeJsonData(jsonSdCardProject);
                        File.WriteAllText(f, jsonSdCardProjectContent);
                    }

                    var sdCardProject = new BrarerixEEPromProject("EEPROM");
                    sdCardProject.setNewProjectGUI(jsonSdCardProject.GUID);
                    sdCardProject.IsCurent = jsonSdCardProject.isLastSelected == 0 ? false : true;
                    sdCardProject.IsCreatedByDraveLio = jsonSdCardProject.isCreatedByDraveLio == 0 ? false : true;
                    sdCardProject.Name = jsonSdCardProject.displayName;
                    sdCardProject.DateProjectCreation = ModelUtilities.ParseDateTimeFromString(jsonSdCardProject.creationDate) == null ? DateTime.Now : ModelUtilities.ParseDateTimeFromString(jsonSdCardProject.creationDate);
                    sdCardProject.Uuid = jsonSdCardProject.uuid;

                    sdCardProject.setNewProjectGUI(jsonSdCardProject.GUID);
                    DeserializeProojectMetaData(sdCardProject);

                    brarerixApplication.TryAdd(sdCardProject);
                }
                catch (Exception e)
                {
                    AppDataContext.LogBook.LogEntry("Repository(701)", e, "");
                }
            }
        }

        /// <summary>
        /// Reading metadata updates the project objects, so the pass is sent to the UI thread when
        /// the caller is on another thread.
        /// </summary>
        private void DeserializeSolutionProjectsMetaData(BrarerixApplication brarerixApp)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(() => { DeserializeProjectMetaData(brarerixApp); }));
            }
            else
            {
                DeserializeProjectMetaData(brarerixApp);
            }
        }

        private void DeserializeProjectMetaData(BrarerixApplication brarerixApp)
        {
            // Each project gets the application's repository before its metadata file is looked
            // up.
            foreach (var p in brarerixApp.BrarerixProjects.ToList())
            {
                p.AppRepository = brarerixApp.AppRepository;
                DeserializeProojectMetaData(p);
            }
        }

        /// <summary>
        /// Deserialize all SD card projects.
        /// Loads all SDCard Project Meta Data
        /// </summary>
        private void DeserializeSolutionSDCardProjects(BrarerixApplication brarerixApplication)
        {
            // Same flow as the EEPROM loader but for MainAppDirectory\APP\PROJECTS\CONF, creating
            // SD card projects. One difference: the JSON is cut out from between tags in the file
            // text before it is deserialized.
            var files = Directory.GetFiles(Path.Combine(MainViewModel.BrarerixAppConfigData.MainAppDirectory, "APP\\PROJECTS\\CONF"));

            foreach (var f in files)
            {
                try
                {
                    var metaProjectExtension = Path.GetExtension(f);

                    if (!string.IsNullOrEmpty(metaProjectExtension) &&
                        !metaProjectExtension.ToUpper().Equals(".PRJ"))
                    {
                        continue;
                    }

                    var xmlString = File.ReadAllText(f);
                    var jsonString = JsonSerializerUtilities.GetJsonDataFromStartAndClosingTag(xmlString);
                    var jsonSdCardProject = JsonSerializerUtilities.DeserializeJsonData<JSONSDCardProject>(jsonString);
                    if (jsonSdCardProject != null && string.IsNullOrEmpty(jsonSdCardProject.uuid))
                    {
                        //negative Guid dürfen nicht verwendet werden
                        jsonSdCardProject.uuid = NextRandomUuid();
                        // The rewritten file holds only the serialized JSON, so any text around
                        // the tags in the original file is dropped.
                        var jsonSdCardProjectContent = JsonSerializerUtilities.SerializeJsonData(jsonSdCardProject);
                        File.WriteAllText(f, jsonSdCardProjectContent);
                    }

                    var dateProjectCreation = ModelUtilities.ParseDateTimeFromString(jsonSdCardProject.creationDate);
                    if (dateProjectCreation == null)
                    {
                        jsonSdCardProject.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        var jsonSdCardProjectContent = JsonSerializerUtilities.SerializeJsonData(jsonSdCardProject);
                        File.WriteAllText(f, jsonSdCardProjectContent);
                    }

                    var sdCardProject = new BrarerixSDCardProject();
                    sdCardProject.setNewProjectGUI(jsonSdCardProject.GUID);
                    sdCardProject.IsCurent = jsonSdCardProject.isLastSelected == 0 ? false : true;
                    sdCardProject.IsCreatedByDraveLio = jsonSdCardProject.isCreatedByDraveLio == 0 ? false : true;
                    sdCardProject.Name = jsonSdCardProject.displayName;
                    sdCardProject.DateProjectCreation = ModelUtilities.ParseDateTimeFromString(jsonSdCardProject.creationDate) == null ? DateTime.Now : ModelUtilities.ParseDateTimeFromString(jsonSdCardProject.creationDate);
                    sdCardProject.Uuid = jsonSdCardProject.uuid;

                    DeserializeProojectMetaData(sdCardProject);

                    brarerixApplication.TryAdd(sdCardProject);
                }
                catch (Exception e)
                {
                    AppDataContext.LogBook.LogEntry("Repository(710)", e, "");
                }
            }
        }

        /// <summary>
        /// Deserialize all Graph projects
        /// </summary>
        private void DeserializeSolutionGraphProjects(BrarerixApplication brarerixApplication)
        {
            // Any file at the top level of APP\GRAPH creates the single graph project
            // "projectGraph". An empty folder creates none. A missing folder throws here, and no
            // catch in this method handles it.
            var files = Directory.GetFiles(Path.Combine(MainViewModel.BrarerixAppConfigData.MainAppDirectory, "APP\\GRAPH"));
            if (files.Length == 0)
            {
                return;
            }

            var graphProjectMetaData = new BrarerixGraphProject("projectGraph");

            DeserializeProojectMetaData(graphProjectMetaData);
            brarerixApplication.TryAdd(graphProjectMetaData);
        }

        /// <summary>
        /// Deserialize all Logs projects
        /// </summary>
        private void DeserializeSolutionLogsProjects(BrarerixApplication brarerixApplication)
        {
            // Same rule for APP\LOG: any top-level file creates the single log project
            // "projectLog".
            var files = Directory.GetFiles(Path.Combine(MainViewModel.BrarerixAppConfigData.MainAppDirectory, "APP\\LOG"));
            if (files.Length == 0)
            {
                return;
            }

            var logProjectMetaData = new BrarerixLogProject("projectLog");

            DeserializeProojectMetaData(logProjectMetaData);
            brarerixApplication.TryAdd(logProjectMetaData);
        }

        private bool SaveProjectMetaDataHelperFcn(ABrarerixProject project)
        {
            // A null project counts as nothing to save and returns true. Errors thrown while
            // saving are logged and give false.
            if (project == null)
            {
                return true;
            }

            try
            {
                SaveProjectMetaDataFcn(project);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("SaveProjectMetaDataHelperFcn(505)", e, "");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Repairs the SD card .PRJ file first, then maps the project to ProjectMetaData and writes
        /// it as XML. Both the metadata folder and the target file's parent folder are created when
        /// missing.
        /// </summary>
        private void SaveProjectMetaDataFcn(ABrarerixProject project)
        {
            var appSettings = AppDataContext.BrarerixApp.AppRepository;
            PruefeObNullCharachtersInStringEnthaltenSind(project, appSettings);
            var projectMetaData = ProjectMetaData.MapProjectMetaData(project);
            var metaDataDir = project.GetCurrentProjectMetaDataDirectoryAbsolut(appSettings);
            if (!Directory.Exists(metaDataDir))
            {
                Directory.CreateDirectory(metaDataDir);
            }

            var xmlFileName = project.GetProjectMetaDataFileNameAbsolut();

            if (!Directory.Exists(Path.GetDirectoryName(xmlFileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(xmlFileName));
            }

            var xmlContent = JsonSerializerUtilities.SerializeXmlObject(projectMetaData);
            File.WriteAllText(xmlFileName, xmlContent);
        }

        /// <summary>
        /// SD card projects only: reads the project's .PRJ file and repairs values that are empty
        /// or contain "null". These are the creation date (set to now), the display name (set to
        /// the GUID) and the uuid (set to a random value). The file is rewritten only when at least
        /// one value changed. A missing file returns, and errors are logged.
        /// </summary>
        private void PruefeObNullCharachtersInStringEnthaltenSind(ABrarerixProject project, RepositoryPath appSettings)
        {
            try
            {
                if (project is BrarerixSDCardProject)
                {
                    var istGeänderte = false;

                    var projectFilename = Path.Combine(appSettings.MeasurementRootApppDirectory, project.ConfileFileNameRelativ);
                    if (!File.Exists(projectFilename))
                    {
                        return;
                    }

                    var json = System.IO.File.ReadAllText(projectFilename);
                    var jsonData = JsonSerializerUtilities.GetJsonDataFromStartAndClosingTag(json);

                    var jsonProject = JsonSerializerUtilities.DeserializeJsonData<JSONSDCardProject>(jsonData);

                    // ReSharper disable once MergeIntoLogicalPattern
                    if (IsNullOrEmptyOrContainsNull(jsonProject.creationDate))
                    {
                        jsonProject.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        istGeänderte = true;
                    }

                    // Unlike IsNullOrEmptyOrContainsNull, only the exact word "null" counts here,
                    // so a name such as "nullpunkt" is kept.
                    if (string.IsNullOrEmpty(jsonProject.displayName) || jsonProject.displayName.Equals("null", StringComparison.OrdinalIgnoreCase))
                    {
                        jsonProject.displayName = project.GUID;
                        istGeänderte = true;
                    }

                    if (IsNullOrEmptyOrContainsNull(jsonProject.uuid))
                    {
                        jsonProject.uuid = NextRandomUuid();
                        istGeänderte = true;
                    }

                    if (istGeänderte)
                    {
                        var jsonProjectContent = JsonSerializerUtilities.SerializeJsonData(jsonProject);
                        // The rewrite stores only the serialized JSON, without the surrounding tag
                        // text the file was read from.
                        File.WriteAllText(projectFilename, jsonProjectContent);
                    }
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("PruefeObNullCharachters(404)", e, "");
            }
        }

        /// <summary>
        /// True for null or empty text and for any text that holds "null" in any letter case.
        /// Example: "NULL", "nullable" and "2020-null" all count.
        /// </summary>
        private bool IsNullOrEmptyOrContainsNull(string inputString)
        {
            var istNull = string.IsNullOrEmpty(inputString);
            if (istNull)
            {
                return true;
            }

            if (inputString.ToLower().Contains("null"))
            {
                return true;
            }

            return istNull;
        }

        /// <summary>
        /// Returns the decimal form of a value from 0 up to int.MaxValue - 1. Values can repeat,
        /// since nothing here checks earlier results.
        /// </summary>
        private static string NextRandomUuid()
        {
            lock (s_randomLock)
            {
                return s_random.Next().ToString();
            }
        }

        public void SaveProjectConfigAndMetaData(ABrarerixProject projectNew)
        {
            // The .PRJ config is written before the XML metadata. The metadata step can then
            // repair that same .PRJ file for SD card projects.
            SaveProjectConfigData(projectNew);
            SaveProjectMetaData(projectNew);
        }

        /// <summary>
        /// Changes only the displayName of an existing charge config file, setting it to the
        /// charge's name, and leaves every other key as read. A missing file returns without
        /// change. Errors are not caught here; the save-all loops catch them per charge.
        /// </summary>
        public void SaveProjectChargeConfigData(IProject project, ABrarerixCharge charge)
        {
            var filename = charge.GetChargeConfigFileNameAbsolut(project);
            if (!File.Exists(filename))
            {
                return;
            }

            var jsonContent = File.ReadAllText(filename);
            var serializer = new JavaScriptSerializer();
            // A JSON object deserializes to a string-keyed dictionary, so the dynamic indexer
            // below replaces or adds the key. Top-level JSON that is not an object makes that
            // indexer fail at runtime.
            dynamic instrumentChargeJsonObject = serializer.Deserialize<object>(jsonContent);
            instrumentChargeJsonObject["displayName"] = charge.Name;

            string projectContent = serializer.Serialize(instrumentChargeJsonObject);

            if (File.Exists(filename))
            {
                File.Delete(filename);
                File.WriteAllText(filename, projectContent);
            }
        }
        #endregion public methodes of Interface IProjectConfigRepository

        #endregion public and private methodes
    }
}
