namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-A+ (second generation) application.
    /// </summary>
    public interface IBLAplusV2AppDBSettings : IBlueSeriesAppDBSettings
    {
    }
}
