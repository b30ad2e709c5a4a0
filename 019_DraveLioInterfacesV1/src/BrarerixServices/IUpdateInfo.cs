using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Service Service Contract
    /// </summary>
    public interface IUpdateInfo : IUpdateInfoBase
    {
        /// <summary>
        /// FaultMessage and the serial number flag are settable while the rest is get-only;
        /// IUpdateInfoOLO declares the same members without a shared base.
        /// </summary>
        string FaultMessage { get; set; }

        /// <summary>
        /// OLO Firmware Cloud contains available device ?
        /// </summary>
        bool IsDeviceSerialNumberFoundInAWSCloud { get; set; }

        /// <summary>
        /// OloFirmwareCloud check if last version already installed
        /// </summary>
        bool IsLatestFirmwareVersion { get; }

        /// <summary>
        /// S-Record Data URL
        /// </summary>
        string UpdateURL { get; }

        /// <summary>
        /// Query Github Repository S-Record source
        /// </summary>
        Task<ISRecordCollection> GetSRecordContentDataAsync();

        /// <summary>
        /// service will query data from local server only used for the ui ticket Github repository source
        /// </summary>
        ISRecordCollection GetSRecordContentDataLocallyAsync(string motFileAllContent);
    }
}
