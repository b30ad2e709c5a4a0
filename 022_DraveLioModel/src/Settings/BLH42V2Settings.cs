/*
 * Supplies folder and file locations for the BL-H42-V2 application and creates them on disk. The
 * constructor installs a BLH42V2Config, which the path properties read their folder and file names
 * from. CreateAppsDirectoriesAndFiles calls RenameOldDirectory, then the base class, then creates
 * the data root, archive and backup folders if they are missing. CreateDataRepository creates
 * PROJECTS and its CONF subfolder under the database directory.
 */
using System.Linq;
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.Model.Settings
{   
    /// <summary>
    /// Class for the Configuration of the Blue-Series inherited from BaseAppSettings
    /// </summary>
    public class BLH42V2Settings : BaseAppDBSettings, IH42V2AppDBSettings     
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootDirectory"></param>
        /// <param name="appDirectory"></param>
        public BLH42V2Settings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // This is the source of the backup, image and settings-file names used by the
            // properties below.
            m_ConfigSetting = new BLH42V2Config();
        }

        #endregion

        #region Public Fields Settings

        /// <summary>
        /// Ordner der in der Anwendung gespeicherten Projekte mit Charge Gerätedaten werden hier kopiert
        /// </summary>
        public override string AppBackupDirectory
        {
            get 
            { 
                return System.IO.Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER); 
            } 
        }

        /// <summary>
        /// Anwendungsverzeichnisname
        /// </summary>
        public override string AppDirectory
        {
            // This is a fixed name, independent of the appDirectory argument passed to the
            // constructor.
            get { return "BL-H42-V2"; }
        }

        public override string AppImageDirectory
        { 
            get 
            {
              return System.IO.Path.Combine(AppDataRootDirectory, m_ConfigSetting.APP_IMAGES_DIR);
            }
        }

        public override string AppMetaDataRelativPath
        { 
            get 
            {
                // This is two folder levels: App-MetaData inside BL-H42-V2.
                return @"BL-H42-V2\App-MetaData";
            }
        }

        /// <summary>
        /// Datei im AppSettings Ordner für Versionierung Gerät-App-Solution
        /// </summary>
        public override string AppsSettingsAbsolutFileName
        { 
            get 
            { 
                return System.IO.Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile); 
            } 
        }

        #endregion

        #region Methods Public

        /// <summary>
        /// Erstellt Verzeichnisse für
        /// </summary>
        /// <param name="Name">Name des Benutzers für welche die Verzeichnisse erstellt werden.</param>
        public override void CreateAppsDirectoriesAndFiles(string Name)
        {
            // RenameOldDirectory has no body, so this call moves nothing; the order otherwise
            // matches the H42 settings class.
            RenameOldDirectory();

            base.CreateAppsDirectoriesAndFiles(Name);

            // Each folder is created only if it does not exist yet, so existing content is left in
            // place.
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
            // Example: with database directory D this is D\BL-H42-V2\PROJECTS, and the second step
            // adds D\BL-H42-V2\PROJECTS\CONF.
            string AppIdentifier = System.IO.Path.Combine(AppsDbDirectory, string.Format(@"BL-H42-V2\PROJECTS"));
            if (!System.IO.Directory.Exists(AppIdentifier))
                {
                 AppDataContext.CreateDirectory(AppIdentifier);
                }

            AppIdentifier = System.IO.Path.Combine(AppsDbDirectory, string.Format(@"BL-H42-V2\PROJECTS"), "CONF");
            if (!System.IO.Directory.Exists(AppIdentifier))
            {
                AppDataContext.CreateDirectory(AppIdentifier);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The body is empty, so calling it has no effect on disk.
        /// </summary>
        private void RenameOldDirectory()
        {
        }
        #endregion
    }
}
