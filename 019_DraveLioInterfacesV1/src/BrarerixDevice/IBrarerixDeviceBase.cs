namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    /// <summary>
    /// IBrarerixCDevice Base for showing Swversion Number
    /// </summary>
    public interface IBrarerixDeviceBase : IServiceBase
    {
        /// <summary>
        /// Settable, like the two cloud-supplied fields below, so any holder can overwrite them.
        /// </summary>
        string DeviceSerialNumber { get; set; }

        /// <summary>
        /// Given From OLO Cloud
        /// </summary>
        string PelnonoOtaSwAuthorizedGroupABC { get; set; }

        /// <summary>
        /// Current Firmware Version from OLO Cloud
        /// </summary>
        string OloFirmwareVersionNbr { get; set; }
    }
}
