using System;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Base Wrapper Interface for converting Service datacontract to simple interface,
    /// decoupling Service dto and application code here in this Solution
    /// </summary>
    public interface IUpdateInfoBase
    {
        /// <summary>
        /// Same names as in IBrarerixDeviceBase but get-only, so this view cannot change them.
        /// </summary>
        string DeviceSerialNumber { get; }

        string PelnonoOtaAuthorizedSwGroupABC { get; }

        /// <summary>
        /// OLO new Update Version Number
        /// CH17 OLO firmware blob data
        /// </summary>
        string OloFirmwareVersionNbr { get; }
    }
}
