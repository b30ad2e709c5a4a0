using System;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Model
{
    /// <summary>
    /// Folder tree of one device application. The application data folder (PathAppDataFolder) and
    /// the "AppsDB" folder (AppsDbDirectory) come from the caller; every other path is derived from
    /// them and from the device config (m_ConfigSetting) that each subclass sets in its constructor:
    ///   &lt;AppsDB&gt;\&lt;AppDirectory&gt;                      AppDataRootDirectory (workspace states, log book)
    ///   &lt;AppsDB&gt;\&lt;AppMetaDataRelativPath&gt;            AppSolutionMetaData
    ///   &lt;AppsDB&gt;\..\&lt;APP_BACKUP_ORDNER, ARCHIVES_DIRECTORY, AppSettings ...&gt;
    /// Folders are created on first use by CreateAppsDirectoriesAndFiles.
    /// </summary>
    public abstract class BaseAppDBSettings : BindableBase, IAppDBSettings
    {
        protected ABaseConfig m_ConfigSetting;

        private readonly string m_rootDirectory;
        private readonly string m_appDirectory;
        private string m_projectArchiveSizeMb = "0";
        private bool m_shouldLoadProjectFoldersAtStartUp = true;

        protected BaseAppDBSettings(string rootDirectory, string appDirectory)
        {
            m_rootDirectory = rootDirectory;
            m_appDirectory = appDirectory;
        }

        #region Paths set by each device

        public abstract string AppBackupDirectory { get; }

        public abstract string AppDirectory { get; }

        public abstract string AppImageDirectory { get; }

        public abstract string AppMetaDataRelativPath { get; }

        public abstract string AppsSettingsAbsolutFileName { get; }

        #endregion

        #region Paths

        /// <summary>
        /// File of the saved workspace states, inside the device folder, so two devices never share it.
        /// </summary>
        public string AbsolutFileNameBrarerixApp => Path.Combine(AppDataRootDirectory, m_ConfigSetting.AppCurrentFileObject);

        public string FileNameSerialBrarerixApp => m_ConfigSetting.AppCurrentFileObject;

        public string MainAppDirectory => m_appDirectory;

        public string AppConfigFileName => m_ConfigSetting.AppSettingsFile;

        public string AppDataRootDirectory => Path.Combine(AppsDbDirectory, AppDirectory);

        /// <summary>
        /// The folder that holds AppsDB; backups, archives and the settings sit beside it.
        /// </summary>
        public string AppRootDirectory
        {
            get
            {
                var parent = Path.GetDirectoryName(AppsDbDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                return string.IsNullOrEmpty(parent) ? AppsDbDirectory : parent;
            }
        }

        public string AppsDbDirectory => m_appDirectory;

        public string AppSolutionMetaData => Path.Combine(AppsDbDirectory, AppMetaDataRelativPath);

        public string AppsSettingsDirectory => Path.Combine(AppRootDirectory, m_ConfigSetting.APP_SETTINGS_DIR);

        public string ArchiveDirectory => Path.Combine(AppRootDirectory, m_ConfigSetting.ARCHIVES_DIRECTORY);

        public string ChangeLogsDirectory => Path.Combine(AppRootDirectory, m_ConfigSetting.CHANGE_LOGS);

        public string ConnectedDeviceFileNameAbsolut => Path.Combine(AppDataRootDirectory, m_ConfigSetting.ConnectedDeviceFileNameAbsolut);

        public string FileNameSerialBrarerixViewModel_OLD => Path.Combine(AppRootDirectory, m_ConfigSetting.AppFile_OLD);

        public string FileNameSolutionDescriptor => Path.Combine(AppRootDirectory, m_ConfigSetting.AppFile);

        public string BrarerixImagesReportsDirectory => Path.Combine(RalvoDorDirectory, "Images");

        public string RalvoDorConfDirectory => Path.Combine(RalvoDorDirectory, "Conf");

        public string RalvoDorDirectory => Path.Combine(AppDataRootDirectory, m_ConfigSetting.RALVODOR_DIRECTORY);

        public string LogBookDirectory => Path.Combine(AppDataRootDirectory, m_ConfigSetting.APP_LOG_BOOK_DIR);

        public string LogsArchivesDirectory => Path.Combine(AppRootDirectory, m_ConfigSetting.APP_LOG_ARCHIVES_FROM_AWS_DIRECTORY);

        public string MeasurementsProjectConfDirectory => Path.Combine(MeasurementsProjectDirectory, "CONF");

        public string MeasurementsProjectDirectory => Path.Combine(AppDataRootDirectory, "PROJECTS");

        public string MessDatenConfigDirectory => Path.Combine(AppDataRootDirectory, "MessDatenConfig");

        public string PathAppDataFolder => m_rootDirectory;

        public string ProjectArchiveSizeMb => m_projectArchiveSizeMb;

        public string ProjectConfigDirectory => Path.Combine(AppDataRootDirectory, "CONF");

        public string ProjectExportDir => Path.Combine(AppRootDirectory, m_ConfigSetting.PrjExport);

        public string ProjectExportDirectory => Path.Combine(ProjectExportDir, AppDirectory);

        public string ProjectImportDir => Path.Combine(AppRootDirectory, m_ConfigSetting.PrjImport);

        public string ProjectsTrashDirectory => Path.Combine(AppDataRootDirectory, m_ConfigSetting.APP_PROJECTS_TRASH);

        public bool ShouldLoadProjectFoldersAtStartUp
        {
            get => m_shouldLoadProjectFoldersAtStartUp;
            set => SetProperty(ref m_shouldLoadProjectFoldersAtStartUp, value);
        }

        public string TempDirectory => Path.Combine(AppRootDirectory, m_ConfigSetting.TEMPORARY_DIRECTORY);

        public string TempImageDirectory => Path.Combine(TempDirectory, m_ConfigSetting.APP_IMAGES_DIR);

        #endregion

        #region Methods

        public void CreateAppDirectoryIfNotExits()
        {
            CreateIfMissing(AppsDbDirectory);
            CreateIfMissing(AppDataRootDirectory);
        }

        /// <summary>
        /// Creates the folders every device needs; subclasses add their own after calling this.
        /// </summary>
        public virtual void CreateAppsDirectoriesAndFiles(string Name)
        {
            CreateAppDirectoryIfNotExits();
            CreateIfMissing(AppSolutionMetaData);
            CreateIfMissing(AppImageDirectory);
            CreateIfMissing(AppsSettingsDirectory);
            CreateIfMissing(ChangeLogsDirectory);
            CreateIfMissing(LogBookDirectory);
            CreateIfMissing(ProjectsTrashDirectory);
            CreateIfMissing(RalvoDorConfDirectory);
            CreateIfMissing(TempDirectory);
            CreateIfMissing(TempImageDirectory);
        }

        public void CreateGraphDataRepository()
        {
            CreateIfMissing(Path.Combine(AppDataRootDirectory, "GRAPH", "CONF"));
        }

        public void CreateLogDataRePository()
        {
            CreateIfMissing(Path.Combine(AppDataRootDirectory, "LOG", "CONF"));
        }

        public void CreateProjectAppImportDirectory()
        {
            CreateIfMissing(Path.Combine(ProjectImportDir, m_ConfigSetting.PrjImportConfig));
            CreateIfMissing(Path.Combine(ProjectImportDir, m_ConfigSetting.PrjImportMessDaten));
        }

        /// <summary>
        /// Removes the global file of the early versions, which the global states file replaced.
        /// </summary>
        public void DeleteOldAppDraveLioGlobalFile()
        {
            if (File.Exists(FileNameSerialBrarerixViewModel_OLD))
                File.Delete(FileNameSerialBrarerixViewModel_OLD);
        }

        public void UpdateProjectArchiveDirectorySizeMb()
        {
            long size = 0;
            if (Directory.Exists(ArchiveDirectory))
            {
                size = new DirectoryInfo(ArchiveDirectory).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            }

            var sizeMb = (size / (1024.0 * 1024.0)).ToString("0.00");
            SetProperty(ref m_projectArchiveSizeMb, sizeMb, nameof(ProjectArchiveSizeMb));
        }

        private static void CreateIfMissing(string directory)
        {
            if (!Directory.Exists(directory))
                AppDataContext.CreateDirectory(directory);
        }

        #endregion
    }
}
