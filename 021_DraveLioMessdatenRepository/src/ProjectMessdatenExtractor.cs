/*
 * Extracts and loads project and charge data for the application: JSON and config metadata for the
 * various device project kinds, CSV measurement files of standard projects, and the measurement
 * data of every charge in a selected project. The parsing itself is delegated to
 * IChargeMessdatenExtractorService, and XML metadata loading and default selection to
 * IProjectMetaRepository; both are resolved from DialogIoc at each use. Synchronous workers are
 * wrapped in Task.Run or Task.Factory.StartNew, while collection and charge-state updates are
 * handed to AppDataContext.BeginInvoke when they run off the main window thread. Order matters:
 * metadata extraction precedes the repository load, configs precede CSV extraction, and a charge's
 * CSV load precedes the marking of its measurement type. The class also copies an import folder
 * into the application database directory through a temporary staging folder, and syncs
 * additional-sensor selections across charges.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Core;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.Model.Sensors;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DraveLio.Messdaten.Repository
{
    public class ProjectMessdatenExtractor : IProjectMessdatenExtractor
    {
        /// <summary>
        /// Resolved again from the container on every access rather than cached, so each use gets
        /// whatever instance DialogIoc hands out at that moment.
        /// </summary>
        private IChargeMessdatenExtractorService service => DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();

        public Task ExtractAllStandardProjectsChargeCsvMessDataAsync(IBrarerixApplication brarerixApp)
        {
            // Runs the blocking CSV extraction on a thread-pool thread; any exception it throws
            // surfaces only when the returned task is awaited.
            return Task.Run(() => ExtractChargeCsvMessdaten(brarerixApp));
        }

        public async Task ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync(ICH17Application brarerixApp)
        {
            Guards.ValidateArgumentNullException(brarerixApp);
            Guards.ValidateArgumentNullException(brarerixApp);
            // The first pass reads SD-card projects from <AppDataRootDirectory>\PROJECTS\CONF, and
            // the second pass reads EEPROM projects from <AppDataRootDirectory>\EEPROM\CONF.
            var rootDirectory = Path.Combine(brarerixApp.BrarerixAppConfigData.AppDataRootDirectory, "PROJECTS", "CONF");
            await service.ExtractAllStandardProjectsMetaDataAsync<JSONSDCardProject, BrarerixSDCardProject>(brarerixApp, rootDirectory);

            rootDirectory = Path.Combine(brarerixApp.BrarerixAppConfigData.AppDataRootDirectory, "EEPROM", "CONF");
            await service.ExtractAllStandardProjectsMetaDataAsync<JSONEEPROMProject, BrarerixEEPromProject>(brarerixApp, rootDirectory);

            // Charge config metadata is extracted after both project passes, then log and graph
            // projects; each step is awaited, so they never overlap.
            await service.ExtractAllStandardProjectsChargeConfMetaDataAsync(brarerixApp);

            await service.ExtractLogProjectsChargeConfigMetadataAsync(brarerixApp);

            await service.ExtractGraphProjectsChargeConfMetadataAsync(brarerixApp);

            var repository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            // The XML metadata load runs only after all five extraction steps have finished.
            await repository?.LoadAllProjectXmlMetaDataAsync(brarerixApp as ABrarerixApplication);
            // Resets the progress bar once the whole sequence completes.
            brarerixApp?.ProgressBar?.SetProgressValue(0);
        }

        /// <summary>
        /// Only standard projects carry CSV measurement folders; other project kinds are skipped.
        /// This throws if the application is not an ABrarerixApplication.
        /// </summary>
        private void ExtractChargeCsvMessdaten(IBrarerixApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;
            foreach (var project in brarerixApp.BrarerixProjects)
            {
                // Pattern match filters the project list and supplies the typed project in a
                // single step.
                if (project is AStandardProject prj)
                    ExtractCsvRawMessdaten(brarerixApp, prj);
            }
        }

        public async Task ExtractAllH42ChargenConfigAndCsvDatenAsync(IBlueSeriesApplication app)
        {
            // Configs are awaited before CSV extraction starts, so the CSV pass sees the charges
            // created from the configs.
            await ExtractAllH42ChargenOnlyConfigsAsync(app);
            await ExtractAllH42OnlyChargeCsvAsync(app);
        }
        public async Task ExtractAllH42ChargenOnlyConfigsAsync(IBlueSeriesApplication app)
        {
            var extractor = DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();
            var brarerixApp = app as ABrarerixApplication;
            var rootDirectory = brarerixApp.BrarerixAppConfigData.AppDataRootDirectory;
            rootDirectory = Path.Combine(rootDirectory, "PROJECTS", "CONF");
            // H42 projects share the PROJECTS\CONF root with SD-card projects but are deserialized
            // as JsonH42Project into BrarerixH42Project.
            await extractor.ExtractAllStandardProjectsMetaDataAsync<JsonH42Project, BrarerixH42Project>(brarerixApp, rootDirectory);

            await extractor.ExtractAllStandardProjectsChargeConfMetaDataAsync(brarerixApp);
        }

        public async Task ExtractAllH42OnlyChargeCsvAsync(IBlueSeriesApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;
            // Delegates to the thread-pool CSV extraction, which walks every standard project of
            // the application, not just H42 ones.
            await ExtractAllStandardProjectsChargeCsvMessDataAsync(brarerixApp);
        }

        public async Task ReadAllBrarerixProjectsAndChargeMetaDataAsync(IBrarerixApplication brarerixApp)
        {
            if (brarerixApp == null) { throw new ArgumentNullException($"The parameter \"{brarerixApp}\" must not be null!"); }
            var repository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            // Default selection depends on the metadata just loaded, so these two awaits must stay
            // in this order.
            await repository?.LoadAllProjectXmlMetaDataAsync(brarerixApp as ABrarerixApplication);

            await repository?.SetDefaultSelectedProjectAndChargeAsync(brarerixApp as ABrarerixApplication);
        }

        /// <summary>
        /// Adds through TryAdd; when called off the main window thread, the add is handed to
        /// AppDataContext.BeginInvoke instead of touching the collection directly.
        /// </summary>
        private void AddProjectToList(ICoreCollection<ABrarerixProject> brarerixApp, ABrarerixProject projectLogNew)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(() => brarerixApp.TryAdd(projectLogNew)));
            }
            else
            {
                brarerixApp.TryAdd(projectLogNew);
            }
        }

        /// <summary>
        /// Extracts the measurement data of every csv file within the csv directory of the project.
        /// 2020-06-28
        /// </summary>
        /// <param name="projectIn"></param>
        public void ExtractCsvRawMessdaten(IBrarerixApplication brarerixApp, IStandardProject projectIn)
        {
            var project = projectIn as AStandardProject;
            // Also throws when projectIn is a non-null object that is not an AStandardProject,
            // because the cast then yields null.
            if (project == null) { throw new ArgumentNullException($"The parameter \"{project}\" cannot be null!"); }
            string projDir = project.GetProjectDirectoryRelativ();

            string appDBDir = brarerixApp.BrarerixAppConfigData.AppsDbDirectory;
            string prjDir = Path.Combine(appDBDir, projDir, project.GUID);
            // The whole combined path, including AppsDbDirectory, is upper-cased; for example
            // "C:\Db" + "Sd" + "ab12" becomes "C:\DB\SD\AB12", and CSV files are then searched in
            // "C:\DB\SD\AB12\CSV".
            prjDir = prjDir.ToUpper();

            string measDir = Path.Combine(prjDir, "CSV");
            bool directoryExist = Directory.Exists(measDir);
            bool anyCsvFileExist = false;
            string[] andTheStarOs = null;
            if (directoryExist)
            {
                // Only files matching *.csv directly in the CSV folder are taken; subfolders are
                // not searched.
                andTheStarOs = Directory.GetFiles(measDir, "*.csv");
                anyCsvFileExist = andTheStarOs.Length > 0;
            }
            if ((directoryExist == true) && (anyCsvFileExist == true))
            {
                if (andTheStarOs != null)
                    for (int i = 0; i < andTheStarOs.Length; i++)
                    {
                        var measFile = andTheStarOs[i];
                        // Re-checks each path because a file can disappear between the listing and
                        // its turn in the loop.
                        var fileExist = File.Exists(measFile);
                        if (fileExist)
                            DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>()
                                .ExtractChargeCSvMessdatenAsync(brarerixApp, brarerixApp.ShouldLoadRawCsvMessdaten, measFile, project).Wait();
                    }
                // The view mode switches to CSV measurement data only when the folder existed and
                // held at least one CSV file, even if every file vanished before extraction.
                brarerixApp.ActualProjectViewModus = EProjectViewModus.CsvMeasurementData;
            }
        }

        private bool IsSensorResistive(ASensor sensor)
        {
            // True for SensorResistanceWood and any type derived from it.
            return sensor is SensorResistanceWood;
        }
        private EChargeConfigType GetChargeConfigurationType(IBrarerixApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;
            var eConfigType = EChargeConfigType.H32;
            if (brarerixApp?.CurrentProject?.SelectedCharge != null)
            {
                // Compares exact runtime types, so subclasses of these project types fall through
                // to the H32 default.
                if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixSDCardProject))
                    eConfigType = EChargeConfigType.H32;
                else if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixLogProject))
                    eConfigType = EChargeConfigType.H42;
                else if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixGraphProject))
                    eConfigType = EChargeConfigType.G32;
                else if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixEEPromProject))
                    eConfigType = EChargeConfigType.H32EEPROM;
                else eConfigType = EChargeConfigType.H32;
            }
            // Also H32 when there is no application, no current project, or no selected charge.
            return eConfigType;
        }

        public async Task LoadMeasurementDataAndUpdateChargeAsync(IBrarerixApplication brarerixApp, IBrarerixProject project)
        {
            // Any exception from either step is logged and swallowed, so the returned task
            // completes normally even when loading fails.
            try
            {
                await LoadMeasurentChargeRawDataOfCurrentSelectedProjectAsync(project);
                await CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(brarerixApp);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("LoadMeasurementDataAndUpdateChargeTypeAsync(401x)", ex);
            }
        }

        private async Task LoadMeasurentChargeRawDataOfCurrentSelectedProjectAsync(IBrarerixProject projectIn)
        {
            var project = projectIn as ABrarerixProject;
            if (project == null) { return; }
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            if (viewModel?.BrarerixApp == null) { return; }
            // Raw CSV loading is switched on for the application before the guards below run, so
            // it stays on even if the method returns early.
            viewModel.BrarerixApp.ShouldLoadRawCsvMessdaten = true;

            // Acts as a reentrancy guard: a second call for the same project returns while a load
            // is still running.
            if (project?.IsLoadMeasurementStarted == true) { return; }
            if (project?.Charges == null) { return; }
            try
            {
                project?.SetIsLoadMeasurementStarted(true);

                await LoadMeasurementChargeDataOfSelectedChargeAsync(project, true);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("LoadMeasurentChargeDataOfCurrentSelectedProject()", ex);
            }

            viewModel.BrarerixApp.ProgressBar.UpdatingLabel = string.Empty;
            // Reached even when the load threw, because the catch above swallows the exception, so
            // the started flag is always cleared.
            project?.SetIsLoadMeasurementStarted(false);
            // The details-updating event is published only while the flag is still false; this
            // method sets it but never resets it.
            if (AppDataContext.ISCurrentActionAlreadyLaunched == false)
            {
                AppDataContext.ISCurrentActionAlreadyLaunched = true;
                AppDataContext.Events.PublishChargeDetailsUpdating(project?.SelectedCharge);
            }
        }

        /// <summary>
        /// Tries to load the measurement data of all charges of the project.
        /// If the csv file of a charge doesn't exist the charge will be marked as already extracted.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        private async Task LoadMeasurementChargeDataOfSelectedChargeAsync(ABrarerixProject project, bool canLoadExistingCsvFile)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            if (project?.Charges == null) { return; }

            // The application indexer returns a negative value for a project it does not contain,
            // and such projects are skipped entirely.
            var indexPrj = viewModel.BrarerixApp[project];
            if (indexPrj < 0) { return; }

            viewModel.BrarerixApp.UpdateChargeProperties();

            try
            {
                var listCharges = project.Charges;
                var chargeCount = listCharges.Count;
                string radBusyContent = Resources.TextRadBusyContentDataWerdenGeladen;

                for (int indx = 0; indx < listCharges.Count; indx++)
                {
                    viewModel.ProgressBarMaximum = chargeCount;
                    // Despite the method name, every charge of the project is visited; entries
                    // that are not BrarerixCharge are skipped without updating progress.
                    if (!(listCharges[indx] is BrarerixCharge ch)) { continue; }
                    viewModel.ProgressBarValue = indx;
                    var countCharges = ch?.ChargeFileCsvData?.DataTable?.Rows?.Count;

                    // Charges already extracted, including those marked when their CSV file was
                    // missing, are skipped, so repeated calls only load what is still pending.
                    if (ch.IsMeasurementDataAlreadyExtracted) { continue; }
                    try
                    {
                        viewModel.BrarerixApp.RadBusyContent = radBusyContent;
                        viewModel.ProgressBarMaximum = chargeCount;

                        AppDataContext.MainViewModel.TextStatusBarMessage = Resources.TextChargeMeasurementExtractionLabel;
                        if (ch.IsImportedFromSDCard)
                        {
                            AppDataContext.Events.PublishEnablingRadBusyIndicator();
                        }
                        // Loading happens only while the solution is non-empty and the view model
                        // has a current project.
                        if (!viewModel.BrarerixApp.IsSolutionEmpty() && viewModel.CurrentProject != null)
                        {
                            await LoadCSVMessDatenAsync(viewModel.BrarerixApp, canLoadExistingCsvFile, project, ch);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one charge is logged, and the loop continues with the next
                        // charge.
                        AppDataContext.LogBook.LogEntry("LoadMeasurementChargeData()", ex);
                    }
                }
                viewModel.ProgressBarMaximum = listCharges.Count;
                for (int indx = 0; indx < listCharges.Count; indx++)
                {
                    // The second pass runs over every charge, including skipped ones, assigning
                    // fixed marker values and reloading the sensor lists of the first and second
                    // measuring channels.
                    listCharges[indx].FormattedDataPointsCount = "DUMMY_NOTIFICATION";
                    listCharges[indx].ImagePathMaterial = "UPDATEIMAGE";
                    listCharges[indx].LoadSensorListOnFirstAndSecondMeasuringChannels(false);
                    viewModel.ProgressBarValue = indx;
                }
                viewModel.ProgressBarValue = 0;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("LoadMeasurement(1)", ex);
                AppDataContext.MainViewModel.TextStatusBarMessage = string.Empty;
            }

            // The status bar is cleared on both the success and the failure path.
            AppDataContext.MainViewModel.TextStatusBarMessage = string.Empty;
        }

        private async Task LoadCSVMessDatenAsync(ABrarerixApplication brarerixApp, bool canLoadExistingCsvFile, ABrarerixProject project, ABrarerixCharge charge)
        {
            var fileConfig = charge.GetChargeConfigFileNameAbsolut(project);
            var fileNameCsv = charge.GetChargeCSVAbsolutFileName(brarerixApp.BrarerixAppConfigData,
                 project);

            var exist = File.Exists(fileNameCsv);
            // A missing CSV file marks the charge as extracted, so later passes skip it instead of
            // trying again.
            if (!exist)
            {
                charge.SetIsMeasurementDataAlreadyExtracted(true);
                return;
            }
            // The service receives the file and the project, not the charge; this method does not
            // mark the charge as extracted after a successful load.
            await DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>()
                .ExtractChargeCSvMessdatenAsync(brarerixApp, brarerixApp.ShouldLoadRawCsvMessdaten,
                fileNameCsv, project);
        }

        /// <summary>
        /// Marks the measurement data type of each charge of the current project, depending on its existing csv or config file.
        /// 2020-08-19
        /// </summary>
        /// <param name="brarerixApp">BrarerixApplication object</param>

        public Task CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(IBrarerixApplication brarerixApp)
        {
            // The check starts on a thread-pool thread, then hands the actual marking to
            // AppDataContext.BeginInvoke, because it runs off the main window thread.
            return Task.Factory.StartNew(() => CheckIfLogFileDataReallyExistsAndMarkitAsExists(brarerixApp));
        }
        /// <summary>
        /// Marks the measurement data type of each charge of the current project, depending on its existing csv or config file.
        /// 2020-08-19
        /// </summary>
        /// <param name="brarerixApp">BrarerixApplication object</param>

        public void CheckIfLogFileDataReallyExistsAndMarkitAsExists(IBrarerixApplication brarerixApp)
        {
            // On the main window thread the marking runs inline; from any other thread it goes
            // through BeginInvoke, since it changes charge state.
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    OnExecuteCheckIfLogFileDataReallyExistsAndMarkAsSelected(brarerixApp);
                }));
            }
            else
            {
                OnExecuteCheckIfLogFileDataReallyExistsAndMarkAsSelected(brarerixApp);
            }
        }

        /// <summary>
        /// Will update all project source file and the data files of the charges that will be managed on his own project directory.
        /// 03-01-2019
        /// </summary>
        public Task CopyAllImportDirectoryFolderContentToMainAppDirectory(string sourceDirectory, IDraveLioProViewModel viewmodelIn)
        {
            // Wraps the blocking copy sequence in a thread-pool task.
            return Task.Run(() => CopyAllImportDirectoriesFolderToMainApp(sourceDirectory, viewmodelIn));
        }

        /// <summary>
        /// Will update all project source file and the data files of the charges that will be managed on his own project directory.
        /// 03-01-2019
        /// </summary>
        private static void CopyAllImportDirectoriesFolderToMainApp(string sourceDirectory, IDraveLioProViewModel viewmodelIn)
        {
            var viewModel = viewmodelIn as DraveLioProViewModel;
            string directoryNameToBeRemoved = "APP";
            string tempFolderToBeRemoved = "";
            // This staging path equals appDestinationDirectoryTemp computed below:
            // <ProjectImportDir>\APP.
            tempFolderToBeRemoved = Path.Combine(viewModel.BrarerixApp.BrarerixAppConfigData.ProjectImportDir, directoryNameToBeRemoved);
            if (System.IO.Directory.Exists(viewModel.BrarerixApp.BrarerixAppConfigData.ProjectImportDir))
            {
                // Clears the files of the import directory before the source is staged into its
                // APP subfolder.
                AppDataContext.DeleteFilesFromDirectory(viewModel.BrarerixApp.BrarerixAppConfigData.ProjectImportDir);
            }

            var appDestinationDirectoryTemp = Path.Combine(viewModel.BrarerixApp.BrarerixAppConfigData.ProjectImportDir, "APP");

            //Moving directories and content or it will not overwrite!!!
            AppDataContext.DirectoryCopy(sourceDirectory, appDestinationDirectoryTemp, true);

            //AppDBDirectory
            var appDBDirectory = Path.Combine(viewModel.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, "APP");

            // The existing <AppsDbDirectory>\APP content is cleared before the staged copy is
            // written over it.
            if (Directory.Exists(appDBDirectory))
            {
                AppDataContext.DeleteFilesFromDirectory(appDBDirectory);
            }

            //Moving directories and content or it will not overwrite!!!
            AppDataContext.DirectoryCopy(tempFolderToBeRemoved, appDBDirectory, true);

            // The staging folder is deleted recursively only after the copy into the database
            // directory has returned.
            System.IO.Directory.Delete(tempFolderToBeRemoved, true);
        }


        public Task AddChargeMeasurementWithAdditionalSensorValuesAsync(IBrarerixProject project, IBrarerixCharge aBrarerixCharge, bool isAppliedForAllCharges)
        {
            // Runs the selection sync on a thread-pool thread.
            return Task.Run(() => AddChargeMeasurementWithAdditionalSensorValues(project, aBrarerixCharge, isAppliedForAllCharges));
        }

        /// <summary>
        /// Copies the selected items of Sensor combobox, to the charge MaterialList additionalSensors list.
        /// Only the first MAXIMUM_ADDITIONAL_SENSOR_VALUES selected items will be copied.
        /// 2019-01-31
        /// </summary>
        /// <param name="projectIn"></param>
        /// <param name="chargeIn"></param>
        /// <param name="isAppliedForAllCharges"></param>
        private void AddChargeMeasurementWithAdditionalSensorValues(IBrarerixProject projectIn, IBrarerixCharge chargeIn, bool isAppliedForAllCharges)
        {
            var charge = chargeIn as ABrarerixCharge;
            var project = projectIn as ABrarerixProject;

            // The checked value is also null when chargeIn is null or not an ABrarerixCharge, so
            // these cases reach the guard as well.
            Guards.ValidateArgumentNullException(charge?.ListeOfCalculatedSensors);
            if (isAppliedForAllCharges)
            {
                // For each charge, IsSelected is copied by matching Id from the source charge's
                // list; sensors with no matching Id keep their current selection.
                foreach (ABrarerixCharge itm in project.Charges)
                {
                    //first let's sync properties isSelected value!
                    foreach (ABrarerixMaterial item in itm.ListeOfCalculatedSensors)
                    {
                        var other = charge.ListeOfCalculatedSensors.Where(elem => item.Id == elem.Id).FirstOrDefault();
                        if (other != null)
                            item.IsSelected = other.IsSelected;
                    }
                    AddAdditionalSensorValuesToList(itm);
                }
                // The source charge is rebuilt last, even if it was already rebuilt inside the
                // loop as a member of project.Charges.
                AddAdditionalSensorValuesToList(charge);
            }
            else
            {
                AddAdditionalSensorValuesToList(charge);
            }

        }
        private static void AddAdditionalSensorValuesToList(ABrarerixCharge charge)
        {
            // Throws before anything is cleared, so a charge without CSV data keeps its current
            // list.
            if (charge?.ChargeFileCsvData is null) { throw new ArgumentNullException($"The argument \"ChargeFileCsvData\" must not be null!"); }
            // The selected list is rebuilt from scratch on every call rather than updated
            // incrementally.
            charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Clear();
            var triePrincipal = charge.ListOfCombinedCalculatedAndSorptionKennlinien;
            var count = 0;
            foreach (var item in triePrincipal)
            {
                if (item.IsSelected == true)
                {
                    // Only the first MAXIMUM_ADDITIONAL_SENSOR_VALUES selected items, in list
                    // order, are added; for example, with a maximum of 3 and five selected items,
                    // the first three go in and count ends at 5.
                    if (count < ABrarerixCharge.MAXIMUM_ADDITIONAL_SENSOR_VALUES)
                    {
                        charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Add(item);
                    }
                    count++;
                }
                else if (item.IsSelected == false)
                {
                    item.IsSelected = false;
                    var selectedListContains = charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Contains(item);
                    if (selectedListContains != null && selectedListContains == true)
                    {
                        charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Remove(item);
                    }
                }
            }
        }
        private void OnExecuteCheckIfLogFileDataReallyExistsAndMarkAsSelected(IBrarerixApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;
            // Returns early when the application has no projects or the current project has no
            // charges.
            var isProjectsFromList = brarerixApp?.BrarerixProjects?.Count > 0;
            if (!isProjectsFromList) return;
            var isChargeFromSelectedProject = brarerixApp?.CurrentProject?.Charges?.Count > 0;
            if (!isChargeFromSelectedProject) { return; }

            foreach (ABrarerixCharge charge in brarerixApp.CurrentProject.Charges)
            {
                try
                {
                    // The config type comes from the charge itself for the current project, not
                    // from GetChargeConfigurationType above.
                    var eConfigType = charge.GetChargeConfigType(brarerixApp.CurrentProject);
                    var measFileExists = charge.GetChargeCSVAbsolutFileName(brarerixApp.BrarerixAppConfigData,
                    brarerixApp.CurrentProject);
                    var configFileExists = charge.GetChargeConfigFileNameAbsolut(brarerixApp.CurrentProject);

                    // Having a CSV file takes precedence: the measurement type is read from that
                    // file, and only charges without one but with a config file are set to
                    // monitoring mode; charges with neither are left unchanged.
                    if (File.Exists(measFileExists))
                    {
                        SerializerUtils.MarkMeasurementDataType(eConfigType, charge, measFileExists);
                    }
                    else if (File.Exists(configFileExists))
                    {
                        charge.MessModus = EMeasMode.Mon;
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one charge is logged, and marking continues with the remaining
                    // charges.
                    AppDataContext.LogBook.LogEntry("CheckIfLogFile(1)", ex);
                }
            }
        }
    }
}
