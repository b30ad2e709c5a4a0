/*
 * H42 variant of the base config; it names the workspace state JSON, the settings XML and the
 * archive and backup folders with an H42 tag.
 */
using DraveLio.Interfaces.V1.PlugIn;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.JSON;



namespace DraveLio.Interfaces.V1.Settings
{
    /// <summary>
    /// dialog-manager config
    /// </summary>
    public class H42AppConfigFiles : ABaseConfig
	{
		#region properties

        public override string AppCurrentFileObject { get { return "H42_WorkspaceStates.json"; } }
        /// <summary>
        /// Matches H42Directories.ROOT_RELATIV_PATH, the root of the H42 path constants.
        /// </summary>
        public override string APP_DIRECTORY { get { return "H42"; } }
        public override string AppSettingsFile { get { return "H42-DialogProSetting.xml"; } }
        public override string ARCHIVES_DIRECTORY { get { return "archives-H42"; } }
        public override string APP_BACKUP_ORDNER { get { return "Backup-H42"; } }

		#endregion

	}
}
