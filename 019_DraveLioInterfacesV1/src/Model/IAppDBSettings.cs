using System.ComponentModel;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Paths and directory setup for one application; the property names below are the contract
    /// shared by CH17 and H42.
    /// </summary>
    public interface IAppDBSettings
    {
        /// <summary>
        /// Raised when a setting changes, so bound views can refresh.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        string AbsolutFileNameBrarerixApp { get; }

        /// <summary>
        /// The application's serialized solution file, as named by the cloud-drive transfer.
        /// </summary>
        string FileNameSerialBrarerixApp { get; }

        /// <summary>
        /// The application's main directory, as named by the cloud-drive transfer.
        /// </summary>
        string MainAppDirectory { get; }

        /// <summary>
        /// The specific altered general application meta data file name
        /// </summary>
        string AppConfigFileName { get; }

        /// <summary>
        /// This is the backup directory that is used for creating backup
        /// and the following fodlers
        ///                         \APPs
        //                             \MeasurementProject => <String>UUID_DATE_TIMESTAMP
        //    \CH17                    \Log (file name => <String>/<Stirng>_<DATE_TIMESTAMP>.log)
        //    \H42                     \GraphProject      =>   <String>UUID_DATE_TIMESTAMP
        /// </summary>
        string AppBackupDirectory
        {
            get;
        }

        /// <summary>
        /// Root directory of the application data.
        /// </summary>
        string AppDataRootDirectory { get; }

        /// <summary>
        /// \\Documents\\BRARERIX Dialog\\<APP TYPE: CH17,H42>\\<DATE_STAMP/>
        /// this folder will hold
        /// Settings.conf
        /// archvedSolutionGuid.zip
        /// charges.csv
        /// ProjectName.prj
        /// appSolution.conf
        /// </summary>
        string AppDirectory { get; }

        /// <summary>
        /// Directory for application images.
        /// </summary>
        string AppImageDirectory { get; }

        /// <summary>
        /// This is the relative path inside the app directory
        /// where all apps will have the same uniqueness of
        /// directories names
        /// \Sollutions\metadata
        /// </summary>
        string AppMetaDataRelativPath { get; }

        /// <summary>
        /// Root directory of the application.
        /// </summary>
        string AppRootDirectory { get; }

        /// <summary>
        /// this folder holds all directories
        /// Solution date stamp,
        /// when the solution started it will have two sub directory like
        ///  \APPs\APPName\Charges.Csv and \APPs\APPName\BrarerixMetaData.conf
        /// other(s) solution(s) will be created with same sub database dir
        /// </summary>
        string AppsDbDirectory { get; }

        /// <summary>
        /// This is used for first metadata xml file
        /// Should be used to know which own solution and name was selected
        /// date, author and profession
        /// </summary>
        string AppSolutionMetaData { get; }

        /// <summary>
        /// Absolute name of the settings file inside AppsSettingsDirectory.
        /// </summary>
        string AppsSettingsAbsolutFileName { get; }

        string AppsSettingsDirectory { get; }

        /// <summary>
        /// Directory that holds archives.
        /// </summary>
        string ArchiveDirectory { get; }

        /// <summary>
        /// Directory that holds change logs.
        /// </summary>
        string ChangeLogsDirectory { get; }

        /// <summary>
        /// this file holds the last selected and data of the
        /// device that was connected with it when it was oppened last time
        /// this file will be written new everytime a new device
        /// Please not that the name of device has been change from
        /// DeviceName.conf by connectedDevice.conf
        /// </summary>
        string ConnectedDeviceFileNameAbsolut { get; }

        /// <summary>
        /// Old file name, kept under its _OLD name.
        /// </summary>
        string FileNameSerialBrarerixViewModel_OLD { get; }

        /// <summary>
        /// This file will hold information about the solution
        /// like name, call name, stored directory, last data modified
        /// and other information that could in time be of interest
        /// </summary>
        string FileNameSolutionDescriptor { get; }

        /// <summary>
        /// Directory for the images used in reports.
        /// </summary>
        string BrarerixImagesReportsDirectory { get; }

        /// <summary>
        /// Directory that will hold all reports configurations
        /// and generated files
        /// </summary>
        string RalvoDorConfDirectory { get; }

        /// <summary>
        /// Directory for generated reports.
        /// </summary>
        string RalvoDorDirectory { get; }
        /// <summary>
        /// Directory that ILogBook methods take as their logbook directory.
        /// </summary>
        string LogBookDirectory { get; }

        ///<summary>
        /// This is the subdirectory endung with \Archives\<UUID/>
        /// this folder will hold all archives lik
        ///
        /// ProjectName_5622_S4gytSazzb7w8eFWVd-Mw.prj
        /// ProjectName_8622_K7gyth7szwg2T84ErVtc.prj
        /// ProjectName_0064_glH652fShg34fry78ry3.prj
        /// ProjectName_0551_45tf4y87UHGht676YTpfZ.prj
        /// Settings.conf
        /// </summary>
        string LogsArchivesDirectory { get; }

        /// <summary>
        /// Directory for the measurement project configurations.
        /// </summary>
        string MeasurementsProjectConfDirectory { get; }

        /// <summary>
        /// Root directory for measurement Projects
        /// Starting at this folder  and below folders
        /// contain only the Projects headers like CH17 or H42
        /// Projects. This directory with the sub Directories are
        /// used for loading and initialysing at app StartUp
        /// </summary>
        string MeasurementsProjectDirectory { get; }

        /// <summary>
        /// Directory that holds all confiugrations files
        /// for conustomized messdaten behmaviour
        /// </summary>
        string MessDatenConfigDirectory { get; }

        /// <summary>
        /// Path of the application data folder.
        /// </summary>
        string PathAppDataFolder { get; }

        /// <summary>
        /// Archive size in MB, held as a string and refreshed by
        /// UpdateProjectArchiveDirectorySizeMb.
        /// </summary>
        string ProjectArchiveSizeMb { get; }
        /// <summary>
        /// Directory for project configurations.
        /// </summary>
        string ProjectConfigDirectory { get; }

        /// <summary>
        /// this folder holds all directories
        /// Solution date stamp,
        /// when the solution started it will have two sub directory like
        ///  \APPs\APPName\Charges.Csv and \APPs\APPName\BrarerixMetaData.conf
        /// other(s) solution(s) will be created with same sub database dir
        /// </summary>
        string ProjectExportDir { get; }

        /// <summary>
        /// Two export path properties exist, ProjectExportDir and ProjectExportDirectory; keep them
        /// apart when changing either.
        /// </summary>
        string ProjectExportDirectory { get; }
        /// <summary>
        /// Directory from which projects are imported.
        /// </summary>
        string ProjectImportDir { get; }

        /// <summary>
        /// Directory that receives deleted projects.
        /// </summary>
        string ProjectsTrashDirectory { get; }

        /// <summary>
        /// When false, project folders are not loaded at startup.
        /// </summary>
        bool ShouldLoadProjectFoldersAtStartUp
        {
            get; set;
        }

        /// <summary>
        /// Temporary directories for general files and for images.
        /// </summary>
        string TempDirectory { get; }
        string TempImageDirectory { get; }

        /// <summary>
        /// Creates the application directory only when it is missing.
        /// </summary>
        void CreateAppDirectoryIfNotExits();

        /// <summary>
        /// Creates the directories and files for the application with the given name.
        /// </summary>
        void CreateAppsDirectoriesAndFiles(string Name);

        /// <summary>
        /// Creates the storage for graph data.
        /// </summary>
        void CreateGraphDataRepository();

        /// <summary>
        /// Creates the storage for log data.
        /// </summary>
        void CreateLogDataRePository();

        /// <summary>
        /// Creates the import directory for projects.
        /// </summary>
        void CreateProjectAppImportDirectory();

        /// <summary>
        /// very specific code that we have introduced ealier on
        /// </summary>
        void DeleteOldAppDraveLioGlobalFile();

        /// <summary>
        /// Recalculates ProjectArchiveSizeMb from the archive directory.
        /// </summary>
        void UpdateProjectArchiveDirectorySizeMb();
    }
}
