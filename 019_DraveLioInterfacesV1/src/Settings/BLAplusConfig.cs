/*
 * Supplies the folder and file names for the BL-A-plus edition by filling in the abstract members
 * of ABaseConfig. It adds _OLD names (Aplus, Backup-Aplus, archives-Aplus) that sit beside the
 * current ones. The nested class repeats the root folder name in compile-time constant paths.
 */
namespace DraveLio.Interfaces.V1.Settings
{
    public class BLAplusConfig : ABaseConfig
    {
        public class BLAplusDirectories
        {
            /// <summary>
            /// Combines the root with the base metadata constant at compile time, giving
            /// "BL-A-plus\App-MetaData"; the root text is written again in every constant here and
            /// in APP_DIRECTORY, so renaming the folder means changing each place.
            /// </summary>
            public const string APP_METADATA_RELATIV_PATH = "BL-A-plus" + "\\" + ABaseConfig.APP_METADATA_RELATIV_PATH;
            public const string PROJECTS_CONFIG_PATH = "BL-A-plus" + "\\" + "PROJECTS\\CONF";
            public const string PROJECTS_PATH = "BL-A-plus" + "\\" + "PROJECTS";
            public const string ROOT_RELATIV_PATH = "BL-A-plus";

        }


        /// <summary>
        /// Not an override: only code holding a BLAplusConfig, rather than an ABaseConfig, can
        /// reach this member and the other _OLD members.
        /// </summary>
        public string APP_OLD_DIRECTORY
        {
            get
            {
                return "Aplus";
            }
        }

        public override string APP_BACKUP_ORDNER
        {
            get
            {
                return "Backup-BL-A-plus";
            }
        }

        public string APP_BACKUP_ORDNER_OLD
        {
            get
            {
                return "Backup-Aplus";
            }
        }

        public override string APP_DIRECTORY
        {
            get
            {
                return "BL-A-plus";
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
                return "archives-BL-A-plus";
            }
        }

        public string ARCHIVES_DIRECTORY_OLD
        {
            get
            {
                return "archives-Aplus";
            }
        }
    }
}
