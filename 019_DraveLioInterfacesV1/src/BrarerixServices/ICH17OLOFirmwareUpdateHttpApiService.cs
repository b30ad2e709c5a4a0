/*
 * Declares the asynchronous calls against the OLO firmware update HTTP API: reading articles,
 * device states, logs, transactions and the reset list, fetching S-record firmware data, adding
 * log entries and pinging. Every member returns a Task, so callers await each result.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Utilities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Http API of the OLO firmware update service
    /// </summary>
    public interface ICH17OLOFirmwareUpdateHttpApiService
    {
        Task<long> AddLogEntryAsync(string LogType, string LogText, string Source);

        Task<List<InterneVersionDto>> ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(IBrarerixDevice ch17Device);

        Task<List<ArtikelDto>> GetArtikelsAsync();

        Task<DeviceStates> GetDeviceSerialNumberStateAsync(string serialNumber);

        Task<DialogNotification> GetDialogProEmergencyNotificationAsync();

        Task<ArtikelDto> GetFirmwareByArticleNrAsync(string artikelNumber);

        Task<List<DeviceDto>> GetListResetListAsync();

        Task<List<OloLogEntryDto>> GetLogEntriesAsync();

        Task<ISRecordCollection> GetSRecordContentDataAsync(IBrarerixDevice ch17Device);

        /// <summary>
        /// Reads S-record data from a file name instead of asking the service for a given device.
        /// </summary>
        Task<ISRecordCollection> GetSRecordContentDataLocallyAsync(string fileNameMotAbsolut);

        Task<List<TransactionDto>> GetTransactionsBySnNrAsync(string serialNumber);

        Task<PingResponse> PingAsync();

        Task<BrarerixHttpResponse> RemoveSerialNumberFromResetListAsync(string serialNumber);
    }
}
