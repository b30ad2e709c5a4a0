namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// Reads the measurement data of archived solutions; the start binds it, and no caller uses a
    /// member of it yet.
    /// </summary>
    public interface IArchiveMeasurementDataExtractor
    {
    }
}
