namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-Compact-TF3 application.
    /// </summary>
    public interface IBLCompactTF3Settings : IBlueSeriesAppDBSettings
    {
    }
}
