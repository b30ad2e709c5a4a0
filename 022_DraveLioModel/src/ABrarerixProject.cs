using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Repository;

namespace DraveLio.Model
{
    /// <summary>
    /// A measurement project of one device: its charges (batches), the selected charge, the box
    /// plot of all charges and the paths of its configuration and metadata files. The device
    /// projects set the folder layout through the abstract members. The settings are not part of
    /// the contract: a clone or a deserialized project gets them back from its application.
    /// </summary>
    [DataContract(Name = "ABrarerixProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BrarerixCharge))]
    [KnownType(typeof(ProjectUserSetting))]
    public abstract class ABrarerixProject : BindableBase, IBrarerixProject
    {
        #region Fields

        protected DateTime? m_datecreation;
        protected string _name;
        protected string m_guid;
        protected string m_Uuid;
        protected EChartXAxisPlotType m_XAxisChartPlotType;
        protected string m_imageImagePathDefault;
        protected ObservableCollection<AProjectItem> m_listeOfDummyObjects;

        private IAppDBSettings m_appDBSettings;
        private ObservableCollection<ABrarerixCharge> m_charges = new ObservableCollection<ABrarerixCharge>();
        private ABrarerixCharge m_selectedCharge;
        private BoxPlotChartModel m_boxPlotChartModel = new BoxPlotChartModel();
        private ObservableCollection<BoxPlotComboItem> m_boxPlotComboItems = new ObservableCollection<BoxPlotComboItem>();
        private int m_selectedBoxPlotComboBoxIndex;
        private ProjectUserSetting m_projectUserSettings = new ProjectUserSetting();
        private ObservableCollection<BrarerixMaterial> m_materialListe = new ObservableCollection<BrarerixMaterial>();
        private ObservableCollection<string> m_missingMeasurementFiles = new ObservableCollection<string>();
        private EChartSeriesType m_seriesType = EChartSeriesType.STANDARD_LINE;
        private string m_chargesCountFormatted;
        private int m_chargesCount;
        private bool m_isCurent;
        private bool m_isExpanded;
        private bool m_isRecentOpen;
        private bool m_isProgressLoading;
        private bool m_isProjectMetaDataEditable;
        private bool m_isOnDisplayProjectMetaData;
        private bool m_isaTemplate;
        private bool m_isLoadMeasurementStarted;
        private string m_comment;
        private int m_index;
        private int m_messReiheFactor = 1;

        #endregion

        #region Constructors

        protected ABrarerixProject(IAppDBSettings settings)
        {
            m_appDBSettings = settings;
        }

        protected ABrarerixProject(string guid, IAppDBSettings settings, DateTime datecreation) : this(settings)
        {
            m_guid = guid;
            m_datecreation = datecreation;
        }

        #endregion

        #region Members set by each project type

        public abstract string ConfileFileNameRelativ { get; }

        public abstract string ProjectColor { get; }

        public abstract string ProjectConfDirectoryRelativ { get; }

        public abstract EProjectType ProjectType { get; }

        public virtual string DeviceShortName => string.Empty;

        public virtual int GroupId => 0;

        /// <summary>
        /// Icon of the project; the project types return their own image.
        /// </summary>
        public virtual string ImagePath
        {
            get => m_imageImagePathDefault;
            set => SetProperty(ref m_imageImagePathDefault, value);
        }

        public virtual ObservableCollection<AProjectItem> ListeOfProjectItems
        {
            get => m_listeOfDummyObjects ?? (m_listeOfDummyObjects = new ObservableCollection<AProjectItem>());
            set => SetProperty(ref m_listeOfDummyObjects, value);
        }

        /// <summary>
        /// No limit unless the project type sets one.
        /// </summary>
        public virtual int MaximumChargeCount => int.MaxValue;

        public virtual int NumberMessReihen => Charges.Sum(charge => charge.ChargeFileCsvData?.ListeMessReihen?.Count ?? 0);

        [DataMember(Name = "Name")]
        public virtual string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public virtual string TitleDescription => Name;

        public virtual string TitleHeader => Name;

        [DataMember(Name = "Uuid")]
        public virtual string Uuid
        {
            get => m_Uuid;
            set => SetProperty(ref m_Uuid, value);
        }

        public virtual EChartXAxisPlotType XAxisLineChartPlotType
        {
            get => m_XAxisChartPlotType;
            set => SetProperty(ref m_XAxisChartPlotType, value);
        }

        public abstract object Clone();

        public abstract bool DeleteProjectDirectory();

        public virtual string GetAppImageFullDirectory()
        {
            var directory = Path.Combine(AppDBSettings.AppImageDirectory, GUID ?? string.Empty);
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public abstract EChargeConfigType GetChargeConfigurationType();

        public abstract string GetProjectDirectoryAbsolut();

        public abstract string GetProjectDirectoryRelativ();

        public abstract string GetProjectXmlMetaDataDirectoryAbsolut();

        public abstract string GetProjectXmlMetaDataFileNameAbsolut();

        #endregion

        #region Data

        public IAppDBSettings AppDBSettings
        {
            get => m_appDBSettings;
            set => SetProperty(ref m_appDBSettings, value);
        }

        [DataMember(Name = "ArchivedGUID")]
        public string ArchivedGUID { get; protected set; }

        [DataMember(Name = "ListeOfCharges")]
        public ObservableCollection<ABrarerixCharge> Charges
        {
            get => m_charges ?? (m_charges = new ObservableCollection<ABrarerixCharge>());
            protected set => SetProperty(ref m_charges, value);
        }

        /// <summary>
        /// The charges as the project tree binds them.
        /// </summary>
        public ObservableCollection<ABrarerixCharge> BrarerixCharges => Charges;

        /// <summary>
        /// Width of the project tree, set by the view, from which the item widths follow.
        /// </summary>
        public double ActualWidthTreeView { get; set; }

        public int ChargesCount
        {
            get => m_chargesCount;
            set => SetProperty(ref m_chargesCount, value);
        }

        public string ChargesCountFormatted
        {
            get => m_chargesCountFormatted;
            set => SetProperty(ref m_chargesCountFormatted, value);
        }

        [DataMember(Name = "Comment")]
        public string Comment
        {
            get => m_comment;
            set => SetProperty(ref m_comment, value);
        }

        public string CustomNameSelectedProject => Name;

        /// <summary>
        /// Creation date as sortable text (yyyy-MM-dd HH:mm:ss), so that comparing the text
        /// orders the projects by date; empty while no date is set.
        /// </summary>
        public string DateCreation => m_datecreation.HasValue ? m_datecreation.Value.ToString("yyyy-MM-dd HH:mm:ss") : string.Empty;

        [DataMember(Name = "DateProjectCreation")]
        public DateTime? DateProjectCreation
        {
            get => m_datecreation;
            set => SetProperty(ref m_datecreation, value);
        }

        [DataMember(Name = "GUID")]
        public string GUID
        {
            get => m_guid;
            set => SetProperty(ref m_guid, value);
        }

        [DataMember(Name = "Index")]
        public int Index
        {
            get => m_index;
            set => SetProperty(ref m_index, value);
        }

        [DataMember(Name = "InternalGUID")]
        public string InternalGUID { get; set; }

        [DataMember(Name = "IsCreatedByDraveLio")]
        public bool IsCreatedByDraveLio { get; set; }

        [DataMember(Name = "IsCurent")]
        public bool IsCurent
        {
            get => m_isCurent;
            set => SetProperty(ref m_isCurent, value);
        }

        [DataMember(Name = "IsExpanded")]
        public bool IsExpanded
        {
            get => m_isExpanded;
            set => SetProperty(ref m_isExpanded, value);
        }

        [DataMember(Name = "IsImportedFromSDCard")]
        public bool IsImportedFromSDCard { get; set; }

        public bool IsChargeListEmpty => Charges.Count == 0;

        /// <summary>
        /// True while the project is part of a workspace (set by its application on adding and
        /// removing it).
        /// </summary>
        public bool IsItemAdded { get; set; }

        /// <summary>
        /// Label and title of the project's grid measurement view; a change notifies the grid to
        /// redraw its labels.
        /// </summary>
        public string CustomLabelGridData
        {
            get => m_customLabelGridData;
            set => SetProperty(ref m_customLabelGridData, value);
        }

        public string CustomTitleGridData
        {
            get => m_customTitleGridData;
            set => SetProperty(ref m_customTitleGridData, value);
        }

        private string m_customLabelGridData;
        private string m_customTitleGridData;

        public bool IsLoadMeasurementStarted => m_isLoadMeasurementStarted;

        [DataMember(Name = "IsaTemplate")]
        public bool IsaTemplate
        {
            get => m_isaTemplate;
            set => SetProperty(ref m_isaTemplate, value);
        }

        public bool IsOnDisplayProjectMetaData
        {
            get => m_isOnDisplayProjectMetaData;
            set => SetProperty(ref m_isOnDisplayProjectMetaData, value);
        }

        public bool IsProgressLoading
        {
            get => m_isProgressLoading;
            set => SetProperty(ref m_isProgressLoading, value);
        }

        public bool IsProjectMetaDataEditable
        {
            get => m_isProjectMetaDataEditable;
            set => SetProperty(ref m_isProjectMetaDataEditable, value);
        }

        [DataMember(Name = "IsRecentOpen")]
        public bool IsRecentOpen
        {
            get => m_isRecentOpen;
            set => SetProperty(ref m_isRecentOpen, value);
        }

        /// <summary>
        /// True once a charge holds measurement data, so the solution needs no second load.
        /// </summary>
        public bool IsSolutionAlreadyLoaded => Charges.Any(charge => charge.ChargeFileCsvData?.IsCsvDataNotEmpty == true);

        [DataMember(Name = "LocationOtherDatenPath")]
        public string LocationOtherDatenPath { get; set; }

        public ObservableCollection<BrarerixMaterial> MaterialListe
        {
            get => m_materialListe;
            set => SetProperty(ref m_materialListe, value);
        }

        /// <summary>
        /// Number of copies made of a charge when it is cloned (GetCloneItems).
        /// </summary>
        [DataMember(Name = "MessReiheFactor")]
        public int MessReiheFactor
        {
            get => m_messReiheFactor;
            set => SetProperty(ref m_messReiheFactor, value);
        }

        public ObservableCollection<string> MissingMeasurementFiles => m_missingMeasurementFiles;

        [DataMember(Name = "ActualProjectViewModus")]
        public EProjectViewModus ActualProjectViewModus { get; set; }

        [DataMember(Name = "ProjectUserSettings")]
        public ProjectUserSetting ProjectUserSettings
        {
            get => m_projectUserSettings;
            set => SetProperty(ref m_projectUserSettings, value);
        }

        IProjectUserSetting IBrarerixProject.ProjectUserSettings => ProjectUserSettings;

        public ABrarerixCharge SelectedCharge
        {
            get => m_selectedCharge;
            set => SetProperty(ref m_selectedCharge, value);
        }

        IBrarerixCharge IBrarerixProject.SelectedCharge
        {
            get => SelectedCharge;
            set => SelectedCharge = value as ABrarerixCharge;
        }

        ObservableCollection<IBrarerixCharge> IBrarerixProject.Charges => new ObservableCollection<IBrarerixCharge>(Charges);

        public EChartSeriesType SeriesType => m_seriesType;

        /// <summary>
        /// Field used by the IComparer implementations of the project types.
        /// </summary>
        public CompareField SortBy { get; set; } = CompareField.DateCreation;

        #endregion

        #region Box plot

        public BoxPlotChartModel BoxPlotChartModel
        {
            get => m_boxPlotChartModel;
            set => SetProperty(ref m_boxPlotChartModel, value);
        }

        public ObservableCollection<BoxPlotComboItem> BoxPlotComboItems
        {
            get => m_boxPlotComboItems;
            set => SetProperty(ref m_boxPlotComboItems, value);
        }

        public int SelectedBoxPlotComboBoxIndex
        {
            get => m_selectedBoxPlotComboBoxIndex;
            set => SetProperty(ref m_selectedBoxPlotComboBoxIndex, value);
        }

        /// <summary>
        /// One combo item per material column measured in any charge of the project, so the box
        /// plot can compare the charges material by material.
        /// </summary>
        public void InitCalculateBoxPlotsComboItems()
        {
            var items = new ObservableCollection<BoxPlotComboItem>();
            foreach (var charge in Charges)
            {
                var series = charge.ChargeFileCsvData?.ListeMessReihen;
                if (series == null)
                    continue;

                foreach (var messReihe in series)
                {
                    var material = messReihe.Sensor?.Material;
                    if (material == null || items.Any(item => item.MaterialId == material.Id))
                        continue;

                    items.Add(new BoxPlotComboItem
                    {
                        MaterialId = material.Id,
                        Description = messReihe.GetFriendlySeriesNameByGivenSensor(),
                        Color = messReihe.Color?.Color
                    });
                }
            }

            BoxPlotComboItems = items;
            if (SelectedBoxPlotComboBoxIndex >= items.Count)
                SelectedBoxPlotComboBoxIndex = items.Count > 0 ? 0 : -1;
        }

        #endregion

        #region Tool tips

        public string ToolTipAsSelectedProjectTitle => Name;

        public string ToolTipAsSelectedProjectDescription => TitleDescription;

        public string ToolTipDeleteProjectTitle => Name;

        public string ToolTipDeleteDescription => Resources.TextAdditionalDeleteProject;

        public string ToolTipEditProjectTitle => Resources.TextEditProjectMetadataHeader;

        public string ToolTipEditProjectDescription => Resources.TextEditProjectMetadataContent;

        #endregion

        #region Charges

        public void AddNewBrarerixCharge(ABrarerixCharge brarerixCharge)
        {
            if (brarerixCharge == null || Charges.Contains(brarerixCharge))
                return;

            Charges.Add(brarerixCharge);
            ChargesCount = Charges.Count;
        }

        void IBrarerixProject.AddNewBrarerixCharge(IBrarerixCharge brarerixCharge)
        {
            AddNewBrarerixCharge(brarerixCharge as ABrarerixCharge);
        }

        public Task AddNewBrarerixChargeAsync(ABrarerixCharge brarerixCharge)
        {
            return AppDataContext.BeginInvoke(new Action(() => AddNewBrarerixCharge(brarerixCharge))).Task;
        }

        /// <summary>
        /// Creates a charge with the given GUID, takes the sensors of the template charge when one
        /// is named, and adds it to the project.
        /// </summary>
        public Task<ABrarerixCharge> CreateAndAddNewCharge(string guid, string templateGuid, string description, bool inverseVoltageEnabled)
        {
            var template = string.IsNullOrEmpty(templateGuid) ? null : FindChargeByGuid(templateGuid) as ABrarerixCharge;
            ABrarerixCharge charge = new BrarerixCharge(this, template?.SensorFirstMessKanal, template?.SensorSecondMessKanal, DateTime.Now, template?.MessModus ?? EMeasMode.MESSUNG_LIST)
            {
                GUID = guid,
                Description = description,
                IsCreatedByDraveLio = true
            };

            AddNewBrarerixCharge(charge);
            return Task.FromResult(charge);
        }

        /// <summary>
        /// A new charge with the given sensors and mode, a GUID and UUID of its own and the next free
        /// charge name; the configuration is kept with it. The caller adds it to the project.
        /// </summary>
        public ABrarerixCharge CreateNewCharge(AJsonChargeConfig chargeConfig, ASensor sensorLeft, ASensor sensorRight, EMeasMode messModus)
        {
            var charge = new BrarerixCharge(this, sensorLeft, sensorRight, DateTime.Now, messModus)
            {
                GUID = GenerateNewUUID(),
                UUID = GenerateNewUUID(),
                Name = GenerateNewChargeName(),
                IsCreatedByDraveLio = true
            };

            chargeConfig.GUID = charge.GUID;
            chargeConfig.uuid = charge.UUID;
            chargeConfig.mode = (int)messModus;
            chargeConfig.isCreatedByDraveLio = 1;
            charge.ChargeFileConfigData = new ChargeConfData(chargeConfig, sensorLeft, sensorRight, charge.CreationDateTime);
            return charge;
        }

        public Task<List<ABrarerixCharge>> GetAllCharges()
        {
            return Task.FromResult(Charges.ToList());
        }

        public IBrarerixCharge FindChargeByGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
                return null;

            return Charges.FirstOrDefault(charge => string.Equals(charge.GUID, guid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// An EEPROM charge is looked up by its GUID; the formatted data holds its creation date.
        /// </summary>
        public Tuple<IBrarerixCharge, FormattteData> FindChargeByGuid(JsonEEPROMChargeConfig jsonChargeConfig)
        {
            var charge = FindChargeByGuid(jsonChargeConfig?.GUID);
            var data = new FormattteData { AllFormattedDateTime = jsonChargeConfig?.creationDate };
            return Tuple.Create(charge, data);
        }

        /// <summary>
        /// "Charge nn" with the first number not used by a charge of this project.
        /// </summary>
        public string GenerateNewChargeName()
        {
            int number = Charges.Count + 1;
            string name;
            do
            {
                name = Resources.TextResourceCharge + number.ToString("D2");
                number++;
            }
            while (Charges.Any(charge => string.Equals(charge.Name, name, StringComparison.OrdinalIgnoreCase)));

            return name;
        }

        /// <summary>
        /// Gives a copied charge a GUID of its own, so its files do not overwrite the original's.
        /// </summary>
        public void UpdateChargeGUID(ABrarerixCharge charge)
        {
            if (charge == null)
                return;

            charge.GUID = Guid.NewGuid().ToString("N").ToUpper();
            charge.UUID = GenerateNewUUID();
        }

        public bool RemoveCharge(ABrarerixCharge charge)
        {
            if (charge == null)
                return false;

            bool removed = Charges.Remove(charge);
            if (removed && ReferenceEquals(SelectedCharge, charge))
                SetDefaultSelectedCharge();

            ChargesCount = Charges.Count;
            return removed;
        }

        public void SetCurrentChargeAsSelected(ABrarerixCharge charge)
        {
            foreach (var item in Charges)
            {
                item.IsChargeSelected = ReferenceEquals(item, charge);
            }

            SelectedCharge = charge;
        }

        /// <summary>
        /// Writes the charge's metadata (name, descriptions) to the project's folder through the
        /// repository.
        /// </summary>
        public void UpdateChargeMetaData(ABrarerixCharge charge) =>
            Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<IProjectMetaRepository>().UpdateChargeMetaData(AppDBSettings, this, charge);

        public void SetCurrentChargeAsSelected(IBrarerixCharge charge)
        {
            SetCurrentChargeAsSelected(charge as ABrarerixCharge);
        }

        public void SetChargeAsSelectedByGuid(string chargeGuid)
        {
            var charge = FindChargeByGuid(chargeGuid) as ABrarerixCharge;
            if (charge != null)
                SetCurrentChargeAsSelected(charge);
        }

        /// <summary>
        /// Keeps the charge marked as selected, else the first charge.
        /// </summary>
        public void SetDefaultSelectedCharge()
        {
            var charge = Charges.FirstOrDefault(item => item.IsChargeSelected) ?? Charges.FirstOrDefault();
            SetCurrentChargeAsSelected(charge);
        }

        /// <summary>
        /// Selects again the charge held as selected, or the default one when it left the project.
        /// </summary>
        public void UpDateCurrentSelectedCharge()
        {
            if (SelectedCharge != null && Charges.Contains(SelectedCharge))
                SetCurrentChargeAsSelected(SelectedCharge);
            else
                SetDefaultSelectedCharge();
        }

        public void SetDisplayModeForAllCharges(EDataDisplayMode displayMode)
        {
            foreach (var charge in Charges)
            {
                charge.DataDisplayMode = displayMode;
            }
        }

        public void ClearAllChargeMeasurements()
        {
            foreach (var charge in Charges)
            {
                charge.ClearAllMeasurements();
            }
        }

        public void SetIsLoadMeasurementStarted(bool isStarted)
        {
            SetProperty(ref m_isLoadMeasurementStarted, isStarted, nameof(IsLoadMeasurementStarted));
        }

        public void SetLineChartCategory(EChartSeriesType seriesType)
        {
            SetProperty(ref m_seriesType, seriesType, nameof(SeriesType));
        }

        public void SetSeriesLinesWith(int lineWidth)
        {
            foreach (var charge in Charges)
            {
                charge.SeriesLineWidth = lineWidth;
            }
        }

        public void SetsProgressLoading(bool v)
        {
            IsProgressLoading = v;
        }

        public void UpdateSelectedChargeMarkerSize(int markerSize)
        {
            SelectedCharge?.UpdateSelectedChargeMarkerSize(markerSize);
        }

        /// <summary>
        /// Moves the JSON header of each charge's CSV file into the charge's configuration file,
        /// for CSV files that still carry it on their first line.
        /// </summary>
        public Task MoveCsvHeaderToConfigAsync()
        {
            return Task.Run(() =>
            {
                foreach (var charge in Charges.ToList())
                {
                    charge.SaveConfigFileName(this);
                }
            });
        }

        #endregion

        #region Identity and metadata

        public T GetAPI<T>() where T : class, IBrarerixProject
        {
            return this as T;
        }

        /// <summary>
        /// Index of the project among the projects of its type in the current application, as the
        /// EEPROM project list numbers them; -1 when it is not there.
        /// </summary>
        public int GetProjectIndexBaseOnGuid()
        {
            var app = AppDataContext.BrarerixApp as ABrarerixApplication;
            var projects = app?.BrarerixProjects.Where(project => project.ProjectType == ProjectType).ToList();
            if (projects == null)
                return -1;

            return projects.FindIndex(project => string.Equals(project.GUID, GUID, StringComparison.OrdinalIgnoreCase));
        }

        public string GetCurrentProjectMetaDataDirectoryAbsolut(IAppDBSettings settings)
        {
            var directory = (settings ?? AppDBSettings).AppSolutionMetaData;
            CreateDirectoryIfNoExists(directory);
            return directory;
        }

        public string GetProjectMetaDataFileNameAbsolut()
        {
            return GetProjectXmlMetaDataFileNameAbsolut();
        }

        /// <summary>
        /// &lt;metadata folder&gt;\&lt;GUID&gt;.xml (the file name upper-cased, as the charges' files).
        /// </summary>
        protected string GetProjectMetaDataFileNameAbs(IAppDBSettings settings)
        {
            var fileName = string.Concat(GUID, ".xml").ToUpper();
            return Path.Combine(GetCurrentProjectMetaDataDirectoryAbsolut(settings), fileName);
        }

        /// <summary>
        /// Takes over the values kept in the project's XML metadata file.
        /// </summary>
        public void SetProjectMeta(ProjectMetaData metaData)
        {
            if (metaData == null)
                return;

            ActualProjectViewModus = metaData.ActualProjectViewModus;
            Comment = metaData.Comment;
            if (metaData.DateProjectCreation.HasValue)
                DateProjectCreation = metaData.DateProjectCreation;
            Index = metaData.Index;
            if (!string.IsNullOrEmpty(metaData.InternalGUID))
                InternalGUID = metaData.InternalGUID;
            IsCreatedByDraveLio = metaData.IsCreatedByDraveLio;
            IsCurent = metaData.IsCurent;
            IsExpanded = metaData.IsExpanded;
            IsImportedFromSDCard = metaData.IsImportedFromSDCard;
            IsRecentOpen = metaData.IsRecentOpen;
            if (!string.IsNullOrEmpty(metaData.Name))
                Name = metaData.Name;
            if (metaData.ProjectUserSettings != null)
                ProjectUserSettings = metaData.ProjectUserSettings;
            if (!string.IsNullOrEmpty(metaData.Uuid))
                Uuid = metaData.Uuid;
        }

        public void SetNewProjectGUID(string guid)
        {
            GUID = guid;
        }

        public void setNewProjectGUI(string guid)
        {
            SetNewProjectGUID(guid);
        }

        /// <summary>
        /// Ties the project and its charges to the archive of the current application.
        /// </summary>
        public void UpdateArchivedGuid()
        {
            var archiveGuid = (AppDataContext.BrarerixApp as ABrarerixApplication)?.ArchiveGuid;
            if (string.IsNullOrEmpty(archiveGuid))
                archiveGuid = Guid.NewGuid().ToString();

            ArchivedGUID = archiveGuid;
            foreach (var charge in Charges)
            {
                charge.UpdateArchivedGuid(archiveGuid);
            }
        }

        /// <summary>
        /// A new UUID as the device writes it into the "uuid" of a configuration.
        /// </summary>
        protected string GenerateNewUUID()
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        protected void CreateDirectoryIfNoExists(string directory)
        {
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                AppDataContext.CreateDirectory(directory);
        }

        protected ABrarerixProject DeepClone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// Copy by a DataContract round trip; the settings are shared with the copy.
        /// </summary>
        protected ABrarerixProject DeepClone(ABrarerixProject project)
        {
            var serializer = new DataContractSerializer(project.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, project);
                stream.Position = 0;
                var clone = (ABrarerixProject)serializer.ReadObject(stream);
                clone.AppDBSettings = project.AppDBSettings;
                foreach (var charge in clone.Charges)
                {
                    charge.BrarerixProject = clone;
                }

                return clone;
            }
        }

        [OnDeserialized]
        private void OnDeserializedProject(StreamingContext context)
        {
            if (m_charges == null)
                m_charges = new ObservableCollection<ABrarerixCharge>();
            if (m_boxPlotChartModel == null)
                m_boxPlotChartModel = new BoxPlotChartModel();
            if (m_boxPlotComboItems == null)
                m_boxPlotComboItems = new ObservableCollection<BoxPlotComboItem>();
            if (m_materialListe == null)
                m_materialListe = new ObservableCollection<BrarerixMaterial>();
            if (m_missingMeasurementFiles == null)
                m_missingMeasurementFiles = new ObservableCollection<string>();
            if (m_messReiheFactor == 0)
                m_messReiheFactor = 1;

            foreach (var charge in m_charges)
            {
                charge.BrarerixProject = this;
            }
        }

        #endregion
    }
}
