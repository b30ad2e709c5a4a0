namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// A CH17 project read from the SD card of the device.
    /// </summary>
    public interface ISdCardProject : IStandardProject
    {
    }
}
