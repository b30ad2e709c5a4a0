/*
 * Reads and writes persisted state of an IBrarerixApplication: global settings, selected devices,
 * and the connected and recently connected device lists.
 */
using DraveLio.Interfaces.V1.Model;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IBrarerixAppSerializerService
    {
        void DeSerializeCurrentSelectedDevices(IBrarerixApplication brarerixApp);

        void DeSerializeGlobalAppSettings(IBrarerixApplication brarerixApp);

        Task DeSerializeGlobalAppSettingsAsync(IBrarerixApplication brarerixApp);

        Task DeSerializeListConnectedCh17HydromettesAsync(IBrarerixApplication brarerixApp);

        Task DeSerializeListRecentlyConnectedDevicesAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// SerializeGlobalAppSettings and DeSerializeGlobalAppSettings each have a Task-returning
        /// twin. Callers on an async path can await those instead of blocking.
        /// </summary>
        void SerializeGlobalAppSettings(IBrarerixApplication brarerixApp);

        Task SerializeGlobalAppSettingsAsync(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Takes an ICH17Application rather than an IBrarerixApplication.
        /// </summary>
        void SerializeRecentlyConnectedDevice(ICH17Application brarerixApp);
    }
}
