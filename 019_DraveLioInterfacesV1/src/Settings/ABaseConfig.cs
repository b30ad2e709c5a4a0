/*
 * Defines the folder and file names a product edition uses on disk. Each edition subclass must
 * supply its own backup folder, application folder, workspace-state file, settings file and
 * archives folder, and inherits virtual defaults for the shared folders and files, which it may
 * override. The public constants give relative paths that the nested directory classes in the
 * subclasses combine at compile time. Members with the _OLD suffix sit beside the current names so
 * both can be referred to.
 */
namespace DraveLio.Interfaces.V1.Settings
{
    public abstract class ABaseConfig
    {
        
        /// <summary>
        /// Images
        /// </summary>
        public const string APP_IMAGES_RELATIV_PATH = "App-Images";
        /// <summary>
        /// Because these are const, any other assembly that reads them embeds the value when it is
        /// compiled, so a change here only reaches that assembly after it is rebuilt.
        /// </summary>
        public const string APP_IMAGES_RELATIV_PATH_OLD = "AppImage";

        /// <summary>
        /// Metadata
        /// </summary>
        public const string APP_METADATA_RELATIV_PATH = "App-MetaData";
        /// <summary>
        /// Each subclass's nested directory class puts its own root folder and a backslash in front
        /// of APP_METADATA_RELATIV_PATH, e.g. "BL-A-plus\App-MetaData".
        /// </summary>
        public const string APP_METADATA_RELATIV_PATH_OLD = "AppMetaData";

        /// <summary>
        /// Abstract members have no default, so every concrete edition config must return its own
        /// name for each of them; these five members are where the editions differ.
        /// </summary>
        public abstract string APP_BACKUP_ORDNER { get; }

        public abstract string APP_DIRECTORY { get; }

        public abstract string AppCurrentFileObject { get; }

        public abstract string AppSettingsFile { get; }

        public virtual string APP_DEVICES_DIR
        {
            get
            {
                return "Devices";
            }
        }

        /// <summary>
        /// Returns the same text as APP_IMAGES_RELATIV_PATH but is written out separately, so
        /// changing one does not change the other.
        /// </summary>
        public virtual string APP_IMAGES_DIR
        {
            get
            {
                return "App-Images";
            }
        }

        public virtual string APP_LOG_ARCHIVES_FROM_AWS_DIRECTORY
        {
            get
            {
                return "Logs-Admin-DraveLioPro";
            }
        }

        public virtual string APP_LOG_BOOK_DIR
        {
            get
            {
                return "LogBook";
            }
        }

        public virtual string APP_MAIN_DIR
        {
            get
            {
                return "AppsDB";
            }
        }

        public virtual string APP_MAN_DIRECTORY
        {
            get
            {
                return "DraveLio";
            }
        }

        public virtual string APP_PROJECTS_TRASH
        {
            get
            {
                return "ProjectsTrash";
            }
        }

        public virtual string APP_SETTINGS_DIR
        {
            get
            {
                return "AppSettings";
            }
        }

        /// <summary>
        /// The current global state file is a .json name, while AppFile_OLD below names an .xml
        /// file.
        /// </summary>
        public virtual string AppFile
        {
            get
            {
                return "DraveLioProGlobalStates.json";
            }
        }

        public virtual string AppFile_OLD
        {
            get
            {
                return "AppDraveLioGlobal.xml";
            }
        }

        public virtual string CHANGE_LOGS
        {
            get
            {
                return "ChangeLogs";
            }
        }

        public virtual string ConnectedDeviceFileNameAbsolut
        {
            get
            {
                return "BrarerixAppMetaInformation.json";
            }
        }

        #region Export or Import

        /// <summary>
        /// We are using this directory to Export Data from Local to USB Stick or SDCARD
        /// We need also to Import them from Directory to Local
        /// </summary>
        public virtual string RALVODOR_DIRECTORY
        {
            get
            {
                return "RalvoDor";
            }
        }


        /// <summary>
        /// Abstract like the members above, so the export and import folders also depend on each
        /// edition naming its own archives folder.
        /// </summary>
        public abstract string ARCHIVES_DIRECTORY { get; }


        public virtual string PrjExport
        {
            get
            {
                return "Export-Projects";
            }
        }


        /// <summary>
        /// Export and import use the same subfolder names, "Conf" and "MessDaten", through separate
        /// virtual properties, so an edition can override one side without touching the other.
        /// </summary>
        public virtual string PrjExportConfig
        {
            get
            {
                return "Conf";
            }
        }


        public virtual string PrjExportPrjMessDaten
        {
            get
            {
                return "MessDaten";
            }
        }


        public virtual string PrjImport
        {
            get
            {
                return "Import-Projects";
            }
        }


        public virtual string PrjImportConfig
        {
            get
            {
                return "Conf";
            }
        }


        public virtual string PrjImportMessDaten
        {
            get
            {
                return "MessDaten";
            }
        }
        #endregion

        public virtual string TEMPORARY_DIRECTORY
        {
            get
            {
                return "Temp";
            }
        }
    }
}
