using DraveLio.Interfaces.V1.BrarerixDevice;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Service Service Contract
    /// </summary>
    public interface IUpdateInfoOLO : IBrarerixDeviceCH17
    {
        /// <summary>
        /// Inherits IBrarerixDeviceCH17, so it also carries those string identifiers and the
        /// transaction time.
        /// </summary>
        string FaultMessage { get; set; }

        /// <summary>
        /// Checker if OLO Cloud Device has given device Serial number
        /// </summary>
        bool IsDeviceSerialNumberFoundInAWSCloud { get; set; }

        /// <summary>
        /// Socket Address OLO server
        /// S-Record for plain text 
        /// OLO URL
        /// </summary>
        string UpdateURL { get; }

        /// <summary>
        /// Same signature as in IUpdateInfo, but the types are unrelated, so neither casts to the
        /// other.
        /// </summary>
        Task<ISRecordCollection> GetSRecordContentDataAsync();
    }
}
