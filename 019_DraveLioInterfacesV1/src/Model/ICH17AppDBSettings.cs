namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// CH17 settings, which add the old relative metadata path.
    /// </summary>
    public interface ICH17AppDBSettings : IAppDBSettings
    {
        /// <summary>
        /// Old relative metadata path, kept under its _OLD name.
        /// </summary>
        string AppMetaDataRelativPath_OLD { get; }
    }
}
