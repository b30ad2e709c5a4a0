/*
 * Supplies the folder and file locations for the BL-LG-17 application and creates them. The
 * BlLg17Config set in the constructor holds the backup, image and settings-file names that the
 * path properties join onto the base-class directories. CreateAppsDirectoriesAndFiles lets the
 * base class act first, then adds the data root, archive and backup folders. CreateDataRepository
 * makes PROJECTS and its CONF subfolder under the database directory.
 */
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using DraveLio.Interfaces.V1.Utilities;


namespace DraveLio.Model.Settings
{
    public class BLLG17DBSettings : BaseAppDBSettings, IBLLG17DBSettings
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootDirectory"></param>
        /// <param name="appDirectory"></param>
        public BLLG17DBSettings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // All path properties below except AppDirectory and AppMetaDataRelativPath read a name
            // from this object.
            m_ConfigSetting = new BlLg17Config(); // Instanz des Anwendungsgerätes
        }

        #endregion

        #region Fields Settings

        /// <summary>
        /// Ordner der in der Anwendung gespeicherten Projekte mit Charge Gerätedaten werden hier kopiert
        /// </summary>
        public override string AppBackupDirectory
        { get { return System.IO.Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER); } }

        /// <summary>
        /// Anwendungsverzeichnisname
        /// </summary>
        public override string AppDirectory
        {
            // This fixed name ignores the appDirectory argument given to the constructor.
            get { return "BL-LG-17"; }
        }

        public override string AppImageDirectory
        { get { return System.IO.Path.Combine(AppDataRootDirectory, m_ConfigSetting.APP_IMAGES_DIR); } }

        /// <summary>
        /// The backslash makes two levels: App-MetaData inside BL-LG-17.
        /// </summary>
        public override string AppMetaDataRelativPath
        { get { return @"BL-LG-17\App-MetaData"; } }


        /// <summary>
        /// Datei im AppSettings Ordner für Versionierung Gerät-App-Solution
        /// </summary>
        public override string AppsSettingsAbsolutFileName
        { get { return System.IO.Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile); } }

        #endregion

        #region Methods Public

        /// <summary>
        /// Erstellt Verzeichnisse für
        /// - App-MetaData
        /// - Backup
        /// </summary>
        /// <param name="Name">Name des Benutzers für welche die Verzeichnisse erstellt werden.</param>
        public override void CreateAppsDirectoriesAndFiles(string Name)
        {
            // After the base call, each folder is created only if missing, so a second call leaves
            // the disk unchanged.
            base.CreateAppsDirectoriesAndFiles(Name);

            if (!System.IO.Directory.Exists(AppDataRootDirectory))
            {
                AppDataContext.CreateDirectory(AppDataRootDirectory);
            }

            if (!System.IO.Directory.Exists(ArchiveDirectory))
            {
                AppDataContext.CreateDirectory(ArchiveDirectory);
            }

            if (!System.IO.Directory.Exists(AppBackupDirectory))
            {
                AppDataContext.CreateDirectory(AppBackupDirectory);
            }
        }

        public void CreateDataRepository()
        {
            string basePath = AppsDbDirectory;
            // The format string has no placeholders. Example: database directory D gives
            // D\BL-LG-17\PROJECTS and then D\BL-LG-17\PROJECTS\CONF.
            string AppIdentifier = System.IO.Path.Combine(basePath, string.Format(@"BL-LG-17\PROJECTS"));
            if (!System.IO.Directory.Exists(AppIdentifier))
            {
                AppDataContext.CreateDirectory(AppIdentifier);
            }

            AppIdentifier = System.IO.Path.Combine(basePath, string.Format(@"BL-LG-17\PROJECTS"), "CONF");
            if (!System.IO.Directory.Exists(AppIdentifier))
            {
                AppDataContext.CreateDirectory(AppIdentifier);
            }
        }

        #endregion
    }
}
