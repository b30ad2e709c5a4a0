/*
 * Supplies the folder and file names for the BL-A-plus-V2 edition over ABaseConfig, with no _OLD
 * members. Its workspace-state and settings file names are the same as BLAplusConfig's; only the
 * folder names carry the V2 suffix.
 */
namespace DraveLio.Interfaces.V1.Settings
{
    public class BLAplusV2Config : ABaseConfig
    {
        public class BLAplusV2Directories
        {
            public const string APP_METADATA_RELATIV_PATH = "BL-A-plus-V2" + "\\" + ABaseConfig.APP_METADATA_RELATIV_PATH;
            /// <summary>
            /// The backslashes are part of the constant text, so these paths keep the Windows
            /// separator whatever platform uses them.
            /// </summary>
            public const string PROJECTS_CONFIG_PATH = "BL-A-plus-V2" + "\\" + "PROJECTS\\CONF";
            public const string PROJECTS_PATH = "BL-A-plus-V2" + "\\" + "PROJECTS";
            public const string ROOT_RELATIV_PATH = "BL-A-plus-V2";

        }


        public override string APP_BACKUP_ORDNER
        {
            get
            {
                return "Backup-BL-A-plus-V2";
            }
        }

        public override string APP_DIRECTORY
        {
            get
            {
                return "BL-A-plus-V2";
            }
        }

        public override string AppCurrentFileObject
        {
            get
            {
                return "Aplus_WorkspaceStates.json";
            }
        }

        public override string AppSettingsFile
        {
            get
            {
                return "Aplus-DialogProSetting.xml";
            }
        }

        public override string ARCHIVES_DIRECTORY
        {
            get
            {
                return "archives-BL-A-plus-V2";
            }
        }
    }
}
