namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-E application.
    /// </summary>
    public interface IBLESettings : IBlueSeriesAppDBSettings
    {
    }
}
