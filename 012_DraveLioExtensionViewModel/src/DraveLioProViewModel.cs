using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Backup;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Devices;
using DraveLio.Model.Utilities;
using LibUsbDotNet;
using static DraveLio.Interfaces.V1.BrarerixLogger;

namespace DraveLio.Extension.ViewModel
{
    /// <summary>
    /// The main view model of DraveLio Pro. The start binds one instance as IDraveLioProViewModel.
    /// It holds the application of the current workspace (BrarerixApp), the user states that
    /// DraveLioProStatesService saves in DraveLioProGlobalStates.json, the state of the views and
    /// of the running device tasks. What the screens do with these states stays in the screens.
    /// </summary>
    public class DraveLioProViewModel : BindableBase, IDraveLioProViewModel
    {
        /// <summary>
        /// The folders of the program below the application data folder, as the applications of
        /// the workspaces use them (AppsDB holds the workspaces).
        /// </summary>
        private const string APP_MAIN_DIRECTORY = "DraveLio";
        private const string APP_VERSION_DIRECTORY = "DraveLio 1.1";
        private const string APPS_DB_DIRECTORY = "AppsDB";
        private const string STATES_FILE_NAME = "DraveLioProGlobalStates.json";

        #region Fields

        private ABrarerixApplication m_brarerixApp;
        private EDialogWorkspace m_currentWorkspaceView = EDialogWorkspace.CH17;
        private IBrarerixLanguage m_currentAppLanguage;
        private ESystemMeasurement m_currentUsedMeasurementSystem;
        private EAction m_actionCommand;
        private EDataDisplayMode m_dataDisplayMode = EDataDisplayMode.NotSet;
        private ECloseableType m_tabItemCloseableSelected;
        private EUsbCommunicationAction m_currentUsbCommunicationAction;
        private string m_pathAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        private string m_textStatusBarMessage = string.Empty;
        private string m_nameSolutionCaption = string.Empty;
        private string m_radBusyContent;
        private bool m_isRadBusyIndeterminate = true;
        private bool m_isProgressBarVisible;
        private bool m_isProgressRingVisible;
        private int m_progressBarValue;
        private int m_progressBarMaximum = 100;
        private bool m_isImportOrExportTaskStarted;
        private bool m_isUsbBackgroundTaskRunning;
        private bool m_isFirmwareUpdatesRunning;
        private bool m_isFirmwareUpgradeCurrentlyRunning;
        private bool m_isSRecordUploadTaskLaunched;
        private bool m_isChartPlottingStarted;
        private bool m_hasCollectionChanged;
        private bool m_isAdministrator;
        private ABrarerixProject m_tempNewProject;
        private ABrarerixCharge m_chargeNew;
        private ASensor m_actualSelectedSensor;
        private object m_currentSeriesType;
        private IProjectMainContentViewModel m_vmProjectMainUI;
        private bool m_isFeatureUnlockAlreadyRequested;

        #endregion

        public DraveLioProViewModel()
        {
        }

        public event EventHandler<UnitSystemChangedEventArgs> UnitSytemChanged;

        #region Workspace application

        /// <summary>
        /// The application of the current workspace; set by InitBrarerixApplication.
        /// </summary>
        public ABrarerixApplication BrarerixApp
        {
            get => m_brarerixApp;
            private set
            {
                if (SetProperty(ref m_brarerixApp, value))
                {
                    OnNotifyPropertyChanged(nameof(CurrentProject));
                    OnNotifyPropertyChanged(nameof(SelectedCharge));
                }
            }
        }

        IBrarerixApplication IDraveLioProViewModel.BrarerixApp => BrarerixApp;

        public IAppDBSettings BrarerixAppConfigData => BrarerixApp?.BrarerixAppConfigData;

        public ABrarerixProject CurrentProject => BrarerixApp?.CurrentProject;

        public ABrarerixCharge SelectedCharge => CurrentProject?.SelectedCharge;

        /// <summary>
        /// The project the dialog for a new project edits before it is inserted.
        /// </summary>
        public ABrarerixProject TempNewProject
        {
            get => m_tempNewProject;
            set => SetProperty(ref m_tempNewProject, value);
        }

        public ABrarerixCharge ChargeNew
        {
            get => m_chargeNew;
            set => SetProperty(ref m_chargeNew, value);
        }

