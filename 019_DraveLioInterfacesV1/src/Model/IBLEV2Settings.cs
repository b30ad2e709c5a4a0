namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-E (second generation) application.
    /// </summary>
    public interface IBLEV2Settings : IBlueSeriesAppDBSettings
    {
    }
}
