namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// The start's binding of IArchiveMeasurementDataExtractor.
    /// </summary>
    public class ArchiveMeasurementDataExtractor : IArchiveMeasurementDataExtractor
    {
    }
}