        public object TempObject { get; set; }

        public IArchiveBackupListModel ArchiveBackupModel { get; set; }

        public IViewModelAppSettingsViewModel VmAppSettings { get; set; }

        public IViewModelMainWindow ViewModelMainWindow { get; private set; }

        public IRibbonBarBrarerixViewModel RibbonBarBrarerixVM { get; set; }

        public IBrarerixMainWindowViewModel MainWindowViewModel { get; set; }

        /// <summary>
        /// The view model of the project tree and its contents, as the start binds it.
        /// </summary>
        public IProjectMainContentViewModel VMProjectMainUI => m_vmProjectMainUI ?? (m_vmProjectMainUI = DialogIoc.Instance.TryGet<IProjectMainContentViewModel>());

        public bool HasCollectionChanged
        {
            get => m_hasCollectionChanged;
            set => SetProperty(ref m_hasCollectionChanged, value);
        }

        /// <summary>
        /// While false, the batches are shown without loading their raw measurement data.
        /// </summary>
        public bool CanLoadChargeRawMeasurementData
        {
            get => BrarerixApp?.ShouldLoadRawCsvMessdaten ?? false;
            set => BrarerixApp?.SetShouldLoadRawCsvMessdaten(value);
        }

        public bool IsSensorsSelectionAppliedForAllBatches { get; set; }
        public bool IsGridColorLegendEnable { get; set; } = true;

        /// <summary>
        /// Makes the application the one of the workspace: its folders and GUID are set up and
        /// its saved states are read.
        /// </summary>
        public void InitBrarerixApplication(ABrarerixApplication brarerixApp)
        {
            BrarerixApp = brarerixApp;
            if (BrarerixApp == null)
                return;

            try
            {
                BrarerixApp.Init();
                BrarerixApp.DeserializeBrarerixAppStates();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("InitBrarerixApplication", ex);
            }

            OnNotifyPropertyChanged(nameof(CurrentProject));
            OnNotifyPropertyChanged(nameof(SelectedCharge));
        }

        /// <summary>
        /// The application of the current workspace, from the service of the start when it is
        /// bound; else the CH17 application in the folders of PathAppDataFolder.
        /// </summary>
        private ABrarerixApplication CreateBrarerixAppForCurrentWorkspace()
        {
            var coreAppService = DialogIoc.Instance.TryGet<ICoreDomainAppService>();
            if (coreAppService?.GetBrarerixAppForCurrentWorkspace() is ABrarerixApplication app)
                return app;

            return new BrarerixCH17Application(PathAppDataFolder, Path.Combine(PathAppDataFolder, APP_MAIN_DIRECTORY, APP_VERSION_DIRECTORY, APPS_DB_DIRECTORY));
        }

        public Task ReadBrarerixAppJsonObjectAsync()
        {
            return Task.Run(() => InitBrarerixApplication(CreateBrarerixAppForCurrentWorkspace()));
        }

        public void InsertNewProject(ABrarerixProject project)
        {
            if (BrarerixApp == null || project == null)
                return;

            if (BrarerixApp.TryAdd(project))
                BrarerixApp.CountProjects = BrarerixApp.BrarerixProjects.Count.ToString();
        }

        public void SetAsCurrentlySelectedAndOpenedProjects(ABrarerixProject project)
        {
            BrarerixApp?.SetAsCurrentlySelectedAndOpenedProjects(project);
            OnNotifyPropertyChanged(nameof(CurrentProject));
            OnNotifyPropertyChanged(nameof(SelectedCharge));
        }

        /// <summary>
        /// Keeps the current project while it is in the workspace, else selects the default one.
        /// </summary>
        public void SetProjectAsCurrentlySelected()
        {
            BrarerixApp?.UpdateDefaultSelectedProject();
            OnNotifyPropertyChanged(nameof(CurrentProject));
            OnNotifyPropertyChanged(nameof(SelectedCharge));
        }

        public void SetCurrentChargeAsCurrentlySelected(ABrarerixCharge charge)
        {
            BrarerixApp?.SetCurrentChargeAsCurrentlySelected(charge);
            OnNotifyPropertyChanged(nameof(SelectedCharge));
        }

