using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.States;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.ArchivedApp;

namespace DraveLio.Model
{
    /// <summary>
    /// The workspace of one device family: its projects, the selected project and charge, the
    /// display settings shared by the charts and the states saved between two sessions (as JSON,
    /// in the file the settings name). Each device application supplies its settings, its states
    /// and how it is copied.
    /// </summary>
    [DataContract(Name = "ABrarerixApplication", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public abstract class ABrarerixApplication : BindableBase, IBrarerixApplication
    {
        #region Fields used by the device applications

        protected ILogBook m_gannlogbook;
        protected string m_RadBusyContent;
        protected ImportedImagesFromCH17 m_ImportedImagesFromCH17;
        protected bool m_isSelectedBrarerixDeviceConnected;
        protected IBrarerixDevice m_CurrentConnectedDevice;
        protected bool m_IsZipArchivedAlreadyExtracted;
        protected TimeSpan m_deviceCheckUpdateInterval = TimeSpan.FromDays(1);
        protected List<string> m_listProjectsTrash = new List<string>();
        protected DateTime? m_DateTimeArchive;

        #endregion

        #region Fields

        private ObservableCollection<ABrarerixProject> m_brarerixProjects = new ObservableCollection<ABrarerixProject>();
        private ObservableCollection<ABrarerixProject> m_openedProjects = new ObservableCollection<ABrarerixProject>();
        private ABrarerixProject m_currentProject;
        private string m_guid;
        private string m_nameSolution;
        private string m_commentsSolution;
        private DateTime? m_creationDate;
        private string m_currentChargeUUID;
        private string m_currentProjectUUID;
        private IBrarerixDevice m_currentDeviceUsedForSolution;
        private EProjectViewModus m_actualProjectViewModus;
        private BrarerixAppAxisSettings m_appAxisGlobalSettings = new BrarerixAppAxisSettings();
        private bool m_enableDisplayStatistics;
        private bool m_showLegend = true;
        private bool m_isStripLinesEnable;
        private bool m_isTrackBallEnable;
        private bool m_isProgressBarVisible;
        private bool m_shouldLoadRawCsvMessdaten;
        private bool m_areMultiplePelnonoUsbDevicesConnected;
        private string m_countProjects;
        private string m_textStatusBarMessage;
        private IProgressBar m_progressBar;
        private IUnZipArchivedBrarerixAppList m_unzippedBrarerixApp;
        private double m_widthSubItem;
        private ObservableCollection<ProjectUserSetting> m_projectTemplates;
        private ObservableCollection<ASensor> m_listofSensors;
        private ObservableCollection<ASensor> m_listofSensorsConstruction;

        #endregion

        #region Members set by each device application

        public abstract IAppDBSettings BrarerixAppConfigData { get; protected set; }

        public abstract ILogBook Logbook { get; protected set; }

        public abstract string RadBusyContent { get; set; }

        public abstract string TextSelectedDeviceType { get; }

        public virtual bool IsZipArchivedAlreadyExtracted
        {
            get => m_IsZipArchivedAlreadyExtracted;
            set => SetProperty(ref m_IsZipArchivedAlreadyExtracted, value);
        }

        public abstract IBrarerixApplication CreateNewApp(string appDirectory);

        public abstract void CreateAppGuidIfNull();

        public abstract Task DeleteAllProjectsAndChargeXmlMetaDataAsync();

        /// <summary>
        /// Loads the saved states of the workspace from the settings' state file.
        /// </summary>
        public abstract void DeserializeBrarerixAppStates();

        public abstract void FillAppStates(AppStates state);

        public abstract AppStates GetAppStates();

        public abstract string GetConnectedDevice();

        public abstract List<string> GetListBackupDirectories();

        public abstract void SerializeAppStatesAsJson(string fileNameAbsolut = "");

        protected abstract ABrarerixApplication DeepClone(ABrarerixApplication app);

        #endregion

        #region Events

        public event EventHandler<LanguageChangedEventArgs> AppLanguageChanged;

        public event EventHandler<ErrorEntryLoggedEventArgs> ErrorEntryLogged;

        public void PublishNewLanguageHasBeenChanged(string newLanguage)
        {
            AppLanguageChanged?.Invoke(this, new LanguageChangedEventArgs(newLanguage, string.Empty));
        }

        public void PublishOnIncommigErrorEntryLogged(ILogEntry logEntry)
        {
            CountErrors++;
            ErrorEntryLogged?.Invoke(this, new ErrorEntryLoggedEventArgs(DateTime.Now, logEntry));
        }

        public IDraveLioProGlobalEventsService Events => AppDataContext.Events;

        #endregion

        #region Workspace

        [DataMember(Name = "BrarerixProjects")]
        public ObservableCollection<ABrarerixProject> BrarerixProjects
        {
            get => m_brarerixProjects ?? (m_brarerixProjects = new ObservableCollection<ABrarerixProject>());
            protected set => SetProperty(ref m_brarerixProjects, value);
        }

        ObservableCollection<IBrarerixProject> IBrarerixApplication.BrarerixProjects => new ObservableCollection<IBrarerixProject>(BrarerixProjects);

        /// <summary>
        /// The projects shown in the tree; the same list as BrarerixProjects.
        /// </summary>
        public ObservableCollection<ABrarerixProject> Projects => BrarerixProjects;

        /// <summary>
        /// The projects opened last, newest first, at most MaxSizeRecentProjects.
        /// </summary>
        public ObservableCollection<ABrarerixProject> OpenedProjects
        {
            get => m_openedProjects;
            protected set => SetProperty(ref m_openedProjects, value);
        }

        public int MaxSizeRecentProjects { get; set; } = 5;

        /// <summary>
        /// The project-settings templates offered for a new project.
        /// </summary>
        public ObservableCollection<ProjectUserSetting> ProjectTemplates =>
            m_projectTemplates ?? (m_projectTemplates = new ObservableCollection<ProjectUserSetting>());

        /// <summary>
        /// The sensors offered on the material tabs (the wood materials' until the construction tab
        /// sets its own): no type first, which filters no material, then one sensor per sensor type
        /// the materials name.
        /// </summary>
        public ObservableCollection<ASensor> ListofSensors
        {
            get => m_listofSensors ?? (m_listofSensors = CreateSensorList(BrarerixHolzListe.GetWoodMaterials()));
            set => SetProperty(ref m_listofSensors, value);
        }

        public ObservableCollection<ASensor> ListofSensorsConstruction =>
            m_listofSensorsConstruction ?? (m_listofSensorsConstruction = CreateSensorList(BrarerixHolzListe.GetConstructionMaterials()));

        private static ObservableCollection<ASensor> CreateSensorList(IEnumerable<BrarerixMaterial> materials)
        {
            var converter = new Sensors.ConverterESondeTypeToSensorObject();
            var sensors = new ObservableCollection<ASensor> { new Sensors.SensorNoType() };
            foreach (var sondeTyp in materials.Where(material => material != null).Select(material => material.ESondeTyp).Distinct())
            {
                var sensor = converter.ConverterSensor(sondeTyp, ESensorSide.LEFT_CHANNEL);
                if (sensors.All(item => item.GetType() != sensor.GetType()))
                    sensors.Add(sensor);
            }

            return sensors;
        }

        public ABrarerixProject CurrentProject
        {
            get => m_currentProject;
            set => SetProperty(ref m_currentProject, value);
        }

        IBrarerixProject IBrarerixApplication.CurrentProject => CurrentProject;

        public string CountProjects
        {
            get => m_countProjects;
            set => SetProperty(ref m_countProjects, value);
        }

        public bool IsProjectFolderAlreadyLoaded { get; set; }

        public bool IsProjectFolderInWorkSpace { get; set; }

        public double WidthSubItem
        {
            get => m_widthSubItem;
            set => SetProperty(ref m_widthSubItem, value);
        }

        /// <summary>
        /// Adds the project unless a project with its GUID and type is already there.
        /// </summary>
        public bool TryAdd(ABrarerixProject project)
        {
            if (project == null)
                return false;

            if (BrarerixProjects.Any(item => item.ProjectType == project.ProjectType &&
                                             string.Equals(item.GUID, project.GUID, StringComparison.OrdinalIgnoreCase)))
                return false;

            if (project.AppDBSettings == null)
                project.AppDBSettings = BrarerixAppConfigData;

            BrarerixProjects.Add(project);
            project.IsItemAdded = true;
            CountProjects = BrarerixProjects.Count.ToString();
            return true;
        }

        public bool TryRemove(ABrarerixProject project)
        {
            if (project == null || !BrarerixProjects.Remove(project))
                return false;

            project.IsItemAdded = false;
            OpenedProjects.Remove(project);
            if (ReferenceEquals(CurrentProject, project))
            {
                CurrentProject = null;
                SetDefaultProjectSelected();
            }

            CountProjects = BrarerixProjects.Count.ToString();
            return true;
        }

        /// <summary>
        /// Creates a project of the given type in this workspace's folders and adds it. The
        /// project types take (settings, creation date, GUID); an empty GUID gets a new one.
        /// </summary>
        public T CreateAProject<T>(DateTime creationDate, string guid) where T : ABrarerixProject
        {
            if (string.IsNullOrEmpty(guid))
                guid = Guid.NewGuid().ToString("N").ToUpper();

            var constructor = typeof(T).GetConstructor(new[] { typeof(IAppDBSettings), typeof(DateTime?), typeof(string) });
            var project = (T)constructor.Invoke(new object[] { BrarerixAppConfigData, (DateTime?)creationDate, guid });
            project.IsCreatedByDraveLio = true;
            TryAdd(project);
            return project;
        }

        /// <summary>
        /// Gives the project a new GUID, in the form CreateAProject gives one.
        /// </summary>
        public void CreateAProjectGuid(ABrarerixProject project)
        {
            if (project != null)
                project.GUID = Guid.NewGuid().ToString("N").ToUpper();
        }

        /// <summary>
        /// Marks the workspace's project folder as read (or, with false, as to be read again).
        /// </summary>
        public void SetCurrentProjectAsLoaded(bool isLoaded)
        {
            IsProjectFolderAlreadyLoaded = isLoaded;
        }

        /// <summary>
        /// Position of the project in the workspace; -1 when it is not there.
        /// </summary>
        public int this[ABrarerixProject project] => BrarerixProjects.IndexOf(project);

        public bool Contains(ABrarerixProject project) => BrarerixProjects.Contains(project);

        public ABrarerixProject FindBrarerixProjectByInternalGuid(string internalGuid) =>
            BrarerixProjects.FirstOrDefault(project => project.InternalGUID == internalGuid);

        public ABrarerixCharge FindChargeByInternalGuid(string internalGuid) =>
            BrarerixProjects.SelectMany(project => project.BrarerixCharges).FirstOrDefault(charge => charge.InternalGUID == internalGuid);

        /// <summary>
        /// Before the measurement data is loaded: each charge knows its project again and shows
        /// how many measurement points its CSV file holds.
        /// </summary>
        public void UpdateChargeProperties()
        {
            foreach (var project in BrarerixProjects)
            {
                foreach (var charge in project.Charges)
                {
                    charge.BrarerixProject = project;
                    charge.ReadCountMeasurementPoints(project.AppDBSettings ?? BrarerixAppConfigData, project);
                }

                project.ChargesCount = project.Charges.Count;
            }
        }

        /// <summary>
        /// Drops the measurement data read into the charges of all projects, so it is read again.
        /// </summary>
        public void ClearAllMeasurements()
        {
            foreach (var project in BrarerixProjects)
            {
                project.ClearAllChargeMeasurements();
            }
        }

        /// <summary>
        /// Set when the data of several charges is to be loaded in one go.
        /// </summary>
        public bool IsEnablingLoadingMultipleCharge { get; set; }

        public bool IsSolutionEmpty()
        {
            return BrarerixProjects.Count == 0;
        }

        /// <summary>
        /// Removes all projects of the workspace (not their files).
        /// </summary>
        public Task ClearAllProjectsAsync()
        {
            return AppDataContext.BeginInvoke(new Action(() =>
            {
                BrarerixProjects.Clear();
                OpenedProjects.Clear();
                CurrentProject = null;
                CountProjects = "0";
            })).Task;
        }

        public IBrarerixProject FindBrarerixProjectByGuid(string guid, EProjectType projectType)
        {
            return BrarerixProjects.FirstOrDefault(project => project.ProjectType == projectType &&
                                                              string.Equals(project.GUID, guid, StringComparison.OrdinalIgnoreCase));
        }

        public IBrarerixProject FindBrarerixProjectByGuid(AJSONProject eepromProject)
        {
            if (eepromProject == null)
                return null;

            return BrarerixProjects.FirstOrDefault(project => string.Equals(project.GUID, eepromProject.GUID, StringComparison.OrdinalIgnoreCase));
        }

        public List<IBrarerixProject> FindProjectByType<T>() where T : IBrarerixProject
        {
            return BrarerixProjects.OfType<T>().Cast<IBrarerixProject>().ToList();
        }

        public IBrarerixCharge FindChargeByGuid(Type projectType, string projectGuid, string chargeGuid)
        {
            foreach (var project in BrarerixProjects.Where(item => projectType == null || projectType.IsInstanceOfType(item)))
            {
                if (!string.IsNullOrEmpty(projectGuid) && projectType == null &&
                    !string.Equals(project.GUID, projectGuid, StringComparison.OrdinalIgnoreCase))
                    continue;

                var charge = project.FindChargeByGuid(chargeGuid);
                if (charge != null)
                    return charge;
            }

            return null;
        }

        public IBrarerixCharge FindChargeByGuid(IBrarerixProject givenProject, string chargeGuid)
        {
            return givenProject?.FindChargeByGuid(chargeGuid);
        }

        /// <summary>
        /// Charges of all EEPROM projects; the device holds at most 20.
        /// </summary>
        public int GetCountAllEEPromCharges()
        {
            return BrarerixProjects.Where(project => project.ProjectType == EProjectType.EEPROM_PROJECT).Sum(project => project.Charges.Count);
        }

        /// <summary>
        /// Numbers the projects, and the charges in each project, in their list order.
        /// </summary>
        public void SetaNumerationToEachItem()
        {
            for (int i = 0; i < BrarerixProjects.Count; i++)
            {
                BrarerixProjects[i].Index = i + 1;
            }
        }

        #endregion

        #region Selection

        public void SetProjectAsSelected(ABrarerixProject projectNew)
        {
            foreach (var project in BrarerixProjects)
            {
                project.IsCurent = ReferenceEquals(project, projectNew);
            }

            CurrentProject = projectNew;
            if (projectNew != null)
                CurrentProjectUUID = projectNew.Uuid;
        }

        void IBrarerixApplication.SetProjectAsSelected(IBrarerixProject projectNew)
        {
            SetProjectAsSelected(projectNew as ABrarerixProject);
        }

        public void SetArchivedProjectAsSelected(IBrarerixProject project)
        {
            CurrentProject = project as ABrarerixProject;
        }

        /// <summary>
        /// Selects the project and puts it first in the list of recently opened projects.
        /// </summary>
        public void SetAsCurrentlySelectedAndOpenedProjects(ABrarerixProject project)
        {
            if (project == null)
                return;

            SetProjectAsSelected(project);
            project.IsRecentOpen = true;
            OpenedProjects.Remove(project);
            OpenedProjects.Insert(0, project);
            while (OpenedProjects.Count > MaxSizeRecentProjects)
            {
                OpenedProjects[OpenedProjects.Count - 1].IsRecentOpen = false;
                OpenedProjects.RemoveAt(OpenedProjects.Count - 1);
            }
        }

        /// <summary>
        /// Selects the project saved as current (by its UUID), else the project marked current,
        /// else the first one; in it, the charge saved as current, else its default charge.
        /// </summary>
        public void SetDefaultProjectSelected()
        {
            var project = BrarerixProjects.FirstOrDefault(item => !string.IsNullOrEmpty(CurrentProjectUUID) && item.Uuid == CurrentProjectUUID)
                          ?? BrarerixProjects.FirstOrDefault(item => item.IsCurent)
                          ?? BrarerixProjects.FirstOrDefault();

            SetProjectAsSelected(project);
            if (project == null)
                return;

            var charge = project.Charges.FirstOrDefault(item => !string.IsNullOrEmpty(CurrentChargeUUID) && item.UUID == CurrentChargeUUID);
            if (charge != null)
                project.SetCurrentChargeAsSelected(charge);
            else
                project.SetDefaultSelectedCharge();
        }

        /// <summary>
        /// Keeps the current project while it is in the workspace, else selects the default.
        /// </summary>
        public void UpdateDefaultSelectedProject()
        {
            if (CurrentProject != null && BrarerixProjects.Contains(CurrentProject))
                SetProjectAsSelected(CurrentProject);
            else
                SetDefaultProjectSelected();
        }

        public void SetCurrentChargeAsCurrentlySelected(ABrarerixCharge charge)
        {
            CurrentProject?.SetCurrentChargeAsSelected(charge);
            CurrentChargeUUID = charge?.UUID;
        }

        void IBrarerixApplication.SetCurrentChargeAsCurrentlySelected(IBrarerixCharge charge)
        {
            SetCurrentChargeAsCurrentlySelected(charge as ABrarerixCharge);
        }

        /// <summary>
        /// After the projects were read from their configuration files: counts and the selection
        /// of each project are brought up to date.
        /// </summary>
        public void RefreshProjectProperties()
        {
            foreach (var project in BrarerixProjects)
            {
                project.ChargesCount = project.Charges.Count;
                project.UpDateCurrentSelectedCharge();
            }

            CountProjects = BrarerixProjects.Count.ToString();
            UpdateDefaultSelectedProject();
        }

        /// <summary>
        /// Ties the workspace, its projects and their charges to one archive GUID.
        /// </summary>
        public void UpdateArchivedGuid()
        {
            if (string.IsNullOrEmpty(ArchiveGuid))
                ArchiveGuid = Guid.NewGuid().ToString();

            foreach (var project in BrarerixProjects)
            {
                project.UpdateArchivedGuid();
            }
        }

        #endregion

        #region States

        [DataMember(Name = "GUID")]
        public string GUID
        {
            get => m_guid;
            set => SetProperty(ref m_guid, value);
        }

        [DataMember(Name = "NameSolution")]
        public string NameSolution
        {
            get => m_nameSolution;
            set => SetProperty(ref m_nameSolution, value);
        }

        [DataMember(Name = "CommentsSolution")]
        public string CommentsSolution
        {
            get => m_commentsSolution;
            set => SetProperty(ref m_commentsSolution, value);
        }

        [DataMember(Name = "CreationDate")]
        public DateTime? CreationDate
        {
            get => m_creationDate;
            set => SetProperty(ref m_creationDate, value);
        }

        [DataMember(Name = "CurrentChargeUUID")]
        public string CurrentChargeUUID
        {
            get => m_currentChargeUUID;
            set => SetProperty(ref m_currentChargeUUID, value);
        }

        [DataMember(Name = "CurrentProjectUUID")]
        public string CurrentProjectUUID
        {
            get => m_currentProjectUUID;
            set => SetProperty(ref m_currentProjectUUID, value);
        }

        [DataMember(Name = "CurrentDeviceUsedForSolution")]
        public IBrarerixDevice CurrentDeviceUsedForSolution
        {
            get => m_currentDeviceUsedForSolution;
            set => SetProperty(ref m_currentDeviceUsedForSolution, value);
        }

        [DataMember(Name = "DateTimeArchive")]
        public DateTime? DateTimeArchive
        {
            get => m_DateTimeArchive;
            set => SetProperty(ref m_DateTimeArchive, value);
        }

        [DataMember(Name = "ActualProjectViewModus")]
        public EProjectViewModus ActualProjectViewModus
        {
            get => m_actualProjectViewModus;
            set => SetProperty(ref m_actualProjectViewModus, value);
        }

        [DataMember(Name = "EnableDisplayStatistics")]
        public bool EnableDisplayStatistics
        {
            get => m_enableDisplayStatistics;
            set => SetProperty(ref m_enableDisplayStatistics, value);
        }

        [DataMember(Name = "AppAxisGlobalSettings")]
        public BrarerixAppAxisSettings AppAxisGlobalSettings
        {
            get => m_appAxisGlobalSettings ?? (m_appAxisGlobalSettings = new BrarerixAppAxisSettings());
            set => SetProperty(ref m_appAxisGlobalSettings, value);
        }

        public string ArchiveGuid { get; set; }

        public string CurrentAppVersion { get; set; } = typeof(ABrarerixApplication).Assembly.GetName().Version.ToString();

        public void CreateNewBrarerixAppGuid()
        {
            GUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The states file to write: the given one, else the one of the settings; its folder is
        /// created when missing.
        /// </summary>
        public string SerializerHelperFcn(string fileNameAbsolut)
        {
            var fileName = string.IsNullOrEmpty(fileNameAbsolut) ? BrarerixAppConfigData.AbsolutFileNameBrarerixApp : fileNameAbsolut;
            var directory = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                AppDataContext.CreateDirectory(directory);

            return fileName;
        }

        /// <summary>
        /// Reads states from the given file (as the device application wrote them) into this
        /// workspace.
        /// </summary>
        public void DerializeAppStates(string fileNameAbsolut)
        {
            if (string.IsNullOrEmpty(fileNameAbsolut) || !File.Exists(fileNameAbsolut))
                return;

            var content = File.ReadAllText(fileNameAbsolut, System.Text.Encoding.UTF8);
            var states = (AppStates)Interfaces.V1.Utilities.SerializerUtils.DeserializeJsonData(GetAppStates().GetType(), content);
            FillAppStates(states);
        }

        public ABrarerixApplication Clone()
        {
            return DeepClone(this);
        }

        public T GetAPI<T>() where T : class, Interfaces.V1.Core.ICoreAppsBase
        {
            return this as T;
        }

        /// <summary>
        /// Prepares the workspace after it was created: its folder tree and the application GUID.
        /// </summary>
        public virtual void Init()
        {
            BrarerixAppConfigData?.CreateAppsDirectoriesAndFiles(Name);
            CreateAppGuidIfNull();
            if (!CreationDate.HasValue)
                CreationDate = DateTime.Now;
        }

        public void SetNameSolution(string v)
        {
            NameSolution = v;
        }

        /// <summary>
        /// Names the solution after the device: "&lt;device type&gt; &lt;serial number&gt;".
        /// </summary>
        public void SetSolutionName(IBrarerixDevice device)
        {
            if (device == null)
                return;

            CurrentDeviceUsedForSolution = device;
            NameSolution = string.IsNullOrEmpty(device.DeviceSerialNumber) ? TextSelectedDeviceType : device.DeviceSerialNumber;
        }

        /// <summary>
        /// The application header (the solution caption): the solution takes the device the
        /// service holds for it, and is named after that device while it has no name.
        /// </summary>
        public void InitializeDraveLioHeader()
        {
            var service = Service;
            service?.InitializeDraveLioHeader();
            if (string.IsNullOrEmpty(NameSolution))
                SetSolutionName(CurrentDeviceUsedForSolution ?? service?.CurrentDeviceUsedForSolution);
        }

        #endregion

        #region Display

        public bool ShowLegend
        {
            get => m_showLegend;
            set => SetProperty(ref m_showLegend, value);
        }

        public bool IsStripLinesEnable
        {
            get => m_isStripLinesEnable;
            set => SetProperty(ref m_isStripLinesEnable, value);
        }

        public bool IsTrackBallEnable
        {
            get => m_isTrackBallEnable;
            set => SetProperty(ref m_isTrackBallEnable, value);
        }

        public bool IsProgressBarVisible
        {
            get => m_isProgressBarVisible;
            set => SetProperty(ref m_isProgressBarVisible, value);
        }

        public bool ShouldLoadRawCsvMessdaten
        {
            get => m_shouldLoadRawCsvMessdaten;
            set => SetProperty(ref m_shouldLoadRawCsvMessdaten, value);
        }

        /// <summary>
        /// Another name of ShouldLoadRawCsvMessdaten.
        /// </summary>
        public bool CanLoadRealCsvData => ShouldLoadRawCsvMessdaten;

        public void SetShouldLoadRawCsvMessdaten(bool canLoadRawData)
        {
            ShouldLoadRawCsvMessdaten = canLoadRawData;
        }

        public string TextStatusBarMessage
        {
            get => m_textStatusBarMessage;
            set => SetProperty(ref m_textStatusBarMessage, value);
        }

        public EReportViewMode GridReportViewMode { get; set; }

        public bool IsReportViewOpened { get; set; }

        public bool IsCurent { get; set; }

        public string ImagePath => string.Empty;

        /// <summary>
        /// The name of the user's computer.
        /// </summary>
        public string Name => Environment.MachineName;

        public IProgressBar ProgressBar
        {
            get => m_progressBar ?? (m_progressBar = new Com.ProgressBar());
            set => SetProperty(ref m_progressBar, value);
        }

        /// <summary>
        /// The languages the program offers; filled by InitializeListeOfBrarerixLanguages.
        /// </summary>
        public List<Utilities.BrarerixLanguage> ListOfBrarerixLanguages { get; private set; }

        public void InitializeListeOfBrarerixLanguages()
        {
            ListOfBrarerixLanguages = new Utilities.BrarerixLanguageList().AppLanguages;
        }

        public IUnZipArchivedBrarerixAppList UnzippedBrarerixApp => m_unzippedBrarerixApp ?? (m_unzippedBrarerixApp = new UnZipArchivedBrarerixAppList());

        public IUnzipDirectory ZipAndConfigFileNameAbsolut { get; set; }

        public int CountErrors { get; set; }

        public int AuthenticationCount { get; set; }

        public bool IsMandatoryDraveLioUpdate { get; set; }

        public bool IsOneDriveAuthenticationSignOut { get; set; }

        public bool IsFirmWareModeAsDeviceStartPoint { get; set; }

        #endregion

        #region Devices

        /// <summary>
        /// The CH17 device service, which also reaches the serial (Blue series) devices.
        /// </summary>
        protected IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        public bool AreMultiplePelnonoUsbDevicesConnected
        {
            get => m_areMultiplePelnonoUsbDevicesConnected;
            protected set => SetProperty(ref m_areMultiplePelnonoUsbDevicesConnected, value);
        }

        /// <summary>
        /// Operation mode of the connected CH17 device; set by the device service.
        /// </summary>
        public EDeviceStatus HydrometteCH17OperationMode { get; set; }

        #endregion

        [OnDeserialized]
        private void OnDeserializedApplication(StreamingContext context)
        {
            if (m_brarerixProjects == null)
                m_brarerixProjects = new ObservableCollection<ABrarerixProject>();
            if (m_openedProjects == null)
                m_openedProjects = new ObservableCollection<ABrarerixProject>();
            if (m_listProjectsTrash == null)
                m_listProjectsTrash = new List<string>();
            if (MaxSizeRecentProjects == 0)
                MaxSizeRecentProjects = 5;
            m_showLegend = true;
        }
    }
}
