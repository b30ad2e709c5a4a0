/*
 * Supplies the BL-A-plus-V2 app's folder and file paths and creates its folders. It also serves as
 * Blue-series app settings. Names come from the BLAplusV2Config set in the constructor and are
 * combined with the base class's root paths. Setup calls RenameOldDirectory, runs the base steps,
 * then adds the data, archive and backup folders when missing.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using System.IO;

namespace DraveLio.Model.Settings
{
    public class BlIblAplusV2Settings : BaseAppDBSettings, IBLAplusV2AppDBSettings, IBlueSeriesAppDBSettings, IAppDBSettings
    {

        public BlIblAplusV2Settings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // Each path override reads from this config, so it is assigned before any path is
            // used.
            m_ConfigSetting = new BLAplusV2Config();
        }

        /// <summary>
        /// UNC Path
        /// </summary>
        public override string AppBackupDirectory
        {
            get
            {

                // The backup folder is under the app root, while images are under the data root.
                return Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER);

            }
        }
        public override string AppDirectory => "BL-A-plus-V2";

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

        public override string AppMetaDataRelativPath => "BL-A-plus-V2\\App-MetaData";

        public override string AppsSettingsAbsolutFileName
        {
            get
            {
                return Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile);
            }
        }

        public override void CreateAppsDirectoriesAndFiles(string Name)
        {

            // RenameOldDirectory has an empty body here, so no older folders are moved before
            // setup.
            RenameOldDirectory();

            // After the base setup, each of the three folders is created only if absent, so repeat
            // calls leave existing folders unchanged.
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


            // Creates PROJECTS, then PROJECTS\CONF, below the database directory, skipping any
            // that already exists.
            string directory = Path.Combine(AppsDbDirectory, "BL-A-plus-V2\\PROJECTS");
            if (!Directory.Exists(directory))
            { AppDataContext.CreateDirectory(directory); }

            directory = Path.Combine(AppsDbDirectory, "BL-A-plus-V2\\PROJECTS", "CONF");
            if (!Directory.Exists(directory))
            { AppDataContext.CreateDirectory(directory); }

        }

        private void RenameOldDirectory()
        {
        }



    }
}
