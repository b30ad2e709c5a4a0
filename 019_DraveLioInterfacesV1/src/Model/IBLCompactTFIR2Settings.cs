namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-Compact-TFIR2 application.
    /// </summary>
    public interface IBLCompactTFIR2Settings : IBlueSeriesAppDBSettings
    {
    }
}
