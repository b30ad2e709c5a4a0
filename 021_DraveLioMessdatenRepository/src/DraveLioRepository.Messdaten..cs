/*
 * Reads, writes and deletes the on-disk state of measurement projects and their charges. That
 * state is JSON configuration files (.PRJ for projects, .MES or .CON for charges) and XML metadata
 * files. Loader methods scan the APP\PROJECTS\CONF, APP\EEPROM\CONF and APP\GRAPH folders under
 * AppsDbDirectory and build project objects from them. LoadAllProjectXmlMetaDataHelperAsync then
 * adds each project's XML metadata and each charge's XML members and images to the projects
 * already held by the ABrarerixApplication. Save methods go the other way: they serialise project
 * and charge objects back to disk, creating directories first and replacing whole files. Work on
 * UI-bound objects is marshalled to the main window thread through AppDataContext.BeginInvoke, and
 * most failures are logged to AppDataContext.LogBook with a short code instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;

using DraveLio.Messdaten.Repository;

using DraveLio.Model;
using DraveLio.Model.JSONTODEVICE;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.Model.Utilities;


namespace DraveLio.Messdaten.Repository
{
    /// <summary>
    /// Keeps no per-call state of its own. Every method works on the project, charge and settings
    /// objects passed in, or on the global AppDataContext, so one instance can serve any
    /// application object.
    /// </summary>
    public class BrarerixProjectMetaRepository : IProjectMetaRepository
    {
        #region Fields

        private List<ProjectMetaData> m_listProjectsMetaData = new List<ProjectMetaData>();

        private List<ABrarerixCharge> m_allChargeConfigData = new List<ABrarerixCharge>();


        #endregion


        #region Properties
        /// <summary>
        /// Used only by SaveChargeConfigData, which takes its directories from this view model's
        /// config data instead of from its own settings argument.
        /// </summary>
        private IDraveLioProViewModel MainViewModel => AppDataContext.MainViewModel;
        #endregion

        #region Methods


        /// <summary>
        /// Works project by project. It removes the project's metadata (which also removes each
        /// charge's metadata file), then removes each charge's metadata a second time; a missing
        /// file is skipped. Configuration files and project directories are left untouched.
        /// </summary>
        public void DeleteAllProjectsAndChargeXmlMetaData(ABrarerixApplication app)
        {
            string administration = app.BrarerixAppConfigData.AppSolutionMetaData;

            foreach (ABrarerixProject project in app.BrarerixProjects)
            {
                this.DeleteProjectMetaData(project, app.BrarerixAppConfigData);
                foreach (ABrarerixCharge charge in project.Charges)
                {
                    this.DeleteChargeMetaData(project, charge, app.BrarerixAppConfigData);
                }
            }
        }

        /// <summary>
        /// Returns the helper's task directly, so a caller awaiting it waits until the metadata has
        /// been applied on the main window thread.
        /// </summary>
        public Task LoadAllProjectXmlMetaDataAsync(ABrarerixApplication brarerixApp)
        {
            return this.LoadAllProjectXmlMetaDataHelperAsync(brarerixApp);
        }


        /// <summary>
        /// Awaits the dispatched delegate when called off the main window thread, so the returned
        /// task finishes only after the load has run. On the main thread the load runs inline and
        /// synchronously.
        /// </summary>
        public async Task LoadAllProjectXmlMetaDataHelperAsync(ABrarerixApplication app)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                await AppDataContext.BeginInvoke(new Action(() =>
                {
                    LoadAllProjectXmlMetaDataHelperFcn(app);
                }));
            }
            else
            {
                LoadAllProjectXmlMetaDataHelperFcn(app);
            }

            // The order matters: project metadata is applied first, then the charge metadata of
            // every project, and only after both succeed is the folder marked as loaded.
            void LoadAllProjectXmlMetaDataHelperFcn(ABrarerixApplication brarerixApp)
            {
                try
                {
                    this.DeserializeSolutionProjectsMetaData(brarerixApp);
                    this.UpdateAllProjectChargeMetaData(brarerixApp);
                    // Any exception thrown by either step skips this flag, so
                    // IsProjectFolderAlreadyLoaded stays as it was when loading fails.
                    brarerixApp.IsProjectFolderAlreadyLoaded = true;
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, so the awaiting caller sees a
                    // completed task even when loading failed.
                    AppDataContext.LogBook.LogEntry("DeserializeAllSolutionMetaData(3004WEX)", ex);
                }
            }
        }

        /// <summary>
        /// Task.Run places the work on a thread-pool thread, so SetDefaultSelectedProjectAndCharge
        /// normally takes its dispatch branch. The task therefore completes once the work is queued
        /// to the main thread, not once the selection has been applied.
        /// </summary>
        public Task SetDefaultSelectedProjectAndChargeAsync(ABrarerixApplication app)
        {
            return Task.Run(() =>
            {
                SetDefaultSelectedProjectAndCharge(app);
            });
        }

        /// <summary>
        /// Off the main window thread the BeginInvoke result is not awaited, so this method can
        /// return before the project and charge are selected. On the main thread the selection is
        /// made before it returns.
        /// </summary>
        public void SetDefaultSelectedProjectAndCharge(ABrarerixApplication brarerixApp)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                // Fire-and-forget dispatch: nothing in this method observes an exception thrown by
                // the queued delegate.
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    SetDefaultSelectedProjectAndChargeHelperFcn(brarerixApp);
                }));
            }
            else
            {
                SetDefaultSelectedProjectAndChargeHelperFcn(brarerixApp);
            }

        }

        /// <summary>
        /// Restores the selection saved in CurrentProjectUUID and CurrentChargeUUID. It selects the
        /// first project whose Uuid matches and has a non-empty InternalGUID, then the charge in it
        /// whose UUID matches. Example: with CurrentProjectUUID "A" and projects with Uuids "B" and
        /// "A", the first is skipped and the second is selected.
        /// </summary>
        private static void SetDefaultSelectedProjectAndChargeHelperFcn(ABrarerixApplication brarerixApp)
        {
            // A null application or an empty project list leaves the current selection unchanged.
            if (brarerixApp == null || brarerixApp.BrarerixProjects.Count == 0)
            {
                return;
            }

            bool isCurrentProjectInitDone = false;
            foreach (ABrarerixProject project in brarerixApp.BrarerixProjects)
            {
                // This check depends only on the application, so an empty CurrentProjectUUID makes
                // every iteration skip and nothing is selected.
                if (string.IsNullOrEmpty(brarerixApp.CurrentProjectUUID))
                {
                    continue;
                }

                if (project == null)
                {
                    continue;
                }

                string projectUUID = project.Uuid;
                // A project is selected only if both its InternalGUID and Uuid are non-empty and
                // the Uuid matches exactly (case-sensitive ordinal Equals).
                if (string.IsNullOrEmpty(project?.InternalGUID) || string.IsNullOrEmpty(project?.Uuid) 
                         || !projectUUID.Equals(brarerixApp?.CurrentProjectUUID))
                {
                    continue;
                }

                // The project is selected before any charge is matched. A matching project with no
                // matching charge stays selected, and the loop continues to later projects that
                // carry the same Uuid.
                brarerixApp?.SetProjectAsSelected(project);

                try
                {
                    // Charges are read from CurrentProject, which SetProjectAsSelected just set,
                    // rather than from the loop variable.
                    var charges = brarerixApp?.CurrentProject?.Charges;
                    if (charges == null)
                    {
                        return;
                    }

                    // Null charges and charges with an empty UUID are skipped. An empty
                    // CurrentChargeUUID skips every charge, so only the project gets selected.
                    foreach (var charge in charges)
                    {
                        if (charge == null)
                        {
                            continue;
                        }

                        // Both UUIDs must be non-empty, because the Equals call below is made on
                        // charge.UUID and compares it with the current charge UUID.
                        if (string.IsNullOrEmpty(charge.UUID) || string.IsNullOrEmpty(brarerixApp.CurrentChargeUUID))
                        {
                            continue;
                        }

                        bool isCurrentChargeUUdId = charge.UUID.Equals(brarerixApp.CurrentChargeUUID);
                        if (isCurrentChargeUUdId)
                        {
                            brarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(charge);
                            var displayMode = brarerixApp?.CurrentProject?.SelectedCharge?.DataDisplayMode;
                            if (displayMode != null)
                            {
                                brarerixApp.CurrentProject.SelectedCharge.DataDisplayMode = displayMode.Value;
                            }

                            var measmode = brarerixApp?.CurrentProject?.SelectedCharge?.MessModus;
                            if (measmode != null)
                            {
                                brarerixApp.CurrentProject.SelectedCharge.MessModus = measmode.Value;
                            }

                            // Setting this flag stops the outer loop as well, so the first project
                            // that yields a matching charge wins.
                            isCurrentProjectInitDone = true;
                            break;
                        }
                    }
                }
                catch (Exception qx)
                {
                    AppDataContext.LogBook.LogEntry("selected_project(2020(CAC40)", qx);
                }

                // Without this check the outer loop would keep going and could select another
                // project with the same Uuid after the charge was set.
                if (isCurrentProjectInitDone)
                { 
                    break;
                }
            }
        }

        /// <summary>
        /// Writes only the project's XML metadata, through SaveProjectMetaDataHelperFcn, which
        /// first repairs the SD card project config and logs any exception. The method reports true
        /// whatever the helper returns.
        /// </summary>
        public bool SaveProjectXmlMetaData(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            bool isOk = SaveProjectMetaDataHelperFcn(projectItem, settings);
            return true;
        }

        /// <summary>
        /// Order: the charge's config file is removed first (its path depends on the project type),
        /// then its XML metadata file, then whatever the charge itself deletes through
        /// DeleteChargeConfigAndCsvFiles.
        /// </summary>
        public void DeleteAllChargeContentsConfigCsvAndMetaData(ABrarerixProject item, ABrarerixCharge aBrarerixCharge, IAppDBSettings settings)
        {
            DeleteChargeConfig(item, aBrarerixCharge, settings);
            this.DeleteChargeMetaData(item, aBrarerixCharge, settings);
            aBrarerixCharge.DeleteChargeConfigAndCsvFiles(item);
        }

        /// <summary>
        /// For each project, saves its XML metadata, then handles each charge in its own try, so
        /// one failing charge is logged and the rest are still saved. It returns true even if some
        /// saves were logged as failures.
        /// </summary>
        public bool SaveProjectsXmlMetaData(ABrarerixApplication brarerixApp)
        {
            foreach (ABrarerixProject project in brarerixApp.BrarerixProjects)
            {
                try
                {
                    this.SaveProjectXmlMetaData(project, brarerixApp.BrarerixAppConfigData);
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("Repository(000001)", ex);
                }

                foreach (ABrarerixCharge charge in project.Charges)
                {
                    try
                    {
                        // Log and graph projects never get a full config rewrite here. A renamed
                        // charge only has the displayName field patched in its existing config
                        // file.
                        if (project is BrarerixLogProject || project is BrarerixGraphProject)
                        {
                            if (charge.HasChargeNameChanged)
                                this.SaveProjectChargeConfigData(project, charge, brarerixApp.BrarerixAppConfigData);
                        }
                        else
                        {
                            // For other project types a renamed charge gets its whole config
                            // regenerated by SaveChargeConfigData. An unrenamed DUMMY-mode charge
                            // only has its displayName patched, and any other charge keeps its
                            // config file as it is.
                            if (charge.HasChargeNameChanged)
                                this.SaveChargeConfigData(project, charge, brarerixApp.BrarerixAppConfigData);
                            else if (charge.MessModus == EMeasMode.DUMMY)
                            {
                                this.SaveProjectChargeConfigData(project, charge, brarerixApp.BrarerixAppConfigData);
                            }
                        }

                        // The charge metadata XML is rewritten for every charge whatever the
                        // branch above did, as long as that branch did not throw.
                        this.SaveChargeMetaData(project, charge, brarerixApp.BrarerixAppConfigData);
                    }
                    catch (Exception ex)
                    {
                        AppDataContext.LogBook.LogEntry("Repository(000002)", ex);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike SaveProjectsXmlMetaData, this also writes each project's .PRJ config (SD card and
        /// EEPROM only) and ignores HasChargeNameChanged. Charge configs are regenerated only for
        /// DUMMY-mode charges, while every charge's metadata is rewritten.
        /// </summary>
        public void SaveAllProjectConfigAndXmlMetaData(ABrarerixApplication brarerixApp)
        {
            if(brarerixApp == null)
            {
                return;
            }

            try
            {
                foreach (ABrarerixProject project in brarerixApp.BrarerixProjects)
                {
                    try
                    {
                        // Config is written before metadata because the metadata save first
                        // repairs fields inside the SD card project's config file.
                        this.SaveProjectConfigData(project, brarerixApp.BrarerixAppConfigData);
                        this.SaveProjectXmlMetaData(project, brarerixApp.BrarerixAppConfigData);
                    }
                    catch (Exception ex)
                    {
                        AppDataContext.LogBook.LogEntry("Repository(000001)", ex);
                    }

                    foreach (ABrarerixCharge charge in project.Charges)
                    {
                        try
                        {
                            // The cast always succeeds because project is already an
                            // ABrarerixProject, so only the DUMMY check filters here.
                            ABrarerixProject mainProject = project as ABrarerixProject;
                            if (mainProject != null && charge.MessModus == EMeasMode.DUMMY)
                            {
                                this.SaveChargeConfigData(mainProject, charge, brarerixApp.BrarerixAppConfigData);
                            }

                            this.SaveChargeMetaData(project, charge, brarerixApp.BrarerixAppConfigData);
                        }
                        catch (Exception ex)
                        {
                            AppDataContext.LogBook.LogEntry("Repository(000002)", ex);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("SaveAllProjectConfig(WERAT)", ex);
            }
        }

        /// <summary>
        /// Only SD card and EEPROM projects own a .PRJ file that this removes. Every other non-null
        /// project type just returns true.
        /// </summary>
        bool DeleteProjectConfig(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            if (projectItem == null)
            {
                return false;
            }

            if( projectItem is BrarerixSDCardProject || projectItem is BrarerixEEPromProject)
            {
                this.OnExecuteDeleteSDCardProject(projectItem, settings);
            }
          
            return true;
        }

        /// <summary>
        /// Builds the path from AppDataRootDirectory, the project's relative configuration
        /// directory and the upper-cased GUID with .PRJ. Example: GUID "ab12" gives ".../AB12.PRJ".
        /// A missing file is silently ignored.
        /// </summary>
        private void OnExecuteDeleteSDCardProject(ABrarerixProject projectItem,
            IAppDBSettings appSettings)
        {
            string projectFileNameWithOutPath = projectItem.GUID + ".PRJ";
            projectFileNameWithOutPath = projectFileNameWithOutPath.ToUpper();
            string projectRelativWay = projectItem.ProjectConfDirectoryRelativ;
            string projectFileNameWithPath = Path.Combine(appSettings.AppDataRootDirectory, projectRelativWay, projectFileNameWithOutPath);

            if (File.Exists(projectFileNameWithPath))
            {
                File.Delete(projectFileNameWithPath);
            }
        }

        /// <summary>
        /// Deletes in three stages. First every *.xml file in the project's metadata directory
        /// goes, with failures logged. Then the project's own metadata file goes, then each
        /// charge's metadata file. The last two stages are outside the try, so an I/O error there
        /// reaches the caller.
        /// </summary>
        public bool DeleteProjectMetaData(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            if (projectItem == null)
            {
                return false;
            }

            try
            {
                // A missing directory simply skips this stage; the project metadata file and
                // charge files are still handled below.
                string owpmdFilesBaseDirectory = projectItem.GetProjectXmlMetaDataDirectoryAbsolut();
                if (Directory.Exists(owpmdFilesBaseDirectory))
                {
                    string[] filePaths = Directory.GetFiles(owpmdFilesBaseDirectory, "*.xml");

                    foreach (string filePath in filePaths)
                    {
                        if (File.Exists(filePath))
                            File.Delete(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("eepromxml_file(3345QA)", ex);
            }

            // Deleted separately because this file need not lie in the directory cleared above.
            string projectXmlMetaDataFileNameAbsolut = projectItem.GetProjectXmlMetaDataFileNameAbsolut();
            if (File.Exists(projectXmlMetaDataFileNameAbsolut))
            {
                File.Delete(projectXmlMetaDataFileNameAbsolut);
            }

            // DeleteChargeMetaData returns without touching disk when a charge's file does not
            // exist.
            foreach (ABrarerixCharge charge in projectItem.Charges)
            {
                this.DeleteChargeMetaData(projectItem, charge, settings);
            }

            return true;
        }

        /// <summary>
        /// Order: config file, then metadata, then the project's directory. The result of each step
        /// is not checked, so it always returns true once it gets through without an exception.
        /// </summary>
        public bool DeleteProjectConfigAndMetaData(ABrarerixProject projectItem, IAppDBSettings settings)
        {
            DeleteProjectConfig(projectItem, settings);
            DeleteProjectMetaData(projectItem, settings);
            projectItem.DeleteProjectDirectory();
            return true;
        }

        /// <summary>
        /// Picks the file to delete by project type. SD card, EEPROM and H42 projects use the path
        /// the charge computes for itself, while log and graph projects use fixed CONF folders
        /// under AppsDbDirectory.
        /// </summary>
        public bool DeleteChargeConfig(ABrarerixProject projectItem, ABrarerixCharge selectedCharge, IAppDBSettings settings)
        {
            if (projectItem == null || selectedCharge == null)
            {
                return false;
            }

            // Checked first, so a type matching more than one test takes the SD card/EEPROM
            // branch.
            bool isItAnEditableDevice = (projectItem is BrarerixSDCardProject || projectItem is BrarerixEEPromProject);
            if (isItAnEditableDevice)
            {
                this.OnExecuteDeleteSDCardOrEEPromChargeProject(projectItem, selectedCharge, settings);
                return true;
            }

            if (projectItem is BrarerixLogProject)
            {
                this.OnExecuteDeleteLogProjectCharge(projectItem, selectedCharge, settings);
                return true;
            }

            if (projectItem is BrarerixGraphProject)
            {
                this.OnExecuteDeleteGraphProjectCharge(projectItem, selectedCharge, settings);
                return true;
            }

            if (projectItem is BrarerixH42Project)
            {
                this.OnExecuteDeleteSDCardOrEEPromChargeProject(projectItem, selectedCharge, settings);
                return true;
            }

            // Null arguments and unrecognised project types return false without touching disk.
            return false;
        }

        /// <summary>
        /// Deletes &lt;AppsDbDirectory&gt;\APP\LOG\CONF\&lt;GUID&gt;.CON with the name upper-cased.
        /// The project argument is not used, because the path depends only on the charge GUID.
        /// </summary>
        private void OnExecuteDeleteLogProjectCharge(ABrarerixProject projectItem, ABrarerixCharge selectedCharge,
            IAppDBSettings settings)
        {
            string projectLogConferenceFileNameWithOutPath = selectedCharge.GUID + ".CON";
            projectLogConferenceFileNameWithOutPath = projectLogConferenceFileNameWithOutPath.ToUpper();
            string projectLogConferenceFileNameWithPath = Path.Combine(settings.AppsDbDirectory, "APP\\LOG", "CONF", projectLogConferenceFileNameWithOutPath);
            if (File.Exists(projectLogConferenceFileNameWithPath))
            {
                File.Delete(projectLogConferenceFileNameWithPath);
            }
        }

        /// <summary>
        /// Same as the log variant, but under APP\GRAPH\CONF. A missing file is ignored.
        /// </summary>
        private void OnExecuteDeleteGraphProjectCharge(ABrarerixProject projectItem, ABrarerixCharge selectedCharge,
            IAppDBSettings settings)
        {
            string projectLogConferenceFileNameWithOutPath = selectedCharge.GUID + ".CON";
            projectLogConferenceFileNameWithOutPath = projectLogConferenceFileNameWithOutPath.ToUpper();
            string projectLogConferenceFileNameWithPath = Path.Combine(settings.AppsDbDirectory, "APP\\GRAPH", "CONF", projectLogConferenceFileNameWithOutPath);
            if (File.Exists(projectLogConferenceFileNameWithPath))
            {
                File.Delete(projectLogConferenceFileNameWithPath);
            }
        }

        /// <summary>
        /// The path comes from GetChargeConfigFileNameAbsolut with the owning project, so it
        /// follows whatever layout that project type defines.
        /// </summary>
        private void OnExecuteDeleteSDCardOrEEPromChargeProject(ABrarerixProject projectItem, ABrarerixCharge selectedCharge,
            IAppDBSettings appSettings)
        {
            string chargeConfConfigurationFileNameWithPath = selectedCharge.GetChargeConfigFileNameAbsolut(projectItem);

            if (File.Exists(chargeConfConfigurationFileNameWithPath))
            {
                File.Delete(chargeConfConfigurationFileNameWithPath);
            }
        }

        /// <summary>
        /// Copies stored members into an already-loaded charge only when its metadata XML exists. A
        /// missing file leaves the charge unchanged, and read or parse errors are logged as
        /// Repository(101).
        /// </summary>
        public void UpdateChargeMetaData(IAppDBSettings appSettings, ABrarerixProject currentProject, ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
            {
                return;
            }

            try
            {
                string chargeMetaDataXmlFileName = selectedCharge?.GetChargeMetaDataFileNameAbsolut(currentProject);
                if (File.Exists(chargeMetaDataXmlFileName))
                    this.UpdateMembersSelectedCharge(chargeMetaDataXmlFileName, selectedCharge, currentProject);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Repository(101)", ex);
            }
        }

        /// <summary>
        /// Refreshes archived GUIDs on the application, each project and each charge, then reloads
        /// charge metadata and finally selects the default project. Materialising the lists with
        /// ToList lets the loops keep running even if the collections change during the updates.
        /// </summary>
        private void UpdateAllProjectChargeMetaData(ABrarerixApplication brarerixApp)
        {
            brarerixApp.UpdateArchivedGuid();

            foreach (ABrarerixProject project in brarerixApp.BrarerixProjects.ToList()) // Materialize the collection
            {
                project?.UpdateArchivedGuid();
                foreach (ABrarerixCharge charge in project.Charges.ToList()) // Materialize the collection
                {
                    // Charges already marked as updated are skipped and keep their in-memory
                    // values.
                    if (charge.IsUpdateMetaData)
                    {
                        continue;
                    }

                    charge.UpdateArchivedGuid();

                    // Each call reads the metadata again and increments the counter. Example: a
                    // charge starting at 0 is re-read on 10 successive calls; on the tenth the
                    // counter reaches 10, the flag is set, and later calls skip it.
                    charge.CountReadMetadata += 1;
                    charge.IsUpdateMetaData = false;
                    this.UpdateChargeMetaData(brarerixApp.BrarerixAppConfigData, project, charge);

                    if (charge.CountReadMetadata >= 10)
                    {
                        charge.IsUpdateMetaData = true;
                    }
                }
            }

            // Runs after all charges are refreshed, so the default selection sees the loaded
            // metadata.
            brarerixApp.SetDefaultProjectSelected();
        }

        /// <summary>
        /// Deserialises the charge XML and copies a fixed set of members (display model, XAML
        /// document, description, data point count, images) into the live charge, then rebuilds its
        /// row and column descriptions. Members not listed here keep their in-memory values.
        /// </summary>
        static void UpdateMembersSelectedCharge(string chargeXmlConfigFileName, ABrarerixCharge charge, IBrarerixProject project)
        {
            if (charge == null)
            {
                return;
            }

            string contentChargeXml = File.ReadAllText(chargeXmlConfigFileName);
            ABrarerixCharge configChargeFromXml =
                SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(contentChargeXml);

            // The UUID guard applies only when both UUIDs are non-empty. If either is empty the
            // file is applied regardless; differing non-empty UUIDs leave the charge untouched.
            if (!string.IsNullOrEmpty(charge.UUID) && !string.IsNullOrEmpty(configChargeFromXml.UUID))
            {
                if (!charge.UUID.Equals(configChargeFromXml.UUID))
                {
                    return;
                }
            }

            charge.ChargeResourceDisplayModel = configChargeFromXml.ChargeResourceDisplayModel;
            charge.DocumentXaml = configChargeFromXml.DocumentXaml;
            charge.Description = configChargeFromXml.Description;
            charge.FormattedDataPointsCount = configChargeFromXml.FormattedDataPointsCount;

            // Gets the raw XML text, not the parsed object, and deserialises it a second time
            // itself.
            UpdateChargeImages(project, charge, contentChargeXml);

            charge?.InitializeRowColumnsDescription();
        }

        /// <summary>
        /// Adds image and report-image entries from the stored XML to the charge, but only when the
        /// charge UUID is non-empty and equals the stored UUID. SelectedImageIndex and
        /// ReportDefaultImages are copied even when the UUIDs differ.
        /// </summary>
        static void UpdateChargeImages(IBrarerixProject project, ABrarerixCharge charge, string contentChargeXml)
        {
            if (string.IsNullOrEmpty(contentChargeXml))
            {
                return;
            }
            ABrarerixCharge configChargeFromXml =
                SerializerUtils.DeserializeObjectXmlFormat<ABrarerixCharge>(contentChargeXml);
            // A file with no image list skips straight to the index and report images below.
            if (configChargeFromXml.ListeOfImageResources != null)
            {
                if (!string.IsNullOrEmpty(charge?.UUID) &&
                    charge.UUID.Equals(configChargeFromXml.UUID))
                {
                    foreach (var imageAssociatedToChargeItem in configChargeFromXml.ListeOfImageResources)
                    {
                        if (!imageAssociatedToChargeItem.IsDefaultImage())
                        {
                            // Repairs stale absolute paths. If the stored path no longer exists,
                            // the file name is looked up first in the project's image directory
                            // and then in <AppDataRootDirectory>\IMAGES.
                            if (!File.Exists(imageAssociatedToChargeItem.ImagePath))
                            {
                                string imageFullPath = project.GetAppImageFullDirectory();
                                imageFullPath = Path.Combine(imageFullPath, Path.GetFileName(imageAssociatedToChargeItem.ImagePath));
                                // Example: a stored path C:\old\pic.png that is gone becomes
                                // <imageDir>\pic.png if that exists, otherwise
                                // <AppDataRootDirectory>\IMAGES\pic.png if that exists. If neither
                                // exists the old path is kept.
                                if (File.Exists(imageFullPath))
                                {
                                    imageAssociatedToChargeItem.ImagePath = imageFullPath;
                                }
                                else
                                {
                                    imageFullPath = project.GetAppImageFullDirectory();
                                    imageFullPath = Path.Combine(project.AppDBSettings.AppDataRootDirectory, "IMAGES", Path.GetFileName(imageAssociatedToChargeItem.ImagePath));
                                    if (File.Exists(imageFullPath))
                                    {
                                        imageAssociatedToChargeItem.ImagePath = imageFullPath;
                                    }
                                }
                            }
                        }

                        // Every listed image is added, including default images and images whose
                        // path could not be repaired.
                        charge?.AddImageAssociatedToCharge(imageAssociatedToChargeItem);
                    }
                }
            }

            // Copied unconditionally, even when no images were added because the UUIDs differed.
            charge.SelectedImageIndex = configChargeFromXml.SelectedImageIndex;
            if (configChargeFromXml?.ListReportImages != null)
            {
                if (!string.IsNullOrEmpty(charge?.UUID) &&
                    charge.UUID.Equals(configChargeFromXml.UUID))
                {
                    foreach (var reportImage in configChargeFromXml.ListReportImages)
                        charge?.AddReportImage(reportImage);
                }
            }

            // Replaces the charge's report default images with the stored value, which may be
            // null.
            charge.ReportDefaultImages = configChargeFromXml.ReportDefaultImages;
        }
        /// <summary>
        /// Builds the charge's JSON config from the project and charge, fills in missing
        /// identifiers, picks a path by project type and writes the file, replacing any existing
        /// one. Returns the written config object, or null when an argument is null or any step
        /// throws (the exception is logged as Repository(105)).
        /// </summary>
        public AJsonChargeConfig SaveChargeConfigData(
            ABrarerixProject projectItem, ABrarerixCharge charge, IAppDBSettings settings)
        {
            try
            {
                if (projectItem == null || charge == null)
                {
                    return null;
                }

                AJsonChargeConfig chargeConfigJsonData = BrarerixProjectToJSONHelper.GetChargeJsonConfigurationData(projectItem, charge);
                // A uuid that is empty, contains "null" in any letter case, or is exactly "0" is
                // replaced by a random non-negative integer in decimal form.
                if (IsNullOrEmptyOrContainsNull(chargeConfigJsonData?.uuid) || chargeConfigJsonData.uuid.Equals("0"))
                {
                    chargeConfigJsonData.uuid = new Random().Next().ToString();
                }

                // Fills any sensor IDs left at 0 from the material list before the config is
                // serialised.
                PlausibilitätsCheckUpdateSensorIds(chargeConfigJsonData);

                if (this.IsNullOrEmptyOrContainsNull(chargeConfigJsonData.creationDate))
                {
                    chargeConfigJsonData.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                }

                // Paths come from the main view model's config data, not from the settings
                // parameter. The default below is the measurements project directory,
                // <dir>\<PROJECT GUID>\CONF\<CHARGE GUID>.MES, all upper-cased.
                IAppDBSettings settingsTmp = MainViewModel?.BrarerixAppConfigData;
                string directoryKonfigFilePath = settingsTmp.MeasurementsProjectDirectory;
                string projektGuid = projectItem.GUID.ToUpper();
                string chargenKonfigFileNameOutPath = charge.GUID + ".MES";
                chargenKonfigFileNameOutPath = chargenKonfigFileNameOutPath.ToUpper();
                string chargenKonfigFileNameWithPath = Path.Combine(directoryKonfigFilePath, projektGuid, "CONF", chargenKonfigFileNameOutPath);


                // SD card projects keep that default path, EEPROM projects use the same shape
                // under <AppDataRootDirectory>\EEPROM, and log and graph projects use a flat
                // <AppDataRootDirectory>\LOG or GRAPH\CONF\<GUID>.CON. Any other type keeps the
                // default.
                if (projectItem is BrarerixSDCardProject)
                {
                    directoryKonfigFilePath = settingsTmp.MeasurementsProjectDirectory;
                    projektGuid = projectItem.GUID.ToUpper();
                    chargenKonfigFileNameOutPath = charge.GUID + ".MES";
                    chargenKonfigFileNameOutPath = chargenKonfigFileNameOutPath.ToUpper();
                    chargenKonfigFileNameWithPath = Path.Combine(directoryKonfigFilePath, projektGuid, "CONF", chargenKonfigFileNameOutPath);

                }
                else if (projectItem is BrarerixEEPromProject)
                {
                    directoryKonfigFilePath = Path.Combine(settingsTmp.AppDataRootDirectory, "EEPROM");
                    projektGuid = projectItem.GUID.ToUpper();
                    chargenKonfigFileNameOutPath = charge.GUID + ".MES";
                    chargenKonfigFileNameOutPath = chargenKonfigFileNameOutPath.ToUpper();
                    chargenKonfigFileNameWithPath = Path.Combine(directoryKonfigFilePath, projektGuid, "CONF", chargenKonfigFileNameOutPath);
                }
                else if (projectItem is BrarerixLogProject)
                {
                    // Log and graph charge configs are not grouped per project. Every log charge
                    // of the application shares the one CONF folder, named by charge GUID alone.
                    directoryKonfigFilePath = Path.Combine(settingsTmp.AppDataRootDirectory, "LOG");
                    chargenKonfigFileNameOutPath = charge.GUID + ".CON";
                    chargenKonfigFileNameOutPath = chargenKonfigFileNameOutPath.ToUpper();
                    chargenKonfigFileNameWithPath = Path.Combine(directoryKonfigFilePath, "CONF", chargenKonfigFileNameOutPath);
                }
                else if (projectItem is BrarerixGraphProject)
                {
                    directoryKonfigFilePath = Path.Combine(settingsTmp.AppDataRootDirectory, "GRAPH");
                    chargenKonfigFileNameOutPath = charge.GUID + ".CON";
                    chargenKonfigFileNameOutPath = chargenKonfigFileNameOutPath.ToUpper();
                    chargenKonfigFileNameWithPath = Path.Combine(directoryKonfigFilePath, "CONF", chargenKonfigFileNameOutPath);
                }



                // Both the base directory and the file's own parent directory are created if
                // missing. For SD card and EEPROM projects these differ by the <PROJECT GUID>\CONF
                // levels.
                if (!Directory.Exists(directoryKonfigFilePath))
                {
                    AppDataContext.CreateDirectory(directoryKonfigFilePath);
                }

                string directoryKonfigFileName = Path.GetDirectoryName(chargenKonfigFileNameWithPath);
                if (!Directory.Exists(directoryKonfigFileName))
                {
                    AppDataContext.CreateDirectory(directoryKonfigFileName);
                }

                // Serialised before the old file is deleted, so a serialisation failure leaves the
                // existing file in place.
                string jsonTextValue = SerializerUtils.JsonSerializer(chargeConfigJsonData);
                if (File.Exists(chargenKonfigFileNameWithPath))
                {
                    File.Delete(chargenKonfigFileNameWithPath);
                }

                File.WriteAllText(chargenKonfigFileNameWithPath, jsonTextValue);
                return chargeConfigJsonData;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Repository(105)", ex);
            }

            return null;
        }

        /// <summary>
        /// Fills in a side's sensor type ID only when that side's sensor ID is 0 and its material
        /// ID is a valid number. The sensor is found through the material list for that material
        /// and side; if no sensor is found the ID stays 0.
        /// </summary>
        private static void PlausibilitätsCheckUpdateSensorIds(AJsonChargeConfig chargeConfigJsonData)
        {
            // A non-zero sensor ID is never overwritten, so IDs the user or device already set are
            // kept.
            if (
                chargeConfigJsonData.sensorIDL == 0 &&
                !chargeConfigJsonData.matIDL0.IsInvalidBrarerixNumber())
            {
                BrarerixMaterial leftMaterial = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfigJsonData.matIDL0);
                ASensor sensorLeft = BrarerixHolzListe.FindSensorByGivenMaterial(leftMaterial, ESensorSide.LEFT);
                if (sensorLeft != null)
                {
                    chargeConfigJsonData.sensorIDL = (int)sensorLeft.SensorTypId;
                }
            }

            if (
                chargeConfigJsonData.sensorIDR == 0 &&
                !chargeConfigJsonData.matIDR0.IsInvalidBrarerixNumber())
            {
                BrarerixMaterial mateRight = BrarerixHolzListe.GetMaterialObjectByMaterialId(chargeConfigJsonData.matIDR0);

                // Each side looks up the sensor with its own ESensorSide.
                ASensor sensorRight = BrarerixHolzListe.FindSensorByGivenMaterial(mateRight, ESensorSide.RIGHT);
                if (sensorRight != null)
                {
                    chargeConfigJsonData.sensorIDR = (int)sensorRight.SensorTypId;
                }
            }
        }

        /// <summary>
        /// Serialises the whole charge object to XML and replaces its metadata file. Returns false
        /// for a null charge or when any step throws (logged as Repository(202)), otherwise true.
        /// The path comes from the charge and project, not from the settings argument.
        /// </summary>
        public bool SaveChargeMetaData(
            ABrarerixProject currentProject, ABrarerixCharge selectedCharge, IAppDBSettings appSettings)
        {
            if (selectedCharge == null)
            {
                return false;
            }

            try
            {
                IAppDBSettings appSettingsTmp = AppDataContext.BrarerixApp.BrarerixAppConfigData;
                string chargeMetaDataXmlFileName = selectedCharge.GetChargeMetaDataFileNameAbsolut(currentProject);

                // Serialised before the old file is deleted, so a failed serialisation keeps the
                // previous metadata on disk.
                string chargeMetaDataXmlContent = SerializerUtils.SerializeXmlObject(selectedCharge);
                if (File.Exists(chargeMetaDataXmlFileName))
                {
                    File.Delete(chargeMetaDataXmlFileName);
                }

                File.WriteAllText(chargeMetaDataXmlFileName, chargeMetaDataXmlContent);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Repository(202)", ex);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Loads only the image-related parts of the charge XML (images, selected index, report
        /// images). The other members that UpdateMembersSelectedCharge copies are left as they are
        /// in memory.
        /// </summary>
        public void LoadChargeXmlMetadata(ABrarerixProject project, ABrarerixCharge charge)
        {
            try
            {
                if (project != null && charge != null)
                {
                    string chargeMetaDataXmlFileName = charge?.GetChargeMetaDataFileNameAbsolut(project);
                    if (File.Exists(chargeMetaDataXmlFileName))
                    {
                        string contentChargeXml = File.ReadAllText(chargeMetaDataXmlFileName);
                        UpdateChargeImages(project, charge, contentChargeXml);
                    }
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("DeserializeChargeImages(REP0994TS)", ex);
            }
        }

        /// <summary>
        /// Writes the JSON config first and the XML metadata second. It returns true whatever the
        /// two saves report.
        /// </summary>
        public bool SaveChargeConfigDataAndMetaData(ABrarerixProject brarerixSDCardProject, ABrarerixCharge charge,
            IAppDBSettings appSettings)
        {
            this.SaveChargeConfigData(brarerixSDCardProject, charge, appSettings);
            this.SaveChargeMetaData(brarerixSDCardProject, charge, appSettings);

            return true;
        }

        /// <summary>
        /// No try block, so an I/O error while deleting reaches the caller. A missing file counts
        /// as success.
        /// </summary>
        public bool DeleteChargeMetaData(ABrarerixProject currentProject, ABrarerixCharge selectedCharge,
            IAppDBSettings settings)
        {
            if (selectedCharge == null)
            {
                return false;
            }

            IAppDBSettings appSettingsTmp = AppDataContext.BrarerixApp.BrarerixAppConfigData;
            string chargeMetaDataXmlFileName = selectedCharge.GetChargeMetaDataFileNameAbsolut(currentProject);
            if (File.Exists(chargeMetaDataXmlFileName))
            {
                File.Delete(chargeMetaDataXmlFileName);
            }

            return true;
        }

        /// <summary>
        /// Applies the project's stored ProjectMetaData XML through SetProjectMeta. A missing file
        /// leaves the project unchanged, and read or parse errors are logged as Repository(403).
        /// </summary>
        public void LoadProjectXmlMetaData(ABrarerixProject project, IAppDBSettings settings)
        {
            if (project == null)
            {
                return;
            }

            try
            {
                string projectXmlMetaDataFileNameAbsolut = project.GetProjectXmlMetaDataFileNameAbsolut();

                if (File.Exists(projectXmlMetaDataFileNameAbsolut))
                {
                    string projectMetaDataFileValue = File.ReadAllText(projectXmlMetaDataFileNameAbsolut);
                    ProjectMetaData projectCharacteristic =
                        SerializerUtils.DeserializeObjectXmlFormat<ProjectMetaData>(projectMetaDataFileValue);
                    project?.SetProjectMeta(projectCharacteristic);
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Repository(403)", e);
            }
        }

        /// <summary>
        /// Writes the .PRJ JSON for SD card and EEPROM projects only. Other types return true
        /// without writing anything, a null project returns false, and an exception is logged and
        /// returns false.
        /// </summary>
        public bool SaveProjectConfigData(
            ABrarerixProject projectItem, IAppDBSettings appSettings)
        {
            if (projectItem == null)
            {
                return false;
            }

            // Log, graph, H42 and other project types have no project-level config file here, so
            // they count as success.
            if (!(projectItem is BrarerixSDCardProject) && !(projectItem is BrarerixEEPromProject))
            {
                return true;
            }

            try
            {
                string projectXmlFileName = Path.Combine(appSettings.AppDataRootDirectory, projectItem.ConfileFileNameRelativ);
                string projectConfigDirectoryName = Path.GetDirectoryName(projectXmlFileName);
                if (!Directory.Exists(projectConfigDirectoryName))
                {
                    AppDataContext.CreateDirectory(projectConfigDirectoryName);
                }

                if (!Directory.Exists(appSettings.MeasurementsProjectDirectory))
                {
                    AppDataContext.CreateDirectory(appSettings.MeasurementsProjectDirectory);
                }

                if (!Directory.Exists(appSettings.MeasurementsProjectConfDirectory))
                {
                    AppDataContext.CreateDirectory(appSettings.MeasurementsProjectConfDirectory);
                }

                // An SD card JSON object is the default. EEPROM projects get the EEPROM variant
                // with an index taken from the project's GUID.
                AJSONProject jsconDataProject = new JSONSDCardProject();
                if (projectItem is BrarerixEEPromProject)
                {
                    jsconDataProject = new JSONEEPROMProject();
                    (jsconDataProject as JSONEEPROMProject).index = projectItem.GetProjectIndexBaseOnGuid();
                }

                jsconDataProject.GUID = projectItem.GUID;
                jsconDataProject.displayName = projectItem.Name;
                // Booleans are stored as 0/1 integers, the form the loaders read back with "== 0 ?
                // false : true".
                jsconDataProject.isLastSelected = (projectItem.IsCurent == false ? 0 : 1);
                jsconDataProject.isCreatedByDraveLio = (projectItem.IsCreatedByDraveLio == false ? 0 : 1);
                jsconDataProject.uuid = string.IsNullOrEmpty(projectItem.Uuid) ? new Random().Next().ToString() : projectItem.Uuid;
                // A missing creation date is set to now and written back to the project, so later
                // saves reuse the same date instead of a fresh one.
                DateTime? creationDate = !projectItem.DateProjectCreation.HasValue ? DateTime.Now : projectItem.DateProjectCreation;
                projectItem.DateProjectCreation = creationDate;
                jsconDataProject.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(creationDate);

                string projectFileNameWithOutPath = projectItem.GUID + ".PRJ";
                projectFileNameWithOutPath = projectFileNameWithOutPath.ToUpper();
                // SD card .PRJ files go to MeasurementsProjectConfDirectory and EEPROM ones to
                // <AppDataRootDirectory>\EEPROM\CONF. File names are the upper-cased GUID plus
                // .PRJ.
                string proJectFileNameWithPath = appSettings.MeasurementsProjectConfDirectory;
                if (projectItem is BrarerixEEPromProject)
                {
                    proJectFileNameWithPath = Path.Combine(appSettings.AppDataRootDirectory, "EEPROM", "CONF");
                }

                proJectFileNameWithPath = Path.Combine(proJectFileNameWithPath, projectFileNameWithOutPath);
                string jsonTextValue = SerializerUtils.JsonSerializer(jsconDataProject);
                File.WriteAllText(proJectFileNameWithPath, jsonTextValue);
                return true;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Repository(50333)", ex);
            }

            return false;
        }


        /// <summary>
        /// Builds one EEPROM project object per .PRJ file in
        /// &lt;AppsDbDirectory&gt;\APP\EEPROM\CONF, loads its XML metadata and hands it to
        /// app.TryAdd. Each file has its own try, so one bad file is logged and the rest still
        /// load. A missing directory throws out of Directory.GetFiles to the caller.
        /// </summary>
        void DeserializeSolutionEEPROMProjects(ABrarerixApplication app)
        {
            IAppDBSettings configSetting = app.BrarerixAppConfigData;
            string eepromProjectFilePath = Path.Combine(configSetting.AppsDbDirectory, "APP\\EEPROM\\CONF");
            string[] eepromProjectConfigFilePathValues = Directory.GetFiles(eepromProjectFilePath);

            foreach (string projectConfigFileNameWithPath in eepromProjectConfigFilePathValues)
            {
                try
                {
                    string projectFileExtension = Path.GetExtension(projectConfigFileNameWithPath);
                    // Only a non-empty extension other than .PRJ (any case) is skipped. Example:
                    // "A.prj" is read, "A.txt" is skipped, and a file with no extension is read as
                    // well.
                    if (!string.IsNullOrEmpty(projectFileExtension) && !projectFileExtension.ToUpper().Equals(".PRJ"))
                    {
                        continue;
                    }

                    string jsonProjectTextData = File.ReadAllText(projectConfigFileNameWithPath);
                    JSONEEPROMProject deserializingProjects =
                        SerializerUtils.DeserializeJsonData<JSONEEPROMProject>(jsonProjectTextData);
                    // A missing uuid is generated and saved straight back into the file, so the
                    // project keeps the same uuid on the next load.
                    if (deserializingProjects != null && string.IsNullOrEmpty(deserializingProjects.uuid))
                    {
                        Random random = new Random();
                        deserializingProjects.uuid = random.Next().ToString();
                        string jsonTextValue = SerializerUtils.JsonSerializer(deserializingProjects);
                        File.WriteAllText(projectConfigFileNameWithPath, jsonTextValue);
                    }

                    // The flag is true when the stored date does not parse. The date is then
                    // replaced with now and the file rewritten, so later loads get a stable date.
                    bool isOk = ModelUtilities.ParseDateTimeFromString(deserializingProjects.creationDate) == null;
                    if (isOk)
                    {
                        deserializingProjects.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        string jsonTextValue = SerializerUtils.JsonSerializer(deserializingProjects);
                        File.WriteAllText(projectConfigFileNameWithPath, jsonTextValue);
                    }

                    // The date has just been repaired, so the fallback to now applies only if the
                    // freshly written string still fails to parse.
                    DateTime projectDateTime = ModelUtilities.ParseDateTimeFromString(deserializingProjects.creationDate) ?? DateTime.Now;
                    BrarerixEEPromProject eePromProject = new BrarerixEEPromProject(app.BrarerixAppConfigData, projectDateTime, "EEPROM");
                    eePromProject.SetNewProjectGUID(deserializingProjects.GUID);
                    eePromProject.IsCurent = (deserializingProjects.isLastSelected == 0 ? false : true);
                    eePromProject.IsCreatedByDraveLio = (deserializingProjects.isCreatedByDraveLio == 0 ? false : true);
                    eePromProject.Name = deserializingProjects.displayName;
                    eePromProject.DateProjectCreation = projectDateTime;
                    eePromProject.Uuid = deserializingProjects.uuid;
                    eePromProject.SetNewProjectGUID(deserializingProjects.GUID);
                    this.LoadProjectXmlMetaData(eePromProject, app.BrarerixAppConfigData);

                    // The project is fully populated, including XML metadata, before it is offered
                    // to the application.
                    app.TryAdd(eePromProject);
                }
                catch (Exception e)
                {
                    AppDataContext.LogBook.LogEntry("Repository(701)", e);
                }
            }
        }

        /// <summary>
        /// Off the main window thread the work is queued and not awaited, so this returns before
        /// the metadata is applied. From LoadAllProjectXmlMetaDataHelperAsync it is already on the
        /// main thread and runs inline.
        /// </summary>
        private void DeserializeSolutionProjectsMetaData(ABrarerixApplication brarerixApp)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    this.DeserializeProjectMetaData(brarerixApp);
                }));
            }
            else
            {
                this.DeserializeProjectMetaData(brarerixApp);
            }
        }

        /// <summary>
        /// Loads XML metadata for every project already held by the application. ToList takes a
        /// snapshot first, so the loop does not enumerate the live collection while metadata is
        /// applied.
        /// </summary>
        private void DeserializeProjectMetaData(ABrarerixApplication brarerixApp)
        {
            if (brarerixApp?.BrarerixProjects != null)
            {
                foreach (ABrarerixProject project in brarerixApp.BrarerixProjects.ToList()) //Materialize the collection
                {
                    this.LoadProjectXmlMetaData(project, brarerixApp.BrarerixAppConfigData);
                }
            }
        }

        /// <summary>
        /// Same flow as the EEPROM loader, but for &lt;AppsDbDirectory&gt;\APP\PROJECTS\CONF. It
        /// creates SD card projects through app.CreateAProject.
        /// </summary>
        void DeserializeSolutionSDCardProjects(ABrarerixApplication app)
        {
            IAppDBSettings configSetting = app.BrarerixAppConfigData;
            string sdCardProjectFilePath = Path.Combine(configSetting.AppsDbDirectory, "APP\\PROJECTS\\CONF");
            string[] sdcardProjectConfigFilePathValues = Directory.GetFiles(sdCardProjectFilePath);

            foreach (string projectConfigFileNameWithPath in sdcardProjectConfigFilePathValues)
            {
                try
                {
                    string projectFileExtension = Path.GetExtension(projectConfigFileNameWithPath);
                    if (!string.IsNullOrEmpty(projectFileExtension) &&
                        !projectFileExtension.ToUpper().Equals(".PRJ"))
                    {
                        continue;
                    }

                    string jsonProjectTextData = File.ReadAllText(projectConfigFileNameWithPath);
                    // The raw file text goes through GetJsonDataFromStartAndClosingTag before
                    // parsing. The EEPROM loader parses the text as read.
                    jsonProjectTextData = SerializerUtils.GetJsonDataFromStartAndClosingTag(jsonProjectTextData);

                    JSONSDCardProject deserializingProjects =
                        SerializerUtils.DeserializeJsonData<JSONSDCardProject>(jsonProjectTextData);
                    if (deserializingProjects != null && string.IsNullOrEmpty(deserializingProjects.uuid))
                    {
                        Random random = new Random();
                        deserializingProjects.uuid = random.Next().ToString();
                        string jsonTextValue = SerializerUtils.JsonSerializer(deserializingProjects);
                        File.WriteAllText(projectConfigFileNameWithPath, jsonTextValue);
                    }

                    bool isOk = ModelUtilities.ParseDateTimeFromString(deserializingProjects.creationDate) == null;
                    if (isOk)
                    {
                        deserializingProjects.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                        string jsonTextValue = SerializerUtils.JsonSerializer(deserializingProjects);
                        File.WriteAllText(projectConfigFileNameWithPath, jsonTextValue);
                    }

                    // Created with the current time; the creation date is then replaced by the
                    // file's date, or by now if that fails to parse.
                    ABrarerixProject sdCardProject = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "");
                    sdCardProject.SetNewProjectGUID(deserializingProjects.GUID);
                    sdCardProject.IsCurent = (deserializingProjects.isLastSelected == 0 ? false : true);
                    sdCardProject.IsCreatedByDraveLio = (deserializingProjects.isCreatedByDraveLio == 0 ? false : true);
                    sdCardProject.Name = deserializingProjects.displayName;
                    sdCardProject.DateProjectCreation = ModelUtilities.ParseDateTimeFromString(deserializingProjects.creationDate) ?? DateTime.Now;
                    sdCardProject.Uuid = deserializingProjects.uuid;
                    this.LoadProjectXmlMetaData(sdCardProject, app.BrarerixAppConfigData);

                    app.TryAdd(sdCardProject);
                }
                catch (Exception e)
                {
                    AppDataContext.LogBook.LogEntry("Repository(710)", e);
                }
            }
        }

        /// <summary>
        /// Any file at all in &lt;AppsDbDirectory&gt;\APP\GRAPH produces exactly one graph project
        /// named "projectGraph", and an empty folder produces none. No file content is read here
        /// apart from the project's XML metadata.
        /// </summary>
        void DeserializeSolutionGraphProjects(ABrarerixApplication app)
        {
            IAppDBSettings configSetting = app.BrarerixAppConfigData;
            string directoary = Path.Combine(configSetting.AppsDbDirectory, "APP\\GRAPH");
            string[] graphProjectConfigFilePathValues = Directory.GetFiles(directoary);
            if (graphProjectConfigFilePathValues.Length != 0)
            {
                BrarerixGraphProject brarerixGraphProject = new BrarerixGraphProject(app.BrarerixAppConfigData, "projectGraph");
                this.LoadProjectXmlMetaData(brarerixGraphProject, configSetting);
                app.TryAdd(brarerixGraphProject);
            }
        }

        /// <summary>
        /// A null project counts as nothing to save and returns true. An exception from the save is
        /// logged and returns false.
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
                AppDataContext.LogBook.LogEntry("SaveProjectMetaDataHelperFcn(505)", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Repairs the SD card config file first, then maps the project to ProjectMetaData and
        /// writes it as XML, creating the metadata directory and the file's parent directory if
        /// missing. WriteAllText replaces any existing file.
        /// </summary>
        private void SaveProjectMetaDataFcn(ABrarerixProject project, IAppDBSettings settings)
        {
            this.PruefeObNullCharachtersInStringEnthaltenSind(project, settings);

            ProjectMetaData projectCharacteristic = ProjectMetaData.MapProjectMetaData(project);
            string projectMetaDataDirectory = project.GetProjectXmlMetaDataDirectoryAbsolut();

            if (!Directory.Exists(projectMetaDataDirectory))
            {
                AppDataContext.CreateDirectory(projectMetaDataDirectory);
            }

            string projectXmlMetaDataFileNameAbsolut = project.GetProjectXmlMetaDataFileNameAbsolut();

            if (!Directory.Exists(Path.GetDirectoryName(projectXmlMetaDataFileNameAbsolut)))
            {
                AppDataContext.CreateDirectory(Path.GetDirectoryName(projectXmlMetaDataFileNameAbsolut));
            }

            string projectMetaDataFileValue = SerializerUtils.SerializeXmlObject(projectCharacteristic);
            File.WriteAllText(projectXmlMetaDataFileNameAbsolut, projectMetaDataFileValue);
        }

        /// <summary>
        /// For SD card projects with an existing config file, replaces a creation date, display
        /// name or uuid that is empty or contains "null". They become now, the project GUID, and a
        /// random integer respectively. The file is rewritten only if at least one field changed,
        /// and errors are logged instead of thrown.
        /// </summary>
        private void PruefeObNullCharachtersInStringEnthaltenSind(ABrarerixProject project, IAppDBSettings appSettings)
        {
            try
            {
                if (project is BrarerixSDCardProject)
                {
                    bool isUpdatePerformed = false;
                    // Reads the file through the project's relative config file name, and strips
                    // it with GetJsonDataFromStartAndClosingTag like the SD card loader does.
                    string projectFileNameWithtPath = Path.Combine(appSettings.AppDataRootDirectory, project.ConfileFileNameRelativ);
                    if (File.Exists(projectFileNameWithtPath))
                    {
                        string jsonProjectTextData = File.ReadAllText(projectFileNameWithtPath);
                        jsonProjectTextData = SerializerUtils.GetJsonDataFromStartAndClosingTag(jsonProjectTextData);
                        JSONSDCardProject deserializingProjects =
                            SerializerUtils.DeserializeJsonData<JSONSDCardProject>(jsonProjectTextData);

                        if (this.IsNullOrEmptyOrContainsNull(deserializingProjects.creationDate))
                        {
                            deserializingProjects.creationDate = ModelUtilities.ConvertDateTimeToStringDateTime(DateTime.Now);
                            isUpdatePerformed = true;
                        }

                        if (this.IsNullOrEmptyOrContainsNull(deserializingProjects.displayName))
                        {
                            deserializingProjects.displayName = project.GUID;
                            isUpdatePerformed = true;
                        }

                        if (this.IsNullOrEmptyOrContainsNull(deserializingProjects.uuid))
                        {
                            Random random = new Random();
                            deserializingProjects.uuid = random.Next().ToString();
                            isUpdatePerformed = true;
                        }

                        // The file is left byte-for-byte unchanged when every field was already
                        // usable.
                        if (isUpdatePerformed)
                        {
                            string jsonTextValue = SerializerUtils.JsonSerializer(deserializingProjects);
                            File.WriteAllText(projectFileNameWithtPath, jsonTextValue);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("PruefeObNullCharachters(404)", e);
            }
        }

        /// <summary>
        /// Returns true for null, empty, or any text containing "null" in any letter case. Example:
        /// "NULL", "null-1" and "Annulled" are all true, while "2021" is false.
        /// </summary>
        private bool IsNullOrEmptyOrContainsNull(string inputString)
        {
            bool isOk = string.IsNullOrEmpty(inputString);
            if (isOk)
            {
                return true;
            }

            // ToLower makes the match case-insensitive, so values a serialiser wrote as "Null" or
            // "NULL" are caught too.
            if (inputString.ToLower().Contains("null"))
            {
                return true;
            }

            return isOk;
        }

        /// <summary>
        /// Writes the .PRJ config (SD card and EEPROM only) and then the XML metadata; the results
        /// of both calls are ignored.
        /// </summary>
        public void SaveProjectConfigAndMetaData(ABrarerixProject projectNew, IAppDBSettings settings)
        {
            this.SaveProjectConfigData(projectNew, settings);
            this.SaveProjectXmlMetaData(projectNew, settings);
        }

        /// <summary>
        /// Changes only the displayName field of an existing charge config and keeps every other
        /// key as stored. If the config file does not exist, nothing is written.
        /// </summary>
        public void SaveProjectChargeConfigData(IBrarerixProject project, ABrarerixCharge charge,
            IAppDBSettings settings)
        {
            string chargeConfigFileNameuser = charge.GetChargeConfigFileNameAbsolut(project);
            if (!File.Exists(chargeConfigFileNameuser))
            {
                return;
            }

            string configFile = File.ReadAllText(chargeConfigFileNameuser);
            var ser = new JavaScriptSerializer();
            // JavaScriptSerializer turns a JSON object into a Dictionary<string, object>, which is
            // why string indexing works on the dynamic result.
            dynamic jsonObject = ser.Deserialize<object>(configFile);
            // Sets the key whether or not it was already present, so the rename is written even
            // into configs that had no displayName.
            jsonObject["displayName"] = charge.Name;
            string oobjectToSerialize = ser.Serialize(jsonObject);
           
            if (File.Exists(chargeConfigFileNameuser))
            {
                File.Delete(chargeConfigFileNameuser);
                File.WriteAllText(chargeConfigFileNameuser, oobjectToSerialize);
            }
        }
        #endregion
    }
}