        /// <summary>
        /// The application takes the view mode of the current project.
        /// </summary>
        public void SetProjectViewModus()
        {
            if (BrarerixApp?.CurrentProject != null)
                BrarerixApp.ActualProjectViewModus = BrarerixApp.CurrentProject.ActualProjectViewModus;
        }

        /// <summary>
        /// The display mode of the data view. The views that show the data react to its change
        /// while the action is SetDataView.
        /// </summary>
        public EDataDisplayMode DataDisplayMode => m_dataDisplayMode;

        public void SetDataViewMode(EDataDisplayMode dataDisplayMode)
        {
            ActionCommand = EAction.SetDataView;
            m_dataDisplayMode = dataDisplayMode;
            OnNotifyPropertyChanged(nameof(DataDisplayMode));
        }

        public void SetDisplayModeForAllCharges(EDataDisplayMode dataDisplayMode)
        {
            CurrentProject?.SetDisplayModeForAllCharges(dataDisplayMode);
        }

        /// <summary>
        /// The file is deleted with the other images to delete when the folders are cleaned up.
        /// </summary>
        public void RemoveProjectMetaDataToBeBeleted(Datei datei)
        {
            if (datei == null)
                return;

            if (ListImagesToDeleted == null)
                ListImagesToDeleted = new ObservableCollection<Datei>();
            ListImagesToDeleted.Add(datei);
        }

        /// <summary>
        /// Starts clearing without waiting: the projects are removed on the UI thread.
        /// </summary>
        public void ClearCurrentWorkspace()
        {
            _ = ClearCurrentWorkspaceAsync();
        }

        /// <summary>
        /// Removes all projects from the workspace (not their files); the solution GUID is renewed.
        /// </summary>
        public async Task ClearCurrentWorkspaceAsync()
        {
            if (BrarerixApp == null)
                return;

            await BrarerixApp.ClearAllProjectsAsync();
            BrarerixApp.CreateNewBrarerixAppGuid();
            HasCollectionChanged = true;
            OnNotifyPropertyChanged(nameof(CurrentProject));
            OnNotifyPropertyChanged(nameof(SelectedCharge));
        }

        /// <summary>
        /// Deletes the image files of the workspace.
        /// </summary>
        public Task DeleteAllWorkSpaceImagesAsync()
        {
            var imageDirectory = BrarerixAppConfigData?.AppImageDirectory;
            return Task.Run(() =>
            {
                try
                {
                    AppDataContext.DeleteFilesFromDirectory(imageDirectory);
                }
                catch (Exception ex)
                {
                    LogBook.LogEntry("DeleteAllWorkSpaceImagesAsync", ex);
                }
            });
        }

        /// <summary>
        /// Empties the temporary folders of the workspace and deletes the images the user removed
        /// from the projects.
        /// </summary>
        public void CleanUpSolutionMainDirectories()
        {
            var config = BrarerixAppConfigData;
            if (config == null)
                return;

            try
            {
                AppDataContext.DeleteFilesFromDirectory(config.TempImageDirectory);
                AppDataContext.DeleteFilesFromDirectory(config.TempDirectory);
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("CleanUpSolutionMainDirectories", ex);
            }

            if (ListImagesToDeleted == null)
                return;

            foreach (var datei in ListImagesToDeleted.ToList())
            {
                try
                {
                    AppDataContext.DeleteFile(datei.FileFullName);
                    ListImagesToDeleted.Remove(datei);
                }
                catch (Exception ex)
                {
                    LogBook.LogEntry("CleanUpSolutionMainDirectories(2)", ex);
                }
            }
        }

        /// <summary>
        /// The window title shows the name of the solution while it holds projects.
        /// </summary>
        public void CheckNonEmptySolutionAndUpdateApplicationWindowTitle()
        {
            if (BrarerixApp == null)
                return;

            NameSolutionCaption = BrarerixApp.IsSolutionEmpty() ? string.Empty : BrarerixApp.NameSolution;
        }

        public void CheckIfNoProjectsExistsAndCreateGUID()
        {
            if (BrarerixApp != null && !BrarerixApp.IsSolutionEmpty())
                return;

            BrarerixApp?.CreateAppGuidIfNull();
            CreateGUIDIfNotAlreadyExists();
        }

