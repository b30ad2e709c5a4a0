namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-Compact-B3 application.
    /// </summary>
    public interface IB3AppDBSettings : IBlueSeriesAppDBSettings
    {
    }
}
