/*
 * CH17 variant of the base config; it gives its own names for the workspace state file, settings
 * file, archive folder and backup folder.
 */
using DraveLio.Interfaces.V1.PlugIn;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.JSON;



namespace DraveLio.Interfaces.V1.Settings
{
	public class CH17AppConfigFiles : ABaseConfig
	{
		#region properties
        /// <summary>
        /// Extra XML file name that is not one of the base overrides.
        /// </summary>
        public string AppCurrentFileObject_OLD { get { return "BrarerixCurrentDesktopAppObject.xml"; } }
        public override string AppCurrentFileObject { get { return "CH17_WorkspaceStates.json"; } }
        /// <summary>
        /// Unlike the B3 and H42 variants, this directory name is not the product name.
        /// </summary>
        public override string APP_DIRECTORY { get { return "App"; } }
        public override string AppSettingsFile { get { return "CH17-DialogProSetting.xml"; } }
        public override string ARCHIVES_DIRECTORY { get { return "archives-CH17"; } }
        public override string APP_BACKUP_ORDNER { get { return "Backup-CH17"; } }
		#endregion

		
	}
}
