using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.ViewModels;
using System.Collections.ObjectModel;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// A measurement project that owns charges and their configuration files.
    /// </summary>
    public interface IBrarerixProject
    {
        /// <summary>
        /// it is very important to note that Imported from micro sd card
        /// project can not have an Appropriat Apps Settings, simply
        /// for the reason, that project could be imported in any new sollution
        /// the first time or presaved sollution
        /// </summary>
        IAppDBSettings AppDBSettings { get; }

        /// <summary>
        /// GUID of the archive the project belongs to.
        /// </summary>
        string ArchivedGUID { get; }

        /// <summary>
        /// Charge count of the project as formatted text.
        /// </summary>
        string ChargesCountFormatted
        {
            get; set;
        }

        /// <summary>
        /// Configuration file name relative to the project.
        /// </summary>
        string ConfileFileNameRelativ { get; }

        /// <summary>
        /// Creation date, held as a string.
        /// </summary>
        string DateCreation { get; }

        /// <summary>
        /// Short name of the device.
        /// </summary>
        string DeviceShortName { get; }

        /// <summary>
        /// Two identifiers, GUID and InternalGUID; keep them apart.
        /// </summary>
        string GUID { get; }

        string InternalGUID { get; }

        /// <summary>
        /// Marks the current project.
        /// </summary>
        bool IsCurent { get; set; }

        /// <summary>
        /// Whether the project is expanded in the tree view.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Changed through SetsProgressLoading as well.
        /// </summary>
        bool IsProgressLoading
        {
            get; set;
        }

        /// <summary>
        /// Whether the project metadata can be edited.
        /// </summary>
        bool IsProjectMetaDataEditable
        {
            get; set;
        }

        /// <summary>
        /// This is  list of settings filed names that were defined
        /// in config file but were  not found as physical files
        /// this point could be accessed from GridProject
        /// </summary>
        ObservableCollection<string> MissingMeasurementFiles { get; }

        /// <summary>
        /// Name of the project.
        /// </summary>
        string Name
        {
            get; set;
        }

        ///<summary>
        /// Relative Project Configuration Directory:
        /// Documents\\BRARERIX Dialog\\CH17\\APPsDB\\Solution_C_DATE_TIME_STAMP\\ProjectName
        ///</summary>
        string ProjectConfDirectoryRelativ { get; }

        /// <summary>
        /// Series type of the project chart.
        /// </summary>
        EChartSeriesType SeriesType { get; }

        /// <summary>
        /// Description used in the title.
        /// </summary>
        string TitleDescription { get; }

        /// <summary>
        /// Dynamic non-static view title One and second title line
        /// </summary>
        string TitleHeader { get; }

        /// <summary>
        /// How the X axis of the line chart is plotted.
        /// </summary>
        EChartXAxisPlotType XAxisLineChartPlotType
        {
            get; set;
        }

        /// <summary>
        /// Adds a charge to the project.
        /// </summary>
        void AddNewBrarerixCharge(IBrarerixCharge brarerixCharge);

        /// <summary>
        /// Returns an object, so callers must cast the copy.
        /// </summary>
        object Clone();

        /// <summary>
        /// Returns whether the project directory was deleted.
        /// </summary>
        bool DeleteProjectDirectory();

        /// <summary>
        /// Looks a charge up by its GUID.
        /// </summary>
        IBrarerixCharge FindChargeByGuid(string guid);

        /// <summary>
        /// Returns the charge together with formatted data for the given EEPROM charge
        /// configuration.
        /// </summary>
        System.Tuple<IBrarerixCharge, FormattteData> FindChargeByGuid(JsonEEPROMChargeConfig jsonChargeConfig);

        /// <summary>
        /// Typed access to the API of a concrete project.
        /// </summary>
        T GetAPI<T>() where T : class, IBrarerixProject;

        /// <summary>
        /// Full directory of the application images.
        /// </summary>
        string GetAppImageFullDirectory();

        /// <summary>
        /// Determine the Device type exclusively on the base
        /// at this time for H42 at least, because two different data set are measured
        /// difference should be made with the concopt of Project configurations
        /// </summary>
        /// <returns></returns>
        EChargeConfigType GetChargeConfigurationType();

        /// <summary>
        /// Absolute directory of the project.
        /// </summary>
        string GetProjectDirectoryAbsolut();

        /// <summary>
        /// Absolute directory and file name of the project XML metadata.
        /// </summary>
        string GetProjectXmlMetaDataDirectoryAbsolut();

        string GetProjectXmlMetaDataFileNameAbsolut();

        /// <summary>
        /// Selects the given charge in the project.
        /// </summary>
        void SetCurrentChargeAsSelected(IBrarerixCharge charge);

        /// <summary>
        /// Sets the width of the series lines.
        /// </summary>
        void SetSeriesLinesWith(int lineWidth);

        /// <summary>
        /// Sets IsProgressLoading.
        /// </summary>
        void SetsProgressLoading(bool v);

        /// <summary>
        /// Moves the CSV header into the configuration, asynchronously.
        /// </summary>
        System.Threading.Tasks.Task MoveCsvHeaderToConfigAsync();

        /// <summary>
        /// The charges (batches) of the project.
        /// </summary>
        ObservableCollection<IBrarerixCharge> Charges { get; }

        /// <summary>
        /// Cached copy of Charges.Count, refreshed by the caller.
        /// </summary>
        int ChargesCount { get; set; }

        IBrarerixCharge SelectedCharge { get; set; }

        bool IsChargeListEmpty { get; }

        /// <summary>
        /// Identifier written as "uuid" into the project's JSON configuration.
        /// </summary>
        string Uuid { get; set; }

        /// <summary>
        /// Name of the project as shown in chart titles.
        /// </summary>
        string CustomNameSelectedProject { get; }

        bool IsLoadMeasurementStarted { get; }

        void SetIsLoadMeasurementStarted(bool isStarted);

        bool IsSolutionAlreadyLoaded { get; }

        IProjectUserSetting ProjectUserSettings { get; }

        string GetProjectDirectoryRelativ();

        void SetDefaultSelectedCharge();

        void UpDateCurrentSelectedCharge();

        void SetDisplayModeForAllCharges(EDataDisplayMode displayMode);

        void SetLineChartCategory(EChartSeriesType seriesType);

        void UpdateSelectedChargeMarkerSize(int markerSize);

        void UpdateArchivedGuid();
    }
}
