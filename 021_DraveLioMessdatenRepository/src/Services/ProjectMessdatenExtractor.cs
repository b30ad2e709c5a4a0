/*
 * Loads project and charge metadata and CSV measurement data into the application model. The file
 * parsing is handed to a resolved IChargeMessdatenExtractorService and the project meta
 * repository, while this class picks paths and project types and keeps progress, busy text and
 * status bar in step. Most public async methods run a synchronous private routine through
 * Task.Run, and model changes made from a background thread are queued onto the UI context with
 * AppDataContext.BeginInvoke. The usual sequence is: read project and charge metadata (CH17 or
 * H42), then the CSV data per standard project, then the measurement data of the current project,
 * and finally mark which of its charges have a CSV file. A project's IsLoadMeasurementStarted flag
 * blocks a second load of the same project while one is running, and AppDataContext flags gate
 * imports and one-time events.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Core;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Config;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.Model.Sensors;
using Action = System.Action;

namespace DraveLio.Messdaten.Repository.Services
{
    /// <summary>
    /// Extracts, and loads in de application the neccessary and infomations about the projects and the cahrges.
    /// </summary>
    public class ProjectMessdatenExtractor : IProjectMessdatenExtractor
    {
        #region Properties - IMessdatenExtractor implementation

        /// <summary>
        /// Resolved from the container on every access, not cached, so each use may return whatever
        /// the container currently supplies.
        /// </summary>
        private IChargeMessdatenExtractorService service =>
            DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();

        #endregion

        #region Methods - IProjectMessdatenExtractor Implementation

        /// <summary>
        /// Adds the charge measurement with additional sensor values asynchronous.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="aBrarerixCharge">A brarerix charge.</param>
        /// <param name="isAppliedForAllCharges">if set to <c>true</c> [is applied for all charges].</param>
        /// <returns>
        /// Task.
        /// </returns>
        public Task AddChargeMeasurementWithAdditionalSensorValuesAsync(IBrarerixProject project,
            IBrarerixCharge aBrarerixCharge,
            bool isAppliedForAllCharges)
        {
            // The work runs on a thread-pool thread, so the selection flags and the
            // additional-materials lists are changed off the calling thread.
            return Task.Run(() => { AddChargeMeasurementWithAdditionalSensorValues(project, aBrarerixCharge, isAppliedForAllCharges); });
        }

        /// <summary>
        /// Hat diese eine Log-Datei un
        /// d diese Datei hat auch Zuordnungsdaten. Testet alle die Schritte!!!
        /// </summary>
        /// <param name="brarerixApp">The gannapp.</param>
        public void CheckIfLogFileDataReallyExistsAndMarkitAsExists(IBrarerixApplication brarerixApp)
        {
            // From a background thread the check is only queued by BeginInvoke and this method
            // returns without waiting, so callers cannot rely on the marks being set on return.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() => { OnExecuteCheckIfLogFileDataReallyExistsAndMarkAsSelected(brarerixApp); }));
            }
            else
            {
                OnExecuteCheckIfLogFileDataReallyExistsAndMarkAsSelected(brarerixApp);
            }
        }

        public Task CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(IBrarerixApplication brarerixApp)
        {
            // Because the inner call runs on a pool thread, it may only queue the check, and the
            // returned task can complete before any charge has been marked.
            return Task.Run(() => { CheckIfLogFileDataReallyExistsAndMarkitAsExists(brarerixApp); });
        }

        /// <summary>
        /// Copies all import directories folder to main applications's BD Folder asynchronous.
        /// </summary>
        /// <param name="sourceDirectory">The source directory.</param>
        /// <param name="viewmodelIn">The viewmodel in.</param>
        /// <returns>
        /// Task.
        /// </returns>
        public Task CopyAllImportDirectoryFolderContentToMainAppDirectory(string sourceDirectory,
            IDraveLioProViewModel viewmodelIn)
        {
            // Runs the whole delete-and-copy sequence on a pool thread, and the returned task
            // completes when the last directory delete has finished.
            return Task.Run(() => { CopyAllImportDirectoriesFolderToMainApp(sourceDirectory, viewmodelIn); });
        }

        /// <summary>
        /// Extrahiert alle  CH17 Geräte-Proje
        /// kte und Chargen-Meta-Daten.
        /// </summary>
        /// <param name="brarerixApp">The brarerix application.</param>
        /// <returns>
        /// Task.
        /// </returns>
        /// <exception cref="ArgumentNullException">brarerixApp</exception>
        public async Task ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync(ICH17Application brarerixApp)
        {
            // This early return comes before the null guard, so a null app is not rejected while
            // an import or export task is running.
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
            {
                return;
            }

            Guards.AgainstNull(brarerixApp);

            // For a root "R" this yields "R\PROJECTS\CONF", where SD-card project descriptions are
            // read from.
            var aCfPath = Path.Combine(brarerixApp.BrarerixAppConfigData.AppDataRootDirectory, "PROJECTS", "CONF");

            // The generic arguments pair the JSON shape read from disk with the model type it
            // becomes, here SD-card projects.
            await service.ExtractAllStandardProjectsMetaDataAsync<JSONSDCardProject, BrarerixSDCardProject>(brarerixApp,
                aCfPath);

            // The same variable is reused for the EEPROM configuration folder, "R\EEPROM\CONF".
            aCfPath = Path.Combine(brarerixApp.BrarerixAppConfigData.AppDataRootDirectory, "EEPROM", "CONF");
            await service.ExtractAllStandardProjectsMetaDataAsync<JSONEEPROMProject, BrarerixEEPromProject>(brarerixApp, aCfPath);

            // Each extraction is awaited before the next starts, so projects from both folders
            // exist before their charge configurations, then log and graph configurations, are
            // read.
            await service.ExtractAllStandardProjectsChargeConfMetaDataAsync(brarerixApp);

            await service.ExtractLogProjectsChargeConfigMetadataAsync(brarerixApp);

            await service.ExtractGraphProjectsChargeConfMetadataAsync(brarerixApp);

            // Read all projects and charge metadata (xml format) from Datenbank
            await DialogIoc.Instance.Resolve<IProjectMetaRepository>()?.LoadAllProjectXmlMetaDataAsync(brarerixApp as ABrarerixApplication);

            // Resets the progress bar once the repository load has finished.
            brarerixApp?.ProgressBar?.SetProgressValue(0);
        }

        /// <summary>
        /// Extracts charge metadata of all HYbrid-CH42 projects (sd-card and log) and the csv data tables asynchronous.
        /// </summary>
        /// <param name="app">The application.</param>
        /// <returns>
        /// Task.
        /// </returns>
        /// <exception cref="ArgumentNullException">app</exception>
        public async Task ExtractAllH42ChargenConfigAndCsvDatenAsync(IBlueSeriesApplication app)
        {
            // Configuration extraction is awaited fully before CSV extraction begins, so the two
            // phases never overlap.
            Guards.AgainstNull(app);

            await ExtractAllH42ChargenOnlyConfigsAsync(app);

            await ExtractAllH42OnlyChargeCsvAsync(app);
        }

        /// <summary>
        /// Extracts all charge-config data of all hybrid h42 projects asynchronous.
        /// </summary>
        /// <param name="app">The application.</param>
        /// <returns>
        /// Task.
        /// </returns>
        /// <exception cref="ArgumentNullException">app</exception>
        public async Task ExtractAllH42ChargenOnlyConfigsAsync(IBlueSeriesApplication app)
        {
            // The cast below assumes the application derives from ABrarerixApplication, because
            // its config data supplies the root directory.
            Guards.AgainstNull(app);

            var imdService = DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();
            var brarerixApp = app as ABrarerixApplication;
            // Configuration file Path
            var confPath = Path.Combine(brarerixApp.BrarerixAppConfigData.AppDataRootDirectory, "PROJECTS", "CONF");

            // 1. H42 CH42 BlueSeries SD
            foreach (var appConfig in AppConfigSettings.AppConfigList)
            {
                // Takes the first configured application type the running app is an instance of,
                // and uses its ProjectType as the model type for the JSON projects.
                if (appConfig.AppType.IsInstanceOfType(brarerixApp))
                {
                    // Reflection is needed because the project type is only known at run time; the
                    // call returns a Task that is awaited, and exceptions thrown synchronously in
                    // the target arrive wrapped in a TargetInvocationException.
                    await (Task)typeof(IChargeMessdatenExtractorService).GetMethod("ExtractAllStandardProjectsMetaDataAsync")
                        .MakeGenericMethod(typeof(JsonBlueSeriesProject), appConfig.ProjectType)
                        .Invoke(imdService, new object[] { brarerixApp, confPath });
                    // Stops after the first match; if no configuration matches, no project
                    // metadata is read here but charge metadata is still extracted below.
                    break;
                }
            }

            // 2. Extract all standard project charge meta-data
            await imdService.ExtractAllStandardProjectsChargeConfMetaDataAsync(brarerixApp);
        }

        /// <summary>
        /// Extrahiert die Project- und Chargen-CSV-Daten. Nur Projekte von HYbrid-CH42!!
        /// </summary>
        /// <param name="app">The application.</param>
        public async Task ExtractAllH42OnlyChargeCsvAsync(IBlueSeriesApplication app)
        {
            // 5. Extract all standard project charge csv-data
            var brarerixApp = app as ABrarerixApplication;
            // The guard runs after the cast, so an application that is not an ABrarerixApplication
            // is rejected here as null.
            Guards.AgainstNull(brarerixApp);

            await ExtractAllStandardProjectsChargeCsvMessDataAsync(brarerixApp);
        }

        /// <summary>
        /// Extracts the CSV messdaten asynchronous as an fire and forget task.
        /// </summary>
        /// <param name="brarerixApp">The brarerix application.</param>
        /// <returns>
        /// Task.
        /// </returns>
        public Task ExtractAllStandardProjectsChargeCsvMessDataAsync(IBrarerixApplication brarerixApp)
        {
            Guards.AgainstNull(brarerixApp);
            // Although described as fire and forget, the returned task completes only when every
            // standard project has been processed, and callers that await it wait for all CSV
            // files.
            return Task.Run(() => { ExtractChargeCsvMessdaten(brarerixApp); });
        }

        /// <summary>
        /// Finds the project's CSV folder and feeds every CSV file in it, one after another, to the
        /// extractor service.
        /// </summary>
        public void ExtractCsvRawMessdaten(IBrarerixApplication brarerixApp, IStandardProject projectIn)
        {
            var imdService = DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();
            var aProject = projectIn as AStandardProject;
            // Only AStandardProject instances are handled; any other project type fails this
            // guard.
            Guards.AgainstNull(aProject);
            // In this case we have to import the csv-chargen messdaten data
            var csvRelativePath = aProject.GetProjectDirectoryRelativ();
            // ToUpper applies to the combined base, relative path and GUID before "CSV" is
            // appended; for example "db", "sd" and "ab12" become "DB\SD\AB12\CSV".
            var csvAbsolutPath = Path.Combine(Path.Combine(brarerixApp.BrarerixAppConfigData.AppsDbDirectory, csvRelativePath,
                    aProject.GUID)
                .ToUpper(), "CSV");
            var hasCsvChargeData = false;
            var doesCsvPathExists = Directory.Exists(csvAbsolutPath);
            string[] csvFiles = null;
            if (doesCsvPathExists)
            {
                csvFiles = Directory.GetFiles(csvAbsolutPath, "*.csv");
                hasCsvChargeData = csvFiles.Length > 0;
            }

            // Returns when the folder is missing or holds no *.csv files; csvFiles is null only
            // when the folder is missing.
            if (!(doesCsvPathExists && hasCsvChargeData) || csvFiles == null)
            {
                return;
            }

            for (var j = 0; j < csvFiles.Length; j++)
            {
                // Rechecks each listed file, so a file removed after listing is skipped instead of
                // being handed to the service.
                if (File.Exists(csvFiles[j]))
                {
                    // Each file is read before the next, so the view mode below is set once the
                    // data is there.
                    imdService.ExtractChargeCSvMessdatenAsync(brarerixApp,
                        brarerixApp.ShouldLoadRawCsvMessdaten,
                        csvFiles[j],
                        aProject).Wait();
                }
            }

            // Reached only when at least one CSV file was listed, so projects without CSV data
            // keep their current view mode.
            brarerixApp.ActualProjectViewModus = EProjectViewModus.Standard;
        }

        /// <summary>
        /// Lade Messdaten asynchron.
        /// </summary>
        /// <param name="brarerixApp">Main-Model.</param>
        /// <param name="project">Project</param>
        /// <returns></returns>
        public async Task LoadMeasurementDataAndUpdateChargeAsync(IBrarerixApplication brarerixApp, IBrarerixProject project)
        {
            // Raw data is loaded before charges are marked, and an exception from either step is
            // logged and swallowed, so the returned task never faults.
            try
            {
                await LoadMeasurentChargeRawDataOfCurrentSelectedProjectAsync(project);
                await CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(brarerixApp);
            }
            catch (Exception exception)
            {
                LogBook.LogEntry("LoadMeasurementDataAndUpdateChargeTypeAsync(401x)",
                    exception, "");
            }
        }

        #endregion

        #region Methods - IMessdatenExtractor

        /// <summary>
        /// Reads all project and charge metadata (xml format) asynchronous.
        /// </summary>
        /// <param name="brarerixApp">The brarerix application.</param>
        public async Task ReadAllBrarerixProjectsAndChargeMetaDataAsync(IBrarerixApplication brarerixApp)
        {
            if (brarerixApp == null)
            {
                // brarerixApp is null here, so the formatted text holds an empty name and is
                // passed as the parameter name, not as the message.
                throw new ArgumentNullException(string.Format("The parameter \"{0}\" must not be null!", brarerixApp));
            }

            // The repository may be resolved as null; in that case the awaits below receive a null
            // task.
            var repository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();

            await repository?.LoadAllProjectXmlMetaDataAsync(brarerixApp as ABrarerixApplication);

            // Set defaults after metadata has been loaded
            await repository?.SetDefaultSelectedProjectAndChargeAsync(brarerixApp as ABrarerixApplication);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the charge's list of selected additional materials from the IsSelected flags in
        /// ListOfCombinedCalculatedAndSorptionKennlinien.
        /// </summary>
        private static void AddAdditionalSensorValuesToList(ABrarerixCharge charge)
        {
            // A null charge also ends here, because the null-conditional makes the whole test
            // null; the text is passed as the parameter name.
            if (charge?.ChargeFileCsvData == null)
            {
                throw new ArgumentNullException("The argument \"ChargeFileCsvData\" must not be null!");
            }

            // Clearing first makes the list reflect only the current selection, so calling this
            // again gives the same result.
            charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Clear();
            var counter = 0;
            foreach (var item in charge.ListOfCombinedCalculatedAndSorptionKennlinien)
            {
                if (item.IsSelected)
                {
                    // Selected items past the cap are counted but not added; with a cap of 3 and
                    // five selected items, only the first three in list order are kept.
                    if (counter < ABrarerixCharge.MAXIMUM_ADDITIONAL_SENSOR_VALUES)
                    {
                        charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Add(item);
                    }

                    counter++;
                }
                else if (!item.IsSelected)
                {
                    item.IsSelected = false;
                    var test = charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Contains(item);
                    if (test == true)
                    {
                        charge?.ChargeFileCsvData?.ListeOfSelectedAdditionalBrarerixMaterials?.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the import directory, copies the source into its APP subfolder, clears the
        /// database APP folder, copies the staged content there and then removes the staging
        /// folder.
        /// </summary>
        private static void CopyAllImportDirectoriesFolderToMainApp(string sourceDirectory,
            IDraveLioProViewModel viewmodelIn)
        {
            var theApp = viewmodelIn as DraveLioProViewModel;
            var gApp = "APP";
            // This is the same path as destDir below, so the staged copy is what later goes to the
            // database directory.
            var archieveDir = Path.Combine(theApp.BrarerixApp.BrarerixAppConfigData.ProjectImportDir, gApp);

            if (Directory.Exists(theApp.BrarerixApp.BrarerixAppConfigData.ProjectImportDir))
            {
                AppDataContext.DeleteFilesFromDirectory(theApp.BrarerixApp.BrarerixAppConfigData.ProjectImportDir);
            }

            var destDir = Path.Combine(theApp.BrarerixApp.BrarerixAppConfigData.ProjectImportDir, gApp);
            // The third argument asks AppDataContext.DirectoryCopy to copy subdirectories as well.
            AppDataContext.DirectoryCopy(sourceDirectory, destDir, true);

            // 2. Copy to main dialog folder
            var destinDir = Path.Combine(theApp.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, gApp);
            // Existing database APP files are cleared only when that folder already exists;
            // otherwise the copy creates it.
            if (Directory.Exists(destinDir))
            {
                AppDataContext.DeleteFilesFromDirectory(destinDir);
            }

            AppDataContext.DirectoryCopy(archieveDir, destinDir, true);

            // Recursive delete, so no APP staging folder remains in the import directory
            // afterwards.
            Directory.Delete(archieveDir, true);
        }

        /// <summary>
        /// Adds the charge measurement with additional sensor values.
        /// </summary>
        /// <param name="projectIn">The project in.</param>
        /// <param name="chargeIn">The charge in.</param>
        /// <param name="isAppliedForAllCharges">if set to <c>true</c> [is applied for all charges].</param>
        private void AddChargeMeasurementWithAdditionalSensorValues(IBrarerixProject projectIn,
            IBrarerixCharge chargeIn,
            bool isAppliedForAllCharges)
        {
            // The guard also catches a null or wrongly typed charge, because the null-conditional
            // turns the list into null; the project is not guarded.
            var charge = chargeIn as ABrarerixCharge;
            var project = projectIn as ABrarerixProject;
            Guards.AgainstNull(charge?.ListeOfCalculatedSensors);

            // When applied to all charges, the given charge acts as the template whose sensor
            // selection is copied to every charge of the project.
            if (isAppliedForAllCharges)
            {
                foreach (var item in project.Charges)
                {
                    foreach (ABrarerixMaterial eachItem in item.ListeOfCalculatedSensors)
                    {
                        // Sensors are matched by Id; a sensor with no match in the template keeps
                        // its own IsSelected value, and with duplicate Ids the first match wins.
                        var aSens = charge.ListeOfCalculatedSensors.Where(elem => eachItem.Id == elem.Id)
                            .FirstOrDefault();
                        if (aSens != null)
                        {
                            eachItem.IsSelected = aSens.IsSelected;
                        }
                    }

                    // Each charge's additional-materials list is rebuilt right after its flags are
                    // copied, so list and flags agree.
                    AddAdditionalSensorValuesToList(item);
                }

                // The template charge is rebuilt once more after the loop; this is harmless
                // because each rebuild clears its list first.
                AddAdditionalSensorValuesToList(charge);
            }
            else
            {
                AddAdditionalSensorValuesToList(charge);
            }
        }

        /// <summary>
        /// Adds a project to the collection, on the UI context when called from a background
        /// thread; BeginInvoke does not wait, so the project may not be in the collection yet when
        /// this returns.
        /// </summary>
        private void AddProjectToList(ICoreCollection<ABrarerixProject> brarerixApp, ABrarerixProject projectLogNew)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() => { brarerixApp.TryAdd(projectLogNew); }));
            }
            else
            {
                brarerixApp.TryAdd(projectLogNew);
            }
        }

        /// <summary>
        /// Walks every project and processes only AStandardProject instances, one after another,
        /// each blocking until all its CSV files are read.
        /// </summary>
        private void ExtractChargeCsvMessdaten(IBrarerixApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;

            foreach (var item in brarerixApp.BrarerixProjects)
            {
                if (item is AStandardProject aProject)
                {
                    ExtractCsvRawMessdaten(brarerixApp, aProject);
                }
            }
        }

        /// <summary>
        /// Matches on the exact runtime type, so subclasses of these project types and unknown
        /// types fall back to Standard, as does a current project with no selected charge.
        /// </summary>
        private EChargeConfigType GetChargeConfigurationType(IBrarerixApplication app)
        {
            var brarerixApp = app as ABrarerixApplication;
            var configType = EChargeConfigType.Standard;
            if (brarerixApp?.CurrentProject?.SelectedCharge != null)
            {
                if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixSDCardProject))
                {
                    configType = EChargeConfigType.Standard;
                }
                else if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixLogProject))
                {
                    configType = EChargeConfigType.Log;
                }
                else if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixGraphProject))
                {
                    configType = EChargeConfigType.Graph;
                }
                else if (brarerixApp.CurrentProject.GetType() == typeof(BrarerixEEPromProject))
                {
                    configType = EChargeConfigType.EEPROM;
                }
                else
                {
                    configType = EChargeConfigType.Standard;
                }
            }

            return configType;
        }

        /// <summary>
        /// True for SensorMoistureWood and any subclass of it, because the test uses the is
        /// operator.
        /// </summary>
        private bool IsSensorResistive(ASensor sensor)
        {
            return sensor is SensorMoistureWood;
        }

        private async Task LoadCSVMessDatenAsync(ABrarerixApplication brarerixApp,
            bool canLoadExistingCsvFile,
            ABrarerixProject project,
            ABrarerixCharge charge)
        {
            var chargeFileNameConfAbsolut = charge.GetChargeConfigFileNameAbsolut(project);
            // Retrieves csv-file path
            var strFileName = charge.GetChargeCSVAbsolutFileName(brarerixApp.BrarerixAppConfigData, project);

            // A charge with no CSV file is marked as already extracted, so the load loop below
            // does not try it again.
            if (!File.Exists(strFileName))
            {
                charge.SetIsMeasurementDataAlreadyExtracted(true);
                return;
            }

            // The whole project is passed along with the file name and the application's raw-data
            // flag.
            await DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>()
                .ExtractChargeCSvMessdatenAsync(brarerixApp, brarerixApp.ShouldLoadRawCsvMessdaten, strFileName, project);
        }

        /// <summary>
        /// Despite its name, this goes through every charge of the project, loading CSV data only
        /// for those not yet extracted, then refreshes every charge.
        /// </summary>
        private async Task LoadMeasurementChargeDataOfSelectedChargeAsync(ABrarerixProject project,
            bool canLoadExistingCsvFile)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            if (project?.Charges == null)
            {
                return;
            }

            // A negative value from the application's indexer means the project is not found
            // there, and loading stops.
            var itemIndex = viewModel.BrarerixApp[project];
            if (itemIndex < 0)
            {
                return;
            }

            viewModel.BrarerixApp.UpdateChargeProperties();
            try
            {
                var listCharges = project.Charges;
                var chargeCount = listCharges.Count;
                var radBusyContent = Resources.TextRadBusyContentDataWerdenGeladen;
                for (var i = 0; i < listCharges.Count; i++)
                {
                    // The maximum is reset on every pass, so it always equals the charge count
                    // taken before the loop.
                    viewModel.ProgressBarMaximum = chargeCount;
                    // Charges that are not BrarerixCharge are skipped in this pass but are still
                    // refreshed in the second loop.
                    if (listCharges[i] is not BrarerixCharge brarerixCharge)
                    {
                        continue;
                    }

                    viewModel.ProgressBarValue = i;

                    var _ = brarerixCharge?.ChargeFileCsvData?.DataTable?.Rows?.Count;
                    // Loads only when the flag is exactly false: a charge already marked true is
                    // skipped, including those marked because their CSV file was missing.
                    if (!(brarerixCharge?.IsMeasurementDataAlreadyExtracted == false))
                    {
                        continue;
                    }

                    try
                    {
                        viewModel.BrarerixApp.RadBusyContent = radBusyContent;

                        viewModel.ProgressBarMaximum = chargeCount;

                        AppDataContext.MainViewModel.TextStatusBarMessage =
                            Resources.TextChargeMeasurementExtractionLabel;
                        // The busy indicator event is published only for charges imported from an
                        // SD card.
                        if (brarerixCharge != null && brarerixCharge.IsImportedFromSDCard)
                        {
                            AppDataContext.Events.PublishEnablingRadBusyIndicator();
                        }

                        // With an empty solution or no current project nothing is loaded, and the
                        // charge stays marked as not extracted for a later call.
                        if (!(viewModel.BrarerixApp.IsSolutionEmpty() || viewModel.CurrentProject == null))
                        {
                            await LoadCSVMessDatenAsync(viewModel.BrarerixApp,
                                canLoadExistingCsvFile,
                                project,
                                brarerixCharge);
                        }
                    }
                    catch (Exception exception)
                    {
                        // The catch is per charge, so one failing charge is logged and the loop
                        // continues with the next.
                        LogBook.LogEntry("LoadMeasurementChargeData()", exception, "");
                    }
                }

                viewModel.ProgressBarMaximum = listCharges.Count;
                // This second pass covers every charge, loaded or not: it assigns fixed marker
                // strings to two properties and reloads the channel sensor lists.
                for (var i = 0; i < listCharges.Count; i++)
                {
                    listCharges[i].FormattedDataPointsCount = "DUMMY_NOTIFICATION";

                    listCharges[i].ImagePathMaterial = "UPDATEIMAGE";
                    listCharges[i].LoadSensorListOnFirstAndSecondMeasuringChannels(false);
                    viewModel.ProgressBarValue = i;
                }

                viewModel.ProgressBarValue = 0;
            }
            catch (Exception exception)
            {
                // An error outside the per-charge handling ends both loops; the status text is
                // cleared here and again below.
                LogBook.LogEntry("LoadMeasurement(1)", exception, string.Empty);
                AppDataContext.MainViewModel.TextStatusBarMessage = string.Empty;
            }

            AppDataContext.MainViewModel.TextStatusBarMessage = string.Empty;
        }

        /// <summary>
        /// Loads CSV data for a project's charges unless a load is already running for it, then
        /// resets the flag and may publish a one-time update.
        /// </summary>
        private async Task LoadMeasurentChargeRawDataOfCurrentSelectedProjectAsync(IBrarerixProject projectIn)
        {
            var project = projectIn as ABrarerixProject;
            if (project == null)
            {
                return;
            }

            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            if (viewModel?.BrarerixApp == null)
            {
                return;
            }

            // The raw-data flag is set before the re-entry check, so even a call that returns
            // early leaves it true.
            viewModel.BrarerixApp.SetShouldLoadRawCsvMessdaten(true);

            // Guards against a second concurrent load of the same project; the flag is set just
            // below and cleared after the load.
            if (project?.IsLoadMeasurementStarted == true)
            {
                return;
            }

            if (project?.Charges == null)
            {
                return;
            }

            try
            {
                project?.SetIsLoadMeasurementStarted(true);
                await LoadMeasurementChargeDataOfSelectedChargeAsync(project, true);
            }
            catch (Exception exception)
            {
                LogBook.LogEntry("LoadMeasurentChargeDataOfCurrentSelectedProject()", exception, "");
            }

            viewModel.BrarerixApp.ProgressBar.UpdatingLabel = string.Empty;
            // The flag is cleared even after a failure, because the exception was caught above, so
            // later loads are not blocked.
            project?.SetIsLoadMeasurementStarted(false);
            // The charge-details event is published only while the flag is false, and the flag is
            // set first, so it fires once until something else resets it.
            if (!AppDataContext.ISCurrentActionAlreadyLaunched)
            {
                AppDataContext.ISCurrentActionAlreadyLaunched = true;
                AppDataContext.Events.PublishChargeDetailsUpdating(project?.SelectedCharge);
            }
        }

        /// <summary>
        /// Hat diese eine Log-Datei und diese Datei hat auch Zuordnungsdaten. Testet alle die Schritte!!!
        /// </summary>
        /// <param name="app">The brarerix application.</param>
        private void OnExecuteCheckIfLogFileDataReallyExistsAndMarkAsSelected(IBrarerixApplication app)
        {
            // Liest die CSV-Datei auf Existenz für diese Charge und prüft, ob die eine Zelle [ChargenInfo,Kanal] existiert.

            var brarerixApp = app as ABrarerixApplication;
            // Nothing is checked when the application has no projects or the current project has
            // no charges.
            if (!(brarerixApp?.BrarerixProjects?.Count > 0))
            {
                return;
            }

            if (!(brarerixApp?.CurrentProject?.Charges?.Count > 0))
            {
                return;
            }

            foreach (var itemCharge in brarerixApp?.CurrentProject?.Charges)
            {
                try
                {
                    // Standard:    Standard.ConfZusatz
                    // H42-SDCard:  Standard.ConfZusatz
                    // CH17-Log:   LOG-Datei.Conf
                    // CH42-Graph: Graph-Datei.Conf
                    var chargeConfigType = itemCharge.GetChargeConfigType(brarerixApp?.CurrentProject);
                    // Both file names are derived from the current project, so only its charges
                    // are examined.
                    var chargeCSVFileName = itemCharge.GetChargeCSVAbsolutFileName(brarerixApp.BrarerixAppConfigData,
                        brarerixApp?.CurrentProject);
                    var chargeConfigFileName = itemCharge.GetChargeConfigFileNameAbsolut(brarerixApp?.CurrentProject);
                    // An existing CSV file takes priority; when only the config file exists the
                    // mode is cleared, and when neither exists the charge is left unchanged.
                    if (File.Exists(chargeCSVFileName))
                    {
                        // Zeige an, ob die Charge-Messdaten von LOG oder SD-Card genommen wurden und stellt den Session-Title ein.
                        SerializerUtils.MarkMeasurementDataType(chargeConfigType, itemCharge, chargeCSVFileName);
                    }
                    else if (File.Exists(chargeConfigFileName))
                    {
                        itemCharge.MessModus = EMeasMode.None;
                    }
                }
                catch (Exception exception)
                {
                    // Errors are caught per charge, so one failing charge does not stop the
                    // marking of the rest.
                    LogBook.LogEntry("CheckIfLogFile(1)", exception, "");
                }
            }
        }

        #endregion
    }
}
