/*
 * Prepares the CH17 application's folder layout inside its data root. The constructor installs a
 * CH17 config-file set, and the properties read folder and file names from it.
 * CreateAppsDirectoriesAndFiles first runs the base setup. It then moves the legacy "archives" and
 * "Backup" folders into their new locations and creates any folder that is still missing.
 */
namespace DraveLio.Model
{
    using System.IO;
    using Interfaces.V1;
    using Interfaces.V1.Model;
    using Interfaces.V1.Settings;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    public class BrarerixCH17AppDBSettings : BaseAppDBSettings, ICH17AppDBSettings
    {
        /// <summary>
        /// The roots go straight to the base class. The CH17AppConfigFiles instance is set
        /// afterwards, so later properties such as AppBackupDirectory read their names from it.
        /// </summary>
        public BrarerixCH17AppDBSettings(string rootDirectory, string appDirectory)
            : base(rootDirectory, appDirectory)
        {
            m_ConfigSetting = new CH17AppConfigFiles();
        }

        public override string AppDirectory => "APP";

        public override string AppMetaDataRelativPath => "AppMetaData";

        /// <summary>
        /// Gives the legacy app file as an absolute path under AppsDbDirectory.
        /// </summary>
        public string AbsolutFileNameBrarerixApp_OLD
        {
            get
            {
                // The base field is typed more generally, so it is cast back to the CH17 type to
                // reach the _OLD file name set in the constructor.
                var setting = m_ConfigSetting as Interfaces.V1.Settings.CH17AppConfigFiles;
                var fileName = Path.Combine(AppsDbDirectory, setting.AppCurrentFileObject_OLD);
                return fileName;
            }
        }

        /// <summary>
        /// The backup folder lives directly under AppRootDirectory, with its name taken from the
        /// config set.
        /// </summary>
        public override string AppBackupDirectory => Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER);

        /// <summary>
        /// Any exception is logged and swallowed, so every step after the failing one is skipped
        /// for that call.
        /// </summary>
        public override void CreateAppsDirectoriesAndFiles(string Name)
        {
            // The base layout is built first, so the root folders used below already exist.
            base.CreateAppsDirectoriesAndFiles(Name);
            try
            {
                if (!Directory.Exists(AppDataRootDirectory))
                {
                    AppDataContext.CreateDirectory(AppDataRootDirectory);
                }

                string archivesFolder = Path.Combine(AppRootDirectory, "archives");
                // The legacy folder is moved only when the target does not exist yet. The move
                // must come before the create step further down, because once the target is
                // created the move is blocked.
                if (Directory.Exists(archivesFolder) && !Directory.Exists(ArchiveDirectory))
                {
                    Directory.Move(archivesFolder, ArchiveDirectory);
                }

                //Delete if empty
                DirectoryInfo d = new DirectoryInfo(archivesFolder);
                // This only matters when both folders existed and the move was skipped. A folder
                // with no files at any depth is deleted. The non-recursive delete throws if empty
                // subfolders remain, and the catch then logs it.
                if (d.Exists)
                {
                    List<string> lfile = Directory.EnumerateFiles(archivesFolder, "*.*", SearchOption.AllDirectories).ToList();
                    if (lfile.Count == 0)
                    {
                        Directory.Delete(archivesFolder);
                    }

                }

                if (!Directory.Exists(ArchiveDirectory))
                {
                    AppDataContext.CreateDirectory(ArchiveDirectory);
                }


                // Applies the same migrate-then-create order to the legacy "Backup" folder and
                // AppBackupDirectory.
                string convertFolderToArchive = Path.Combine(AppRootDirectory, "Backup");

                if (Directory.Exists(convertFolderToArchive) && !Directory.Exists(AppBackupDirectory) )
                {
                    Directory.Move(convertFolderToArchive, AppBackupDirectory);
                }

                if (!Directory.Exists(AppBackupDirectory))
                {
                    AppDataContext.CreateDirectory(AppBackupDirectory);
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("CreateAppsDirectoriesAndFiles", ex, "");
            }
        }
    }
}
