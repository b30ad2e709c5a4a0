namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-Compact-RHT application.
    /// </summary>
    public interface IBLCompactRHTSettings : IBlueSeriesAppDBSettings
    {
    }
}
