namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-Compact-B2 application.
    /// </summary>
    public interface IBLCompactB2Settings : IBlueSeriesAppDBSettings
    {
    }
}
