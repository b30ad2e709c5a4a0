/*
 * Contract for checking whether new H42 firmware updates exist for an application and running
 * them; the update Task returns nothing.
 */
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.H42.Services
{

    public interface IH42FirmwareModelCoreService
    {
        Task<bool> IsNewFirmwareUpdatesAvailableAsync(IBlueSeriesApplication brarerixApp);
        Task DoH42FirmwareUpdatesAsync(IBlueSeriesApplication brarerixApp);
    }
}
