namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-H42 (second generation) application.
    /// </summary>
    public interface IH42V2AppDBSettings : IBlueSeriesAppDBSettings
    {
    }
}
