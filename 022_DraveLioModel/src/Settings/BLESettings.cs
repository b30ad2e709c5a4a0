/*
 * Supplies the BL-E app's folder and file paths and creates its folders. It also serves as
 * Blue-series app settings. The BLEConfig set in the constructor provides the names, which are
 * joined to the base class's root paths. Setup runs the base steps and then adds the data, archive
 * and backup folders where missing.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using System.IO;

namespace DraveLio.Model.Settings
{
    public class BLESettings : BaseAppDBSettings, IBLESettings, IBlueSeriesAppDBSettings, IAppDBSettings
    {

        public BLESettings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // Each path override reads its names from this config, so it is assigned before any
            // path is used.
            m_ConfigSetting = new BLEConfig();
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
        public override string AppDirectory => "BL-E";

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

        public override string AppMetaDataRelativPath => "BL-E\\App-MetaData";

        public override string AppsSettingsAbsolutFileName
        {
            get
            {
                return Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile);
            }
        }

        public override void CreateAppsDirectoriesAndFiles(string Name)
        {
            // The base setup runs first. The following folders are created only when absent, so
            // repeat calls change nothing.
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
            // Creates PROJECTS and then PROJECTS\CONF below the database directory, skipping each
            // existing one.
            string file = Path.Combine(dbDir, "BL-E\\PROJECTS");
            if (!Directory.Exists(file))
                AppDataContext.CreateDirectory(file);

            file = Path.Combine(dbDir, "BL-E\\PROJECTS", "CONF");
            if (!Directory.Exists(file))
                AppDataContext.CreateDirectory(file);

        }



    }
}
