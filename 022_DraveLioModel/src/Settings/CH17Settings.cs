/*
 * Supplies folder and file locations for the CH17 application and prepares its folders. The path
 * properties read their names from the CH17AppConfig installed by the constructor.
 * AbsolutFileNameBrarerixApp_OLD gives the serializer extensions the location of the older data
 * file they migrate. CreateAppsDirectoriesAndFiles calls the base class, then, inside one try
 * block, creates the data root and moves legacy "archives" and "Backup" folders from the
 * application root to their current paths when those paths do not exist yet. It also removes a
 * leftover archive folder that holds no files, and creates whatever is still missing.
 */
using DraveLio.Interfaces.V1;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using System;
using System.IO;
using System.Linq;

namespace DraveLio.Model.Settings
{
    public class CH17Settings : BaseAppDBSettings, ICH17AppDBSettings
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootDirectory"></param>
        /// <param name="appDirectory"></param>
        public CH17Settings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            m_ConfigSetting = new CH17AppConfig(); // Instanz des Anwendungsgerätes
        }

        #endregion

        #region Fields Settings

        protected const string m_appConfigFileName = "dialogcf.gan";


        /// <summary>
        /// Ordner der in der Anwendung gespeicherten Projekte mit Charge Gerätedaten werden hier kopiert
        /// </summary>
        public override string AppBackupDirectory
        { get { return System.IO.Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER); } }

        /// <summary>
        /// This file sits under the database directory; the cast relies on the field still holding
        /// the constructor's CH17AppConfig.
        /// </summary>
        public string AbsolutFileNameBrarerixApp_OLD { get { return System.IO.Path.Combine(AppsDbDirectory, (m_ConfigSetting as CH17AppConfig).AppCurrentFileObject_OLD); } }

        public string AppConfigFileName { get { return m_appConfigFileName; } }

        /// <summary>
        /// Anwendungsverzeichnisname
        /// </summary>
        public override string AppDirectory { get { return "APP"; } }

        /// <summary>
        /// Unlike the other settings classes, images are placed under the database directory, not
        /// the data root.
        /// </summary>
        public override string AppImageDirectory { get { return System.IO.Path.Combine(AppsDbDirectory, m_ConfigSetting.APP_IMAGES_DIR); } }

        public override string AppMetaDataRelativPath { get { return "App-MetaData"; } }

        public string AppMetaDataRelativPath_OLD { get { return "AppMetaData"; } }


        /// <summary>
        /// Datei im AppSettings Ordner für Versionierung Gerät-App-Solution
        /// </summary>
        public override string AppsSettingsAbsolutFileName { get { return System.IO.Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile); } }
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
            // This runs outside the try, so exceptions from the base class reach the caller
            // instead of being logged here.
            base.CreateAppsDirectoriesAndFiles(Name);

            // One try covers every step, so the first exception is logged and all later steps are
            // skipped.
            try
            {
                if (!System.IO.Directory.Exists(AppDataRootDirectory))
                {
                    AppDataContext.CreateDirectory(AppDataRootDirectory);
                }

                var existingArchive = Path.Combine(AppRootDirectory, "archives");
                // The move happens only when the target does not exist; if both folders exist, the
                // legacy folder stays where it is.
                if (Directory.Exists(existingArchive) && !System.IO.Directory.Exists(ArchiveDirectory))
                {
                    System.IO.Directory.Move(existingArchive, ArchiveDirectory);
                }

                var archiveFolderInfo = new DirectoryInfo(existingArchive);
                // This is true here only when the move above was skipped because the target
                // already existed. Files are counted through all subfolders.
                if (archiveFolderInfo.Exists)
                {
                    var filesInFolder = System.IO.Directory.EnumerateFiles(existingArchive, "*.*", SearchOption.AllDirectories).ToList();
                    if (filesInFolder.Count == 0)
                    {
                        // Directory.Delete without the recursive flag throws when subfolders
                        // remain, for example a legacy folder holding only an empty subfolder; the
                        // catch then skips the backup steps.
                        System.IO.Directory.Delete(existingArchive);
                    }
                }

                if (!System.IO.Directory.Exists(ArchiveDirectory))
                {
                    AppDataContext.CreateDirectory(ArchiveDirectory);
                }                

                var oldBackupdir = System.IO.Path.Combine(AppRootDirectory, "Backup");
                // The same rule applies to the legacy "Backup" folder, but without the
                // empty-folder cleanup.
                if (Directory.Exists(oldBackupdir) && !System.IO.Directory.Exists(AppBackupDirectory))
                {
                    System.IO.Directory.Move(oldBackupdir, AppBackupDirectory);
                }

                if (!System.IO.Directory.Exists(AppBackupDirectory))
                {
                    AppDataContext.CreateDirectory(AppBackupDirectory);
                }
            }
            catch (Exception e) 
            {
                BrarerixLogger.LogBook.LogEntry("CreateAppsDirectoriesAndFiles", e);
            }
        }

        #endregion
    }
}