        /// <summary>
        /// The GUID of this installation names the log and action files; once created it is
        /// saved with the states.
        /// </summary>
        public void CreateGUIDIfNotAlreadyExists()
        {
            if (BrarerixSolutionGUID.HasValue && BrarerixSolutionGUID.Value != Guid.Empty)
                return;

            BrarerixSolutionGUID = Guid.NewGuid();
            SerializeDraveLioProStates();
        }

        #endregion

        #region Lifecycle and states

        /// <summary>
        /// Prepares the view model before its states are read.
        /// </summary>
        public void Initialize()
        {
            ListImagesToDeleted = new ObservableCollection<Datei>();
        }

        /// <summary>
        /// Reads the saved user states (DraveLioProStatesService), then the application of the
        /// restored workspace and its states.
        /// </summary>
        public void DeserializeBrarerixAppStates()
        {
            try
            {
                DialogIoc.Instance.Resolve<IDraveLioProStatesService>().DeSerializeDraveLioProStates(this);
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("DeserializeBrarerixAppStates", ex);
            }

            InitBrarerixApplication(BrarerixApp ?? CreateBrarerixAppForCurrentWorkspace());
        }

        /// <summary>
        /// The file of the saved user states, beside the AppsDB folder of the workspaces.
        /// </summary>
        public string FileNameSerialBrarerixViewModel => Path.Combine(PathAppDataFolder, APP_MAIN_DIRECTORY, APP_VERSION_DIRECTORY, STATES_FILE_NAME);

        public string PathAppDataFolder
        {
            get => m_pathAppDataFolder;
            set => SetProperty(ref m_pathAppDataFolder, string.IsNullOrEmpty(value) ? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) : value);
        }

        /// <summary>
        /// Takes over the states of the XML file of the early versions.
        /// </summary>
        public void ParseGlobalXmlFile(string fileName)
        {
            VMAppSettings vms = SerializationUtils.ParseXmlFile(fileName);

            if (!string.IsNullOrEmpty(vms.LanguageId))
                CurrentAppLanguage = new BrarerixLanguage(new CultureInfo(vms.LanguageId), false);
            CurrentWorkspaceView = vms.CurrentWorkspaceView;
            BrarerixSolutionGUID = vms.BrarerixSolutionGUID;
            HasDeviceNumberPrefixChanged = vms.HasDeviceNumberPrefixChanged;
            IsProjectMetaDataTabPanelVisible = vms.ISPROJECTMETADATATABPANELVISIBLE;
            IsDeviceDriverAlreadyInstalled = vms.IsDeviceDriverAlreadyInstalled;
            IsDigitNachkommaStelleReset = vms.IsDigitNachkommaStelleReset;
            IsH42DeviceDriverAlreadyInstalled = vms.IsH42DeviceDriverAlreadyInstalled;
            LastDateTimeErrorLogUpload = vms.LastDateTimeErrorLogUpload;
            LastFirmwareUpdateDateTime = vms.LastFirmwareUpdateDateTime;
            ProxyServerAdresse = vms.ProxyServerAdresse;
            ProxyServerPort = vms.ProxyServerPort;
        }

        public void SerializeDraveLioProStates()
        {
            DialogIoc.Instance.Resolve<IDraveLioProStatesService>().SerializeDraveLioProStates(this);
        }

        public void SerializeToJsonObjectViewModel()
        {
            SerializeDraveLioProStates();
        }

        /// <summary>
        /// Writes the states of the workspace application.
        /// </summary>
        public void WriteBrarerixAppObject()
        {
            try
            {
                BrarerixApp?.SerializeAppStatesAsJson();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("WriteBrarerixAppObject", ex);
            }
        }

        /// <summary>
        /// Saves the workspace application and the user states.
        /// </summary>
        public void SerializeCurrentBrarerixApp()
        {
            WriteBrarerixAppObject();
            SerializeDraveLioProStates();
        }

        public Task SerializeCurrentBrarerixAppAsync()
        {
            return Task.Run(() => SerializeCurrentBrarerixApp());
        }

        public void SetViewModelMainWindow(IViewModelMainWindow viewModelMainWindow)
        {
            ViewModelMainWindow = viewModelMainWindow;
        }

        public EDraveLioOpenMode DraveLioOpenMode { get; set; }

