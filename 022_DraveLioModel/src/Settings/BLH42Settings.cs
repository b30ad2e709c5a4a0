/*
 * Supplies folder and file locations for the BL-H42 application and creates them, moving folders
 * from an older layout first. CreateAppsDirectoriesAndFiles calls RenameOldDirectory before
 * anything else, so the legacy data, archive and backup folders named in BLH42Config are moved
 * before the base class and the checks below create any missing target. The path properties read
 * their names from the BLH42Config installed by the constructor. CreateH42DataRepository and
 * CreateDataRepository build the same PROJECTS and CONF folders under the database directory.
 */
using System;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.Model.Settings
{
    /// <summary>
    /// Class for the Configuration of the H42 inherited from BaseAppSettings
    /// </summary>
    public class BLH42Settings : BaseAppDBSettings, IH42AppDBSettings     
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootDirectory"></param>
        /// <param name="appDirectory"></param>
        public BLH42Settings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // The private methods cast this field to BLH42Config to read the legacy folder names,
            // so it must keep that type.
            m_ConfigSetting = new BLH42Config();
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
            // This is a fixed name, independent of the constructor's appDirectory argument.
            get { return "BL-H42"; }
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
                // This is two folder levels: App-MetaData inside BL-H42.
                return @"BL-H42\App-MetaData";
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
            // This runs first, so the legacy folders are moved before the steps below create any
            // missing target folder.
            RenameOldDirectory();

            base.CreateAppsDirectoriesAndFiles(Name);

            // Targets filled by the move already exist at this point, so only missing ones are
            // created.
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

        /// <summary>
        /// The name IH42AppDBSettings gives CreateDataRepository.
        /// </summary>
        public void CreateH42DataRepository()
        {
            // This delegates, so both method names create the same folders.
            CreateDataRepository();
        }

        public void CreateDataRepository()
        {
            string basePath = AppsDbDirectory;
            // Example: with database directory D this yields D\BL-H42\PROJECTS, then
            // D\BL-H42\PROJECTS\CONF.
            string AppIdentifier = System.IO.Path.Combine(basePath, string.Format(@"BL-H42\PROJECTS"));
            if (!System.IO.Directory.Exists(AppIdentifier))
                {
                 AppDataContext.CreateDirectory(AppIdentifier);
                }


            AppIdentifier = System.IO.Path.Combine(basePath, string.Format(@"BL-H42\PROJECTS"), "CONF");
            if (!System.IO.Directory.Exists(AppIdentifier))
                {
                 AppDataContext.CreateDirectory(AppIdentifier);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Rename old Folder Nomenclatur in new folder Nomenkatur
        /// </summary>
        private void RenameOldDirectory()
        {
            // Each move catches and logs its own error, so a failure in one move does not skip the
            // moves after it.
            try
            {
                // If m_ConfigSetting had another type, this cast would give null, and the catch
                // would log and skip all three moves.
                var dir = (m_ConfigSetting as BLH42Config).APP_OLD_DIRECTORY;
                string path = Path.Combine(AppsDbDirectory, dir);
                if (Directory.Exists(path))
                {
                    // The old data folder is looked up under the database directory and moved to
                    // the data root.
                    MoveOldDirectory(path, AppDataRootDirectory);
                }

               dir = (m_ConfigSetting as BLH42Config).ARCHIVES_DIRECTORY_OLD;
                // The old archive and backup folders are looked up under the application root
                // instead.
                string archivesPath = Path.Combine(AppRootDirectory, dir);
                if (Directory.Exists(archivesPath))
                {
                    MoveOldDirectory(archivesPath, ArchiveDirectory);
                }
                dir = (m_ConfigSetting as BLH42Config).APP_BACKUP_ORDNER_OLD;
               string backupPath = Path.Combine(AppRootDirectory, dir);
                if (Directory.Exists(backupPath))
                {
                    MoveOldDirectory(backupPath, AppBackupDirectory);
                }
            }
            catch(Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("RenameOldDirectory(2)", e);
            }
        }

        private void MoveOldDirectory(string oldDir, string newDir)
        {
            try
            {
                AppDataContext.MoveDirectory(oldDir, newDir);
            }
            catch (Exception e)
            {
                // This uses the same label as the outer catch, so a log entry from one failed move
                // looks like one from the outer block.
                BrarerixLogger.LogBook.LogEntry("RenameOldDirectory(2)", e);
            }
        }
        #endregion
    }
}
