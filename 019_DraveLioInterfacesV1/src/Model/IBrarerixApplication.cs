using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Core;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.States;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Central application state shared by views and services.
    /// </summary>
    public interface IBrarerixApplication : ICoreAppsBase
    {
        /// <summary>
        /// Raised after PublishNewLanguageHasBeenChanged is called.
        /// </summary>
        event EventHandler<LanguageChangedEventArgs> AppLanguageChanged;

        /// <summary>
        /// Raised after PublishOnIncommigErrorEntryLogged is called.
        /// </summary>
        event EventHandler<ErrorEntryLoggedEventArgs> ErrorEntryLogged;

        /// <summary>
        /// holds current project measurement
        /// of device. If value is set to
        /// EProjectViewModus.CH17_PROJECT,
        /// thatmeans that user is actually using
        /// CH17 device
        /// </summary>
        EProjectViewModus ActualProjectViewModus
        {
            get; set;
        }

        /// <summary>
        /// Hold current global last setting of app axis settings
        /// Global user app axis settings for newly added sensors
        /// </summary>
        BrarerixAppAxisSettings AppAxisGlobalSettings
        {
            get; set;
        }

        /// <summary>
        /// GUID of the archive the application belongs to.
        /// </summary>
        string ArchiveGuid
        {
            get; set;
        }

        /// <summary>
        /// Check if multiple PELNONO devices are connected.
        /// </summary>
        /// <returns>
        /// TRUE if multiple devices are connected otherwise FALSE</returns>
        bool AreMultiplePelnonoUsbDevicesConnected
        {
            get;
        }

        /// <summary>
        /// Free-form comments on the solution.
        /// </summary>
        string CommentsSolution
        {
            get; set;
        }

        /// <summary>
        /// Count of logged errors.
        /// </summary>
        int CountErrors { get; set; }

        /// <summary>
        /// Total number of projects which
        /// are stored localy
        /// </summary>
        string CountProjects
        {
            get;
            set;
        }

        /// <summary>
        /// holds current app creation date
        /// </summary>
        DateTime? CreationDate
        {
            get; set;
        }

        /// <summary>
        /// holds current app creation date
        /// </summary>
        string CurrentAppVersion
        {
            get; set;
        }

        /// <summary>
        /// UUID of the selected charge; used with CurrentProjectUUID to address charges.
        /// </summary>
        string CurrentChargeUUID
        {
            get; set;
        }

        /// <summary>
        /// Device used for the current solution; SetSolutionName takes a device as well.
        /// </summary>
        IBrarerixDevice CurrentDeviceUsedForSolution
        {
            get; set;
        }

        /// <summary>
        /// UUID of the selected project.
        /// </summary>
        string CurrentProjectUUID { get; set; }

        /// <summary>
        /// Date of the archive; null when none is set.
        /// </summary>
        DateTime? DateTimeArchive
        {
            get; set;
        }

        /// <summary>
        /// Switches the display of statistics.
        /// </summary>
        bool EnableDisplayStatistics
        {
            get; set;
        }

        /// <summary>
        /// Global event service of the application.
        /// </summary>
        IDraveLioProGlobalEventsService Events { get; }

        /// <summary>
        /// Settings and paths of the application.
        /// </summary>
        IAppDBSettings BrarerixAppConfigData { get; }

        /// <summary>
        /// Whether the grid shows the dialog view or the report view.
        /// </summary>
        EReportViewMode GridReportViewMode { get; set; }

        /// <summary>
        /// Identifier of the application; CreateNewBrarerixAppGuid replaces it.
        /// </summary>
        string GUID { get; }

        /// <summary>
        /// Operation mode of the CH17 device.
        /// </summary>
        EDeviceStatus HydrometteCH17OperationMode { get; }

        /// <summary>
        /// Image path of the application.
        /// </summary>
        string ImagePath { get; }

        /// <summary>
        /// Marks the current application.
        /// </summary>
        bool IsCurent { get; set; }

        /// <summary>
        /// Whether firmware mode is used as the starting point for the device.
        /// </summary>
        bool IsFirmWareModeAsDeviceStartPoint { get; set; }

        /// <summary>
        /// holds truth value if with the local DraveLioPro
        /// installed in current Operating system
        /// </summary>
        bool IsMandatoryDraveLioUpdate { get; set; }

        /// <summary>
        /// Normaly when OneDrive authentication has been started
        /// it will be kepted in SignIn until SigndOut is called
        /// the default implementation will not allow OneDrive accounnt switch
        /// For mer information about OneDrive integration features
        /// see article at https://docs.microsoft.com/en-us/onedrive/developer/rest-api/getting-started/app-registration
        /// </summary>
        bool IsOneDriveAuthenticationSignOut { get; set; }

        /// <summary>
        /// in case when opened solition needs to be saved and serialized
        /// the following steps should be taken account for validaitng or not
        /// though we are still in planning phase for app implementations
        /// when solution is taken from oPLace file name and the
        /// app is configtured to stay in project directory
        /// the entire i app project directory should not be
        ///  archived
        /// Please note that base default value of this application setting
        /// is set to false and that app must warranty that validation is checked
        /// and filled rith corresepond truth value
        /// </summary>
        bool IsProjectFolderInWorkSpace
        {
            get; set;
        }

        bool IsReportViewOpened
        {
            get; set;
        }

        /// <summary>
        /// Determine whether the Graphic StripLine
        /// the AxisX and AxisY should be draw as it is now
        /// in case the value if false not StripLint or X and Y axis
        /// will be drawn
        /// </summary>
        bool IsStripLinesEnable
        {
            get; set;
        }

        /// <summary>
        /// Determine whether the Graphic Toolbar
        /// is enable as curent tool to be used
        /// </summary>
        bool IsTrackBallEnable
        {
            get; set;
        }

        /// <summary>
        /// Logbook used to write errors and traces.
        /// </summary>
        ILogBook Logbook { get; }

        string Name
        {
            get; // holds the user computer name
        }

        string NameSolution
        {
            get; // does not hold explizit the app name
        }

        /// <summary>
        /// Progress bar used during long operations.
        /// </summary>
        IProgressBar ProgressBar
        {
            get; set;
        }

        /// <summary>
        /// Text shown while the busy indicator is active.
        /// </summary>
        string RadBusyContent
        {
            get; set;
        }

        /// <summary>
        /// Read-only here; change it through SetShouldLoadRawCsvMessdaten.
        /// </summary>
        bool ShouldLoadRawCsvMessdaten
        {
            get;
        }

        /// <summary>
        /// Whether the chart legend is shown.
        /// </summary>
        bool ShowLegend
        {
            get; set;
        }

        /// <summary>
        /// Display text of the selected device type.
        /// </summary>
        string TextSelectedDeviceType
        {
            get;
        }

        /// <summary>
        /// Message shown in the status bar.
        /// </summary>
        string TextStatusBarMessage
        {
            get; set;
        }

        /// <summary>
        /// List of unzipped archived applications.
        /// </summary>
        IUnZipArchivedBrarerixAppList UnzippedBrarerixApp { get; }

        /// <summary>
        /// Zip file and configuration file names of the application.
        /// </summary>
        IUnzipDirectory ZipAndConfigFileNameAbsolut
        {
            get; set;
        }

        /// <summary>
        /// Creates a new application rooted at the given directory.
        /// </summary>
        IBrarerixApplication CreateNewApp(string appDirectory);

        void CreateNewBrarerixAppGuid();

        /// <summary>
        /// Reads the application states back from an absolute file name; the reverse of
        /// SerializeAppStatesAsJson.
        /// </summary>
        void DerializeAppStates(string fileNameAbsolut);

        /// <summary>
        /// Fill current object with specific app object information.
        ///
        /// In case the current object has no specific instance of app states,
        /// current object should not be used.
        /// </summary>
        /// <param name="state"></param>
        /// <remarks>
        /// default impl in CH17Application
        /// </remarks>
        void FillAppStates(AppStates state);

        /// <summary>
        /// One overload looks a charge up by project type and project GUID; the other takes the
        /// project directly.
        /// </summary>
        IBrarerixCharge FindChargeByGuid(Type projectType, string projectGuid, string chargeGuid);

        IBrarerixCharge FindChargeByGuid(IBrarerixProject givenProject, string chargeGuid);

        /// <summary>
        /// Find project by given Guid and device type
        /// Normally all Guid for project should be unique but
        /// according to message device we could detedct very quickly
        /// if project belongs to specific device or not
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="projectType"></param>
        /// <returns>the project or null</returns>
        IBrarerixProject FindBrarerixProjectByGuid(string guid, EProjectType projectType);

        /// <summary>
        /// Looks up the project that matches a project read from the device EEPROM.
        /// </summary>
        IBrarerixProject FindBrarerixProjectByGuid(AJSONProject eepromProject);

        /// <summary>
        /// find Project of type
        /// </summary>
        /// <typeparam name="T">IBrarerixProject</typeparam>
        /// <returns></returns>
        List<IBrarerixProject> FindProjectByType<T>()
                               where T : IBrarerixProject;

        /// <summary>
        /// Return an Object that does not hold a reference to the current object.
        /// This method is used primary for guarranteeing the App Current State
        /// when opening a new solution. Override this function and return the current
        /// object state where all mandatory attributes are filled otherwise the opening app should not
        /// expect to be loaded.
        /// </summary>
        /// <returns>
        /// current app state where all mandatory Attributes are filled
        /// </returns>
        AppStates GetAppStates();

        /// <summary>
        /// Returns the connected device.
        /// </summary>
        string GetConnectedDevice();

        /// <summary>
        /// This is specific to CH17Device where Count of available Charges should contain
        /// for each existing project the totl managed Charges
        /// </summary>
        /// <returns></returns>
        int GetCountAllEEPromCharges();

        /// <summary>
        /// Lists the backup directories.
        /// </summary>
        List<string> GetListBackupDirectories();

        /// <summary>
        /// Initializes the application.
        /// </summary>
        void Init();

        /// <summary>
        /// True when the solution holds nothing.
        /// </summary>
        bool IsSolutionEmpty();

        void PublishNewLanguageHasBeenChanged(string newLanguage);

        void PublishOnIncommigErrorEntryLogged(ILogEntry logEntry);

        /// <summary>
        /// Invoked when First Project is started to be initialized from Json.Conf
        /// interrupted then Restart app and override existing project propeties
        /// this method could be used to override existing project properties
        /// This method is will be invoked almost always when the app is opend
        /// </summary>
        void RefreshProjectProperties();

        /// <summary>
        /// serialize at any case all beeing used app State object, that are responsible
        /// about app state management
        /// </summary>
        /// <param name="fileNameAbsolut"></param>
        void SerializeAppStatesAsJson(string fileNameAbsolut = "");

        /// <summary>
        /// Selects an archived project; SetProjectAsSelected selects a live one.
        /// </summary>
        void SetArchivedProjectAsSelected(IBrarerixProject project);

        /// <summary>
        /// Sets NameSolution, which has no setter of its own.
        /// </summary>
        void SetNameSolution(string v);

        void SetProjectAsSelected(IBrarerixProject projectNew);

        /// <summary>
        /// The only way to change ShouldLoadRawCsvMessdaten.
        /// </summary>
        void SetShouldLoadRawCsvMessdaten(bool canLoadRawData);

        /// <summary>
        /// Derives the solution name from the given device.
        /// </summary>
        void SetSolutionName(IBrarerixDevice device);

        /// <summary>
        /// The project currently opened in the solution.
        /// </summary>
        IBrarerixProject CurrentProject { get; }

        /// <summary>
        /// All projects of the solution.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IBrarerixProject> BrarerixProjects { get; }

        /// <summary>
        /// Whether the progress bar of a cloud transfer is shown.
        /// </summary>
        bool IsProgressBarVisible { get; set; }

        /// <summary>
        /// Number of sign-in attempts to the cloud drive in this session.
        /// </summary>
        int AuthenticationCount { get; set; }

        void SetCurrentChargeAsCurrentlySelected(IBrarerixCharge charge);
    }
}