        /// <summary>
        /// Set once the start has shown the workspace and closed its splash screen.
        /// </summary>
        public bool IsDraveLioStartProcessTerminated { get; set; }

        public async Task WaitUntilMainSplashScreenCloseAsync()
        {
            while (!IsDraveLioStartProcessTerminated)
                await Task.Delay(200);
        }

        /// <summary>
        /// Lists the log files saved in the log book folder of the workspace.
        /// </summary>
        public void ExtractLocallySavedLogFiles()
        {
            var logBookDirectory = BrarerixAppConfigData?.LogBookDirectory;
            if (string.IsNullOrEmpty(logBookDirectory) || !Directory.Exists(logBookDirectory))
                return;

            try
            {
                ListeOfLogFilesDraveLio = Directory.GetFiles(logBookDirectory)
                    .Select(file => new CustomBlobFile { FullFileName = file, BlobFileName = Path.GetFileName(file) })
                    .ToList();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("ExtractLocallySavedLogFiles", ex);
            }
        }

        public List<CustomBlobFile> ListeOfLogFilesDraveLio { get; set; } = new List<CustomBlobFile>();

        public List<CustomBlobFile> ListeOfLogFilesBrarerixDevices { get; set; } = new List<CustomBlobFile>();

        public List<string> ListOfCustomHelperLogs { get; } = new List<string>();

        public void AddCustomLog(string logInfo)
        {
            lock (ListOfCustomHelperLogs)
                ListOfCustomHelperLogs.Add(logInfo);
        }

        #endregion

        #region Saved user states

        public string AppName { get; set; } = AppDataContext.DRAVELIO_APP_NAME;

        public string Autor { get; set; }

        public int CountWin32Error { get; set; }

        public IBrarerixLanguage CurrentAppLanguage
        {
            get => m_currentAppLanguage;
            set
            {
                if (SetProperty(ref m_currentAppLanguage, value))
                    OnNotifyPropertyChanged(nameof(LanguageID));
            }
        }

        /// <summary>
        /// The language of the program's texts: the chosen one, else the one of the interface.
        /// </summary>
        public string LanguageID => CurrentAppLanguage?.LanguageID ?? CultureInfo.CurrentUICulture.Name;

        /// <summary>
        /// At run time (an application is held) the new workspace takes its own application; the
        /// one held is saved first. At the start the states set it before any application is held.
        /// </summary>
        public EDialogWorkspace CurrentWorkspaceView
        {
            get => m_currentWorkspaceView;
            set
            {
                if (!SetProperty(ref m_currentWorkspaceView, value))
                    return;

                OnNotifyPropertyChanged(nameof(DeviceShortName));
                var app = BrarerixApp == null ? null : CreateBrarerixAppForCurrentWorkspace();
                if (app != null && app.GetType() != BrarerixApp.GetType())
                {
                    WriteBrarerixAppObject();
                    InitBrarerixApplication(app);
                }
            }
        }

        public string DeviceShortName => DeviceWorkspace.GetDeviceShortNameBy(CurrentWorkspaceView);

        public ESystemMeasurement CurrentUsedMeasurementSystem
        {
            get => m_currentUsedMeasurementSystem;
            set => SetProperty(ref m_currentUsedMeasurementSystem, value);
        }

        /// <summary>
        /// Tells the views that show values in units that the unit system has changed.
        /// </summary>
        public void UpdateCurrentUserMeasurementUnitSystem()
        {
            UnitSytemChanged?.Invoke(this, new UnitSystemChangedEventArgs(CurrentUsedMeasurementSystem));
        }

        public Guid? BrarerixSolutionGUID { get; set; }

        public bool HasDeviceNumberPrefixChanged { get; set; }

        public bool IsDeviceDriverAlreadyInstalled { get; set; }

        public bool IsH42DeviceDriverAlreadyInstalled { get; set; }

        public bool IsDigitNachkommaStelleReset { get; set; }

        public bool IsProjectMetaDataTabPanelVisible { get; set; }

        public bool IsUSBComTerminationOK { get; set; }

        public bool IsReportFunctionsAvailabe { get; set; }

        public DateTime? LastDateTimeErrorLogUpload { get; set; }

        public DateTime? LastFirmwareUpdateDateTime { get; set; }

