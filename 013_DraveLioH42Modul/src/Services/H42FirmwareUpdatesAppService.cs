using DraveLio.Interfaces.V1.H42.Services;
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.H42.Modul.Services
{
    /// <summary>
    /// The APP Service for all possible Updates for H42 Firmware
    /// </summary>
    public class H42FirmwareUpdatesAppService : IH42FirmwareUpdatesAppService
    {
        /// <summary>
        /// The core service that performs the update is injected here and kept for the lifetime of
        /// this instance.
        /// </summary>
        public H42FirmwareUpdatesAppService(IH42FirmwareModelCoreService service)
        {
            Service = service;
        }

        #region Properties
        public IH42FirmwareModelCoreService Service { get; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Checks if any newer firmware update is available
        /// </summary>
        /// <returns>return if newer update available</returns>
        public Task<bool> IsNewFirmwareUpdatesAvailableAsync(IBlueSeriesApplication brarerixApp)
        {
            // Always reports no update, so the update path below is never taken as the code
            // stands.
            return Task.FromResult(false);
        }


        public async Task<bool> DoH42FirmwaresUpdateAsync(IBlueSeriesApplication brarerixApp)
        {
            // The core update runs only after this check reports a newer firmware.
            if (await IsNewFirmwareUpdatesAvailableAsync(brarerixApp))
            {
                await Service.DoH42FirmwareUpdatesAsync(brarerixApp);
            }
            // Returns true whether or not an update was attempted.
            return true;
        }
        #endregion
    }
}
