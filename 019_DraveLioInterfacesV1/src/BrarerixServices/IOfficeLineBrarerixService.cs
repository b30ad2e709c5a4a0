/*
 * Declares a service contract for pinging, adding and reading log entries, listing articles,
 * transactions and firmware versions, loading S-record content for a device and version, and
 * querying and editing lock and reset lists by serial number. Most calls come in pairs, one
 * synchronous and one Task-based. Transactions, device update status and S-record loading exist
 * only as async calls. Two list properties expose request errors and all internal versions.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public interface IOfficeLineBrarerixService
    {
        List<RequestError> RequestErrors { get; }
        List<InterneVersionDto> AllInterneVersions { get; }

        EPingResult Ping();
        Task<EPingResult> PingAsync();
        long AddLogEntry(string LogType, string LogText, string Source);
        Task<long> AddLogEntryAsync(string LogType, string LogText, string Source);
        List<OloLogEntryDto> GetLogEntries();
        Task<List<OloLogEntryDto>> GetLogEntriesAsync();
        List<ArtikelDto> GetArtikels();
        Task<List<ArtikelDto>> GetArtikelsAsync();
        Task<List<TransactionDto>> GetTransactionsBySnNrAsync(IBrarerixDevice ch17Device);
        List<InterneVersionDto> GetFirmwareByArticleNr(string artikelNumber);
        Task<List<InterneVersionDto>> GetFirmwareByArticleNrAsync(string artikelNumber);


        /// <summary>
        /// The returned Task carries no result, so callers get nothing back beyond completion.
        /// </summary>
        Task ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(IBrarerixDevice ch17Device);
        Task<ISRecordCollection> GetSRecordContentDataAsync(IBrarerixDevice ch17Device, InterneVersionDto internalVersion);


        bool IsSerialNumberInLockList(string SerialNumber);
        Task<bool> IsSerialNumberInLockListAsync(string SerialNumber);

        bool IsSerialNumberInResetList(string SerialNumber);
        Task<bool> IsSerialNumberInResetListAsync(string SerialNumber);

        void RemoveSerialNumberFromResetList(string SerialNumber);
        Task RemoveSerialNumberFromResetListAsync(string SerialNumber);


        /// <summary>
        /// Takes only a file name, unlike the device-and-version overload above.
        /// </summary>
        Task<ISRecordCollection> GetSRecordContentDataLocallyAsync(string fileName);


    }
}
