/*
 * Supplies the folder and file locations for the BL-H-40 application and creates them on disk. The
 * constructor installs a BLH40Config, and the path properties read their folder and file names
 * from it. CreateAppsDirectoriesAndFiles lets the base class run first and then creates the data
 * root, archive and backup folders. CreateDataRepository builds a PROJECTS folder with a CONF
 * subfolder under the database directory.
 */
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using DraveLio.Interfaces.V1.Utilities;


namespace DraveLio.Model.Settings
{
    public class BLH40Settings : BaseAppDBSettings, IBLH40Settings
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootDirectory"></param>
        /// <param name="appDirectory"></param>
        public BLH40Settings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // Every path property below except AppDirectory and AppMetaDataRelativPath reads its
            // folder or file name from this config object.
            m_ConfigSetting = new BLH40Config(); // Instanz des Anwendungsgerätes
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
            // This is a fixed name, independent of the appDirectory argument passed to the
            // constructor.
            get { return "BL-H-40"; }
        }

        public override string AppImageDirectory
        { get { return System.IO.Path.Combine(AppDataRootDirectory, m_ConfigSetting.APP_IMAGES_DIR); } }

        /// <summary>
        /// The backslash makes this two folder levels: App-MetaData inside BL-H-40.
        /// </summary>
        public override string AppMetaDataRelativPath
        { get { return @"BL-H-40\App-MetaData"; } }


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
            // Each folder is created only if it is missing, so repeated calls leave existing
            // folders and their contents untouched.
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
            // The format string has no placeholders, so the literal is used as is. Example: with
            // database directory D this gives D\BL-H-40\PROJECTS, and the next step adds
            // D\BL-H-40\PROJECTS\CONF.
            string AppIdentifier = System.IO.Path.Combine(basePath, string.Format(@"BL-H-40\PROJECTS"));
            if (!System.IO.Directory.Exists(AppIdentifier))
            {
                AppDataContext.CreateDirectory(AppIdentifier);
            }

            AppIdentifier = System.IO.Path.Combine(basePath, string.Format(@"BL-H-40\PROJECTS"), "CONF");
            if (!System.IO.Directory.Exists(AppIdentifier))
            {
                AppDataContext.CreateDirectory(AppIdentifier);
            }
        }

        #endregion
    }
}