        /// <summary>
        /// Files removed from the projects, deleted when the folders are cleaned up.
        /// </summary>
        public ObservableCollection<Datei> ListImagesToDeleted { get; set; }

        public string ProxyServerAdresse { get; set; }

        public string ProxyServerPort { get; set; }

        /// <summary>
        /// Set when the administrator account is found with the states.
        /// </summary>
        public bool IsAdministrator
        {
            get => m_isAdministrator;
            set => SetProperty(ref m_isAdministrator, value);
        }

        /// <summary>
        /// The test firmware file of the administrator.
        /// </summary>
        public string TestMotFileNameAbsolut { get; set; }

        #endregion

        #region State of the views

        public string TextStatusBarMessage
        {
            get => m_textStatusBarMessage;
            set => SetProperty(ref m_textStatusBarMessage, value);
        }

        public AppToolTipModel AppToolTip { get; } = new AppToolTipModel();

        public string AdditonnalMessageTag { get; set; }

        /// <summary>
        /// The control that shows the additional message of the status bar.
        /// </summary>
        public object AdditionalTagObjectMessageHandler { get; set; }

        public string NameSolutionCaption
        {
            get => m_nameSolutionCaption;
            set => SetProperty(ref m_nameSolutionCaption, value);
        }

        public EAction ActionCommand
        {
            get => m_actionCommand;
            private set => m_actionCommand = value;
        }

        /// <summary>
        /// The views that listen to ActionCommand run the action; it is announced even when it is
        /// the same as the last one.
        /// </summary>
        public void StartCommand(EAction action)
        {
            ActionCommand = action;
            OnNotifyPropertyChanged(nameof(ActionCommand));
        }

        public string RadBusyContent
        {
            get => m_radBusyContent;
            set => SetProperty(ref m_radBusyContent, value);
        }

        public bool IsRadBusyIndeterminate
        {
            get => m_isRadBusyIndeterminate;
            set => SetProperty(ref m_isRadBusyIndeterminate, value);
        }

        public void EnableRadProgressBusy(bool isBusyIndertiminate = true, string content = null)
        {
            IsRadBusyIndeterminate = isBusyIndertiminate;
            RadBusyContent = content;
            AppDataContext.Events?.PublishEnablingRadBusyIndicator();
        }

        public void DisableRadProgressBusy()
        {
            RadBusyContent = null;
            AppDataContext.Events?.PublishOnDisablingRadBusyIndicator();
        }

        public bool IsProgressBarVisible
        {
            get => m_isProgressBarVisible;
            set => SetProperty(ref m_isProgressBarVisible, value);
        }

        public bool IsProgressRingVisible
        {
            get => m_isProgressRingVisible;
            set => SetProperty(ref m_isProgressRingVisible, value);
        }

        public int ProgressBarValue
        {
            get => m_progressBarValue;
            set => SetProperty(ref m_progressBarValue, value);
        }

        public int ProgressBarMaximum
        {
            get => m_progressBarMaximum;
            set => SetProperty(ref m_progressBarMaximum, value);
        }

        /// <summary>
        /// The progress of the data transfer with the device.
        /// </summary>
        public IProgressBarModel UsbDataTransfer => BrarerixApp?.ProgressBar;

        public ECloseableType TabItemCloseableSelected
        {
            get => m_tabItemCloseableSelected;
            set => SetProperty(ref m_tabItemCloseableSelected, value);
        }

        public string SelectedTabControlMeasurement { get; set; }

        public bool IsTabItemDefaultModeDisplay { get; set; }

        public bool IsMainTabItemFullModeDisplay { get; set; }

        public bool IsMeasurementArchiveDisplayMode { get; set; }

        public bool ShouldCloseOtherTabItems { get; set; }

        public bool ShouldForceOpeningTabControl { get; set; }

        public bool TagBooleanProperty { get; set; }

        public bool IsMenuChangedFromTreeViewSelection { get; set; }

        public bool IsMenuToolBarAboveThreshold { get; set; }

        /// <summary>
        /// The box plot charts take this over; their tool tips are on unless it is switched off.
        /// </summary>
        public bool IsBoxPlotAxisToolTipServiceEnable { get; set; } = true;

        public bool IsBoxPlotDisplayForFirstTime { get; set; }

