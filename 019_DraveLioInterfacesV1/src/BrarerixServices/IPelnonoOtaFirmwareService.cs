using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Olo Service API
    /// </summary>
    public interface IPelnonoOtaFirmwareService
    {
        /// <summary>
        /// Communication state mirror interface for complex types
        /// </summary>
        ECommunicationState CommunicationState { get; }

        /// <summary>
        /// Server or Client side faults during Communication
        /// </summary>
        List<IServiceFault> ErrorMessages { get; }

        /// <summary>
        /// ErrorMessages has no setter, so clearing goes through here or through the list itself;
        /// PingAsync returns an IServiceFault, the same type the list holds.
        /// </summary>
        void ClearErrorMessages();

        /// <summary>
        /// interface for update
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        Task<List<IUpdateInfo>> GetAllExistingFirmwareAsync(BrarerixDevice.IBrarerixDevice device);

        /// <summary>
        /// Checks for existing olo firmware States in the cloud
        /// </summary>
        /// <param name="device">device to check</param>
        /// <returns>interface for update, firmware update found,device</returns>
        Task<IUpdateInfoOLO> GetOLODeviceFirmwareStatesAsync(BrarerixDevice.IBrarerixDevice device);

        /// <summary>
        /// Ping Service for controling availability
        /// </summary>
        Task<bool> IsServiceConnectedToInternetAsync();

        /// <summary>
        /// Ping Service for controling availability
        /// </summary>
        Task<IServiceFault> PingAsync();
    }
}
