namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// OLO Base data Conntract
    /// </summary>
    public interface IUpdateInfoOLOBase
    {
        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        string DeviceSerialNumber { get; }
        
    }
}
