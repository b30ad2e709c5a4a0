namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-A+ application.
    /// </summary>
    public interface IBLAplusAppDBSettings : IBlueSeriesAppDBSettings
    {
    }
}