        public bool IsChartPlottingStarted
        {
            get => m_isChartPlottingStarted;
            set => SetProperty(ref m_isChartPlottingStarted, value);
        }

        public string LastSelectedDirectory { get; set; }

        /// <summary>
        /// The line type of the chart of the selected batch.
        /// </summary>
        public object CurrentSeriesType
        {
            get => m_currentSeriesType;
            set => SetProperty(ref m_currentSeriesType, value);
        }

        public ASensor ActualSelectedSensor
        {
            get => m_actualSelectedSensor;
            set => SetProperty(ref m_actualSelectedSensor, value);
        }

        public ESensorLeftOrRightSelect SensorLeftOrRightSelected { get; set; }

        /// <summary>
        /// The order number of the sensor chosen in the measurement settings.
        /// </summary>
        public object SelectedBestellNummer { get; set; }

        public int CountErrorNumber22 { get; set; }

        public int CountErrorNumber31 { get; set; }

        public bool IgnorePrecondition { get; set; }

        #endregion

        #region Devices and tasks

        private IHydrometteCH17Service Service => DialogIoc.Instance.TryGet<IHydrometteCH17Service>();

        public IBrarerixDevice CurrentConnectedDevice => Service?.CurrentConnectedDevice;

        public IBrarerixDevice CurrentSelectedDeviceItem => Service?.CurrentSelectedDeviceItem;

        public IBrarerixDevice CurrentDeviceUsedForSolution => BrarerixApp?.CurrentDeviceUsedForSolution;

        public UsbDevice UsbDeviceConnected { get; set; }

        public bool IsImportOrExportTaskStarted
        {
            get => m_isImportOrExportTaskStarted;
            set => SetProperty(ref m_isImportOrExportTaskStarted, value);
        }

        public bool IsUsbBackgroundTaskRunning
        {
            get => m_isUsbBackgroundTaskRunning;
            set => SetProperty(ref m_isUsbBackgroundTaskRunning, value);
        }

        public bool IsFirmwareUpdatesRunning
        {
            get => m_isFirmwareUpdatesRunning;
            set => SetProperty(ref m_isFirmwareUpdatesRunning, value);
        }

        public bool IsFirmwareUpgradeCurrentlyRunning
        {
            get => m_isFirmwareUpgradeCurrentlyRunning;
            set => SetProperty(ref m_isFirmwareUpgradeCurrentlyRunning, value);
        }

        public bool IsSRecordUploadTaskLaunched
        {
            get => m_isSRecordUploadTaskLaunched;
            set => SetProperty(ref m_isSRecordUploadTaskLaunched, value);
        }

        public bool IsCh17DeviceFirmWareUpdateViewLoaded { get; set; }

        public bool IsPelnonoFirmwareServiceAvailable { get; set; }

        public bool ShouldImportImagesFromCH17 { get; set; }

        public bool IsUsbComponentFirstLoaded { get; set; }

        public bool IsReadDongleManuallyCalled { get; set; }

        public int CountAlreadyRunDeviceUpdate { get; set; }

        public int CountAutomaticCheckForUpdates { get; set; }

        public EUsbCommunicationAction CurrentUsbCommunicationAction
        {
            get => m_currentUsbCommunicationAction;
            set => SetProperty(ref m_currentUsbCommunicationAction, value);
        }

        /// <summary>
        /// The records of the firmware file sent to the device during an update.
        /// </summary>
        public List<IRecordCmd> ListeSRecordRawDataFirmwareUpdate { get; } = new List<IRecordCmd>();

        /// <summary>
        /// The BL H 42 devices are supported by this release.
        /// </summary>
        public bool IsH42FeaturesReleased => true;

        public bool IsActualConnectedDeviceABasisBrarerixDeviceClass()
        {
            return CurrentConnectedDevice is BrarerixDeviceBase;
        }

        public void SetCurrentConnectedDevice(IBrarerixDevice device)
        {
            if (Service != null)
                Service.CurrentConnectedDevice = device;
            OnNotifyPropertyChanged(nameof(CurrentConnectedDevice));
        }

        public void SetDeviceOperationMode(IBrarerixDevice device, EDeviceStatus eDeviceStatus)
        {
            Service?.SetDeviceOperationMode(device, eDeviceStatus);
        }

