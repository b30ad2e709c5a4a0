/*
 * Supplies the BLE-V2 app's folder and file paths and creates its folders. It also serves as
 * Blue-series app settings. Names come from the BLEV2Config set in the constructor and are
 * combined with the base class's root paths. Setup runs the base steps first, then adds the data,
 * archive and backup folders when missing.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using System.IO;

namespace DraveLio.Model.Settings
{
    public class BLEV2Settings : BaseAppDBSettings, IBLEV2Settings, IBlueSeriesAppDBSettings, IAppDBSettings
    {

        public BLEV2Settings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // All path overrides depend on this config, so it is set before any of them is read.
            m_ConfigSetting = new BLEV2Config();
        }

        /// <summary>
        /// UNC Path
        /// </summary>
        public override string AppBackupDirectory
        {
            get
            {

                // Backup sits under the app root, while images sit under the data root.
                return Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER);

            }
        }
        public override string AppDirectory => "BLE-V2";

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

        public override string AppMetaDataRelativPath => "BLE-V2\\App-MetaData";

        public override string AppsSettingsAbsolutFileName
        {
            get
            {
                return Path.Combine(AppsSettingsDirectory, m_ConfigSetting.AppSettingsFile);
            }
        }

        public override void CreateAppsDirectoriesAndFiles(string Name)
        {
            // After the base setup, each of the three folders is created only if missing, so
            // calling this again is harmless to existing folders.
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


            // Creates PROJECTS, then its CONF subfolder, under the database directory, each only
            // if absent.
            string directory = Path.Combine(AppsDbDirectory, "BLE-V2\\PROJECTS");
            if (!Directory.Exists(directory))
            { AppDataContext.CreateDirectory(directory); }

            directory = Path.Combine(AppsDbDirectory, "BLE-V2\\PROJECTS", "CONF");
            if (!Directory.Exists(directory))
            { AppDataContext.CreateDirectory(directory); }

        }



    }
}
