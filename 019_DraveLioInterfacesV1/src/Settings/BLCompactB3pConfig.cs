/*
 * Supplies the folder and file names for the BL-Compact-B3 edition over ABaseConfig. Like
 * BLAplusConfig, it adds non-override _OLD names (B3, Backup-B3, archives-B3) beside the current
 * ones. Its workspace-state and settings files keep the short B3 prefix.
 */
namespace DraveLio.Interfaces.V1.Settings
{
    public class BLCompactB3pConfig : ABaseConfig
    {
        /// <summary>
        /// The nested class and its root folder are named B3 and BL-Compact-B3, while the outer
        /// class name ends in "p", so search by these strings rather than by the class name to find
        /// the folders.
        /// </summary>
        public class B3Directories
        {
            public const string APP_METADATA_RELATIV_PATH = "BL-Compact-B3" + "\\" + ABaseConfig.APP_METADATA_RELATIV_PATH;
            public const string PROJECTS_CONFIG_PATH = "BL-Compact-B3" + "\\" + "PROJECTS\\CONF";
            public const string PROJECTS_PATH = "BL-Compact-B3" + "\\" + "PROJECTS";
            public const string ROOT_RELATIV_PATH = "BL-Compact-B3";

        }


        /// <summary>
        /// This is a new member rather than an override, so a call through an ABaseConfig reference
        /// cannot see it or the other _OLD members.
        /// </summary>
        public string APP_OLD_DIRECTORY
        {
            get
            {
                return "B3";
            }
        }

        public override string APP_BACKUP_ORDNER
        {
            get
            {
                return "Backup-BL-Compact-B3";
            }
        }

        public string APP_BACKUP_ORDNER_OLD
        {
            get
            {
                return "Backup-B3";
            }
        }

        public override string APP_DIRECTORY
        {
            get
            {
                return "BL-Compact-B3";
            }
        }

        public override string AppCurrentFileObject
        {
            get
            {
                return "B3_WorkspaceStates.json";
            }
        }

        public override string AppSettingsFile
        {
            get
            {
                return "B3-DialogProSetting.xml";
            }
        }

        public override string ARCHIVES_DIRECTORY
        {
            get
            {
                return "archives-BL-Compact-B3";
            }
        }

        public string ARCHIVES_DIRECTORY_OLD
        {
            get
            {
                return "archives-B3";
            }
        }
    }
}