        /// <summary>
        /// Adds the device that answered with its properties to the known devices.
        /// </summary>
        public void TryAddAddNewDevice(ResponseCmd32 deviceSerialNumber)
        {
            if (string.IsNullOrEmpty(deviceSerialNumber?.serialNumber))
                return;

            var device = new BrarerixDevice(deviceSerialNumber.serialNumber);
            device.UpdateDeviceFirmwarePropeties(deviceSerialNumber);
            Service?.TryAddAddNewDevice(device);
        }

        /// <summary>
        /// Every known device with the serial number of the answer takes over its firmware
        /// properties.
        /// </summary>
        public void UpdateAllDevicesFirmwareStatus(ResponseCmd32 responseCmd)
        {
            var devices = Service?.ConnectedCh17Hydromettes;
            if (responseCmd == null || devices == null)
                return;

            foreach (var device in devices.Where(item => item.DeviceSerialNumber == responseCmd.serialNumber).ToList())
                device.UpdateDeviceFirmwarePropeties(responseCmd);
        }

        /// <summary>
        /// Scans the USB ports for connected CH17 devices.
        /// </summary>
        public void ReadHydrometteCh17Usb()
        {
            try
            {
                Service?.DeviceManager?.UsbDeviceCH17?.SearchForConnectedHydrometteCH17s();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("ReadHydrometteCh17Usb", ex);
            }
        }

        public bool IsMoreThanOneDeviceConnected()
        {
            return (Service?.DeviceManager?.UsbDeviceCH17?.CountUsbDevicesConnected ?? 0) > 1;
        }

        public void ResetUsbTaskRunningProperties()
        {
            IsUsbBackgroundTaskRunning = false;
            IsImportOrExportTaskStarted = false;
            IsSRecordUploadTaskLaunched = false;
            CurrentUsbCommunicationAction = default(EUsbCommunicationAction);
        }

        public bool IsWorkerOrFirmwareUpdateRunning()
        {
            return IsUsbBackgroundTaskRunning || IsImportOrExportTaskStarted || IsFirmwareUpdatesRunning
                   || IsFirmwareUpgradeCurrentlyRunning || IsSRecordUploadTaskLaunched;
        }

        /// <summary>
        /// The functions of the device are unlocked unless its firmware is of the public price
        /// group 1 edition.
        /// </summary>
        public bool HasDeviceRightPermissions()
        {
            var device = CurrentConnectedDevice;
            return device == null || device.DeviceCurrentSwLicenseVersion != EDeviceFirmwareGroup.ePublicPriceGroup1;
        }

        /// <summary>
        /// Tells the user once that the functions of the connected device are not unlocked.
        /// </summary>
        public void RequestPermission()
        {
            if (HasDeviceRightPermissions() || m_isFeatureUnlockAlreadyRequested)
                return;

            m_isFeatureUnlockAlreadyRequested = true;
            var title = DraveLio.Core.Resources.Resources.TextFeatureFreischaltungHeader;
            var text = string.Format(DraveLio.Core.Resources.Resources.TextFeatureFreischaltungDescription, CurrentConnectedDevice?.SwCurrentVersionNo);
            DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(title, DraveLio.UIs.Interfaces.DialogViewsState.MainWindow, text);
        }

        public void BroadUsbDeviceCommunicationBroken()
        {
            Service?.BroadUsbDeviceCommunicationBroken();
        }

        public void CloseExistingUSBConnection()
        {
            try
            {
                UsbDeviceConnected?.Close();
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("CloseExistingUSBConnection", ex);
            }

            UsbDeviceConnected = null;
        }

        /// <summary>
        /// Once, after the serial numbers of the devices changed their form, the list of the
        /// recently connected devices is sorted and the entries of one device are merged.
        /// </summary>
        public void UpdateRecentlyConnectedDevicesWithNewSerialNumberFormat()
        {
            if (HasDeviceNumberPrefixChanged || Service == null)
                return;

            Service.SortDevicesByDistinctDevices();
            HasDeviceNumberPrefixChanged = true;
        }

        public void StartTimerForDeviceFirmwareSystemNotification(int durationSeconds)
        {
            ViewModelMainWindow?.StartTimerForDeviceFirmwareSystemNotification(durationSeconds);
        }

        #endregion
    }
}
