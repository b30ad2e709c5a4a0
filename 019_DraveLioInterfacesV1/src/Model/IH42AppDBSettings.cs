namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-H42 application.
    /// </summary>
    public interface IH42AppDBSettings : IBlueSeriesAppDBSettings
    {
        /// <summary>
        /// Creates the directories of the H42 measurement data.
        /// </summary>
        void CreateH42DataRepository();
    }
}
