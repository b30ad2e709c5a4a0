namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// A project whose charges are read from raw CSV measurement files (SD card and EEPROM
    /// projects).
    /// </summary>
    public interface IStandardProject : IBrarerixProject
    {
    }
}
