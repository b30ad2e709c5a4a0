namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-H40 application.
    /// </summary>
    public interface IBLH40Settings : IBlueSeriesAppDBSettings
    {
    }
}
