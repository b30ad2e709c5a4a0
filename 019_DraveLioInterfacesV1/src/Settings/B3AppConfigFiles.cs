/*
 * B3 variant of the base config; it overrides the names of the workspace state file, settings
 * file, app folder, archive folder and backup folder.
 */
using DraveLio.Interfaces.V1.PlugIn;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.JSON;



namespace DraveLio.Interfaces.V1.Settings
{
    public class B3AppConfigFiles : ABaseConfig
    {
        #region properties

        public override string AppCurrentFileObject { get { return "B3_WorkspaceStates.json"; } }
        /// <summary>
        /// Same folder name as B3Directories.ROOT_RELATIV_PATH.
        /// </summary>
        public override string APP_DIRECTORY { get { return "B3"; } }
        public override string AppSettingsFile { get { return "B3-DialogProSetting.xml"; } }
        public override string ARCHIVES_DIRECTORY { get { return "archives-B3"; } }
        public override string APP_BACKUP_ORDNER { get { return "Backup-B3"; } }
        #endregion

    }
}
