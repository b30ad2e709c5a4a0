namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-HT-70 application.
    /// </summary>
    public interface IBLHT70Settings : IBlueSeriesAppDBSettings
    {
    }
}
