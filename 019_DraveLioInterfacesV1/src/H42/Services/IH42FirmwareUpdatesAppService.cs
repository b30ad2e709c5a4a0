/*
 * Contract with the same availability check as the core service, but whose update method returns a
 * bool result.
 */
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.H42.Services
{
    public interface IH42FirmwareUpdatesAppService
    {
        Task<bool> IsNewFirmwareUpdatesAvailableAsync(IBlueSeriesApplication brarerixApp);
        Task<bool> DoH42FirmwaresUpdateAsync(IBlueSeriesApplication brarerixApp);
    }
}
