namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Directories and files of the BL-LG17 application.
    /// </summary>
    public interface IBLLG17DBSettings : IBlueSeriesAppDBSettings
    {
    }
}
