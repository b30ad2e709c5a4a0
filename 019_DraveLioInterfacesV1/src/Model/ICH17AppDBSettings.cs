namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// CH17 settings, which add their own configuration file name.
    /// </summary>
    public interface ICH17AppDBSettings : IAppDBSettings
    {
        /// <summary>
        /// The specific altered CH17 general applicaiton meta data file name
        /// </summary>
        string AppConfigFileName { get; }

        /// <summary>
        /// Old relative metadata path, kept under its _OLD name.
        /// </summary>
        string AppMetaDataRelativPath_OLD { get; }
    }
}
