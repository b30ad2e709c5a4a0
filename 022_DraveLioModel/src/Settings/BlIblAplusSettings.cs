/*
 * Supplies the BL-A-plus app's folder and file paths and creates its folders. Names come from the
 * BLAplusConfig set in the constructor. During setup, RenameOldDirectory first moves folders from
 * older locations to their current ones. The base setup then runs, and the data, archive and
 * backup folders are created where still missing. Failed moves are logged and setup carries on.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using System;
using System.IO;

namespace DraveLio.Model.Settings
{
    public class BlIblAplusSettings : BaseAppDBSettings, IBLAplusAppDBSettings
    {

        public BlIblAplusSettings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // Path properties and the cast in RenameOldDirectory both rely on this config type
            // being assigned here.
            m_ConfigSetting = new BLAplusConfig();
        }

        /// <summary>
        /// UNC Path
        /// </summary>
        public override string AppBackupDirectory
        {
            get
            {

                // Backup lives under the app root, while images live under the data root.
                return Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER);

            }
        }
        public override string AppDirectory => "BL-A-plus";

        /// <summary>
        /// UNC Path
        /// </summary>
        public override string AppImageDirectory
        {
            get
            {

                return Path.Combine(AppDataRootDirectory, m_ConfigSetting.APP_IMAGES_DIR);
            }
        }

        public override string AppMetaDataRelativPath => "BL-A-plus\\App-MetaData";

        public override string AppsSettingsAbsolutFileName
        {
            get
            {
                return Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile);
            }
        }

        public override void CreateAppsDirectoriesAndFiles(string Name)
        {

            // Runs before the creation steps below, so old folders are moved before this method
            // creates their new locations empty.
            RenameOldDirectory();

            base.CreateAppsDirectoriesAndFiles(Name);

            if (!Directory.Exists(AppDataRootDirectory))
            { AppDataContext.CreateDirectory(AppDataRootDirectory); }

            if (!Directory.Exists(ArchiveDirectory))
            { AppDataContext.CreateDirectory(ArchiveDirectory); }

            if (!Directory.Exists(AppBackupDirectory))
            { AppDataContext.CreateDirectory(AppBackupDirectory); }



        }

        // Wird von bestehenden Service gebraucht  
        public void CreateDataRepository()
        {


            string dbDir = AppsDbDirectory;
            // Creates PROJECTS and then PROJECTS\CONF below the database directory, each only if
            // missing.
            string file = Path.Combine(dbDir, "BL-A-plus\\PROJECTS");
            if (!Directory.Exists(file))
                AppDataContext.CreateDirectory(file);

            file = Path.Combine(dbDir, "BL-A-plus\\PROJECTS", "CONF");
            if (!Directory.Exists(file))
                AppDataContext.CreateDirectory(file);

        }

        private void RenameOldDirectory()
        {
            try
            {
                // The cast gives access to the old-folder names and matches the type the
                // constructor stored.
                BLAplusConfig cls = m_ConfigSetting as BLAplusConfig;

                // Makes up to three moves, each only when the old folder exists. The old app
                // folder under the database directory goes to the data root. The old archive and
                // backup folders under the app root go to the current archive and backup folders.
                string oldDir = Path.Combine(AppsDbDirectory, cls.APP_OLD_DIRECTORY);
                if (Directory.Exists(oldDir))
                    MoveOldDirectory(oldDir, AppDataRootDirectory); // AppsDbDirectory

                oldDir = Path.Combine(AppRootDirectory, cls.ARCHIVES_DIRECTORY_OLD);
                if (Directory.Exists(oldDir))
                    MoveOldDirectory(oldDir, ArchiveDirectory); // App Directory

                oldDir = Path.Combine(AppRootDirectory, cls.APP_BACKUP_ORDNER_OLD);
                if (Directory.Exists(oldDir))
                    MoveOldDirectory(oldDir, AppBackupDirectory); // App Directory
                                                                              // Backup Ordner

            }
            catch (Exception ex)
            {

                BrarerixLogger.LogBook.LogEntry("RenameOldDirectory(3)", ex);
            }

        }

        private void MoveOldDirectory(string oldDir, string newDir)
        {
            try
            {
                // The per-move catch keeps one failed move from skipping the next. The outer catch
                // handles errors while the paths are built.
                AppDataContext.MoveDirectory(oldDir, newDir);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("RenameOldDirectory(3)", ex);
            }
        }


    }
}
