namespace DraveLio.Interfaces.V1
{
    /// <summary>
    /// This static class contains paths and various IO folder on CH17Data device
    /// To access CH17Data device folder you need to add the relative path to the root path of the device, see STDevice.cs class representation
    /// </summary>
    public static class CH17Directories
    {
        /// <summary>
        /// Every relative path below is built on this root, so changing it moves all device folders
        /// at once.
        /// </summary>
        public const string ROOT_RELATIV_PATH = "APP";

        /// <summary>
        /// Tag strings, not paths; they are not joined to the root.
        /// </summary>
        public const string PELNONO_DEVICE_TAG = "PELNONO_DEVICE";
        public const string DRAVELIO_TAG = "DRAVELIO";
        /// <summary>
        /// Use this folder to find Filesystemwatcher onchange projects
        /// </summary>
        public const string SDCARD_PROJECTS_RELATIV_PATH = ROOT_RELATIV_PATH + @"\PROJECTS";
        /// <summary>
        /// Resolves to APP\PROJECTS\CONF, a subfolder of the watched projects folder, so watchers
        /// on the projects folder may also see changes here.
        /// </summary>
        public const string EXPORTSDCARD_PROJECTS_CONF = ROOT_RELATIV_PATH + @"\PROJECTS\CONF";


        /// <summary>
        /// Each path uses a backslash separator and has no leading separator, so it must be
        /// combined with the device root path.
        /// </summary>
        public const string LOG_PROJECTS_RELATIV_PATH = ROOT_RELATIV_PATH + @"\LOG";
        public const string EEPROM_PROJECTS_RELATIV_PATH = ROOT_RELATIV_PATH + @"\EEPROM";
        /// <summary>
        /// Built from the EEPROM constant, so it follows any change to that folder:
        /// APP\EEPROM\CONF.
        /// </summary>
        public const string EXPORT_EEPROM_PROJECTS_CONF = EEPROM_PROJECTS_RELATIV_PATH + @"\CONF";
        public const string GRAPH_PROJECTS_RELATIV_PATH = ROOT_RELATIV_PATH + @"\GRAPH";
        /// <summary>
        /// Spelled out from the root rather than from the graph constant, so renaming the graph
        /// folder does not move this one.
        /// </summary>
        public const string GRAPH_PROJECTS_CONF_RELATIV_PATH = ROOT_RELATIV_PATH + @"\GRAPH\CONF";
    }
}
