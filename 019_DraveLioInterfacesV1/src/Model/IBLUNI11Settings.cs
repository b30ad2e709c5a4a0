namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-UNI-11 application.
    /// </summary>
    public interface IBLUNI11Settings : IBlueSeriesAppDBSettings
    {
    }
}
