/*
 * Supplies the H42 application settings on top of the base settings class: a fixed app directory
 * and metadata path, a backup folder under the app root, and creation of the folder tree. The
 * constructor installs H42AppConfigFiles, which AppBackupDirectory reads for the backup folder
 * name. CreateAppsDirectoriesAndFiles runs the base setup first, then adds any missing data root,
 * archive and backup folders.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Settings;
using System;
using System.IO;

namespace DraveLio.Model
{
    /// <summary>
    /// This class contains the special appsettings for H42
    /// </summary>
    public class H42AppDBSettings : BaseAppDBSettings, IH42AppDBSettings
    {
        public H42AppDBSettings(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // AppBackupDirectory takes its folder name from this object, so it must be set before
            // that property is read.
            m_ConfigSetting = new H42AppConfigFiles();
        }

        #region App paths
        public override String AppBackupDirectory
        {
            get
            {
                return Path.Combine(AppRootDirectory, m_ConfigSetting.APP_BACKUP_ORDNER);
            }
        }


        public override string AppDirectory
        {
            get
            {
                // The getter returns this constant and ignores the appDirectory argument passed to
                // the constructor.
                return "H42";
            }
        }

 

        public override string AppMetaDataRelativPath
        {
            get
            {
                return "H42\\AppMetaData";
            }
        }

        #endregion App paths
        public override void CreateAppsDirectoriesAndFiles(string Name)
        {
            base.CreateAppsDirectoriesAndFiles(Name);

            string st = AppDataRootDirectory;
            // Each folder is checked before it is created, so repeated calls leave existing
            // folders untouched.
            if (!Directory.Exists(st))
                AppDataContext.CreateDirectory(st);

            String dir = ArchiveDirectory;
            if (!Directory.Exists(dir))
                AppDataContext.CreateDirectory(dir);

            string DatenBankDirectoryAkt = this.AppBackupDirectory;
            if (!Directory.Exists(DatenBankDirectoryAkt))
                AppDataContext.CreateDirectory(DatenBankDirectoryAkt);
        }

        /// <summary>
        /// Jede Solution sollte auch ein dazugehöriges Projekt Repository haben.
        /// Bei einem SDCard Reading mit gleichvorhandenem Projekt Repository wird die gleiche Solution erstellt.
        /// </summary>  
        public void CreateH42DataRepository()
        {
            string st = this.AppsDbDirectory;
            // Creates H42\PROJECTS under AppsDbDirectory first, then its CONF subfolder, skipping
            // any that already exist.
            String mainPath = Path.Combine(st, "H42\\PROJECTS");
            if (!Directory.Exists(mainPath))
                AppDataContext.CreateDirectory(mainPath);
            mainPath = Path.Combine(st, "H42\\PROJECTS", "CONF");
            if (!Directory.Exists(mainPath))
                AppDataContext.CreateDirectory(mainPath);

        }
    }
}
