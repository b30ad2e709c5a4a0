/*
 * Supplies the folder and file names for the BL-Compact-B-2 edition over ABaseConfig. Unlike the
 * BL-A-plus configs, its workspace-state and settings file names carry the edition name as well,
 * and it has no _OLD members.
 */
namespace DraveLio.Interfaces.V1.Settings
{
    public class BLCompactB2Config : ABaseConfig
    {
        public class BLCompactB2Directories
        {
            /// <summary>
            /// Gives "BL-Compact-B-2\App-MetaData"; the PROJECTS constants sit under the same root,
            /// with CONF nested inside PROJECTS.
            /// </summary>
            public const string APP_METADATA_RELATIV_PATH = "BL-Compact-B-2" + "\\" + ABaseConfig.APP_METADATA_RELATIV_PATH;
            public const string PROJECTS_CONFIG_PATH = "BL-Compact-B-2" + "\\" + "PROJECTS\\CONF";
            public const string PROJECTS_PATH = "BL-Compact-B-2" + "\\" + "PROJECTS";
            public const string ROOT_RELATIV_PATH = "BL-Compact-B-2";

        }


        public override string APP_BACKUP_ORDNER
        {
            get
            {
                return "Backup-BL-Compact-B-2";
            }
        }


        public override string APP_DIRECTORY
        {
            get
            {
                return "BL-Compact-B-2";
            }
        }


        public override string AppCurrentFileObject
        {
            get
            {
                return "BL-Compact-B-2_WorkspaceStates.json";
            }
        }


        public override string AppSettingsFile
        {
            get
            {
                return "BL-Compact-B-2-DialogProSetting.xml";
            }
        }


        public override string ARCHIVES_DIRECTORY
        {
            get
            {
                return "archives-BL-Compact-B-2";
            }
        }
    }
}
