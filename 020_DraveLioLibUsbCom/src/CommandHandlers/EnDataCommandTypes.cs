namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Command ids of the data group (4): EEPROM projects, charge configs, measurements, and the
    /// device's answer to an exported project (7) and to its measurements (8).
    /// </summary>
    public enum EnDataCommandTypes
    {
        DataGetActiveProject = 2,
        DataGetActiveProjectSets = 3,
        DataGetMeasurements = 5,
        DataGetMeasurementsExportSuccess = 7,
        DataGetMeasurementsExportFailed = 8
    }
}
