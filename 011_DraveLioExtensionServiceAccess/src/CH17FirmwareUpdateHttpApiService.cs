/*
 * Talks to the OLO server over HTTP to read a device's transactions, its articles' firmware
 * versions, its lock and reset states and S-record firmware files, and to post log entries.
 * ExtractCh17DeviceUpdateStatusFromOLOCloudAsync drives the main path: transactions become OlItems
 * plus distinct article numbers, each article yields its latest internal versions, the highest of
 * these is written onto the device, then features and list states are filled in.
 * AllInterneVersions and RequestErrorsManager are instance state shared by these steps, so
 * overlapping calls on one instance would mix their results. GetSRecordContentDataAsync reruns
 * that extraction before downloading a firmware file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using static DraveLio.Interfaces.V1.AppDataContext;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Exceptions;
using DraveLio.Interfaces.V1.BrarerixDevice;
using LogBook = DraveLio.Interfaces.V1.BrarerixLogger.LogBook;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.OLO;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Validations;
using Newtonsoft.Json;

namespace DraveLio.Extension.ServiceAccess
{
    /// <summary>
    /// Each public HTTP method builds its own HttpClientOloServer; only the version list and the
    /// error manager persist between calls.
    /// </summary>
    public class CH17OLOFirmwareUpdateHttpApiService : ICH17OLOFirmwareUpdateHttpApiService
    {

        #region Private fields

        private readonly IAppSettingsService _appSettings;
        /// <summary>
        /// Versions collected for the device last processed; reassigned by
        /// ExtractCh17DeviceUpdateStatusFromOLOCloudAsync and GetSRecordContentDataAsync and read
        /// by GetInternalOloVersions.
        /// </summary>
        private List<InterneVersionDto> AllInterneVersions { get; set; } = new List<InterneVersionDto>();
        /// <summary>
        /// Collects the request errors of a server query; cleared before each firmware lookup and
        /// copied onto the device by AddRequestErrors.
        /// </summary>
        private RequestErrorManager RequestErrorsManager { get; } = new RequestErrorManager();

        #endregion Private fields

        public CH17OLOFirmwareUpdateHttpApiService(IAppSettingsService appSettingsService)
        {
            _appSettings = appSettingsService;
        }

        /// <summary>
        /// Posts the entry as a JSON object with properties LogType, LogText and Source and returns
        /// the reply parsed as a long id; a reply that is not a number yields 0.
        /// </summary>
        public async Task<long> AddLogEntryAsync(string LogType, string LogText, string Source)
        {
            var httpClient = new HttpClientOloServer();

            var jsonString = JsonConvert.SerializeObject(new { LogType, LogText, Source });
            var r = await httpClient.PostContentAsync(OloServerSettings.LogsUri.URI_LOGS, jsonString);
            if (long.TryParse(r.Content, out long requestId))
                return requestId;

            return 0;
        }

        /// <summary>
        /// Order matters: article numbers from the transactions must exist before firmware versions
        /// are fetched, and the versions must exist before the latest one is chosen and the
        /// features are set. The device fault is reset to 0 only when every step succeeds, and
        /// whatever versions were collected before a failure are still returned.
        /// </summary>
        public async Task<List<InterneVersionDto>> ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(IBrarerixDevice ch17Device)
        {

            var listArtikelnNummern = new List<string>();
            var listOloItems = new List<OlItem>();
            // A fresh list for each device: on a server error no versions of the previous device
            // are handed back.
            AllInterneVersions = new List<InterneVersionDto>();

            try
            {

                // A null device yields an empty list without any server request.
                if (ch17Device == null)
                {
                    return new List<InterneVersionDto>();
                }

                Guards.AgainstNull(ch17Device);

                await HandleExtractGetListDeviceArtikelNummerAndOloItems(ch17Device, listArtikelnNummern, listOloItems);

                await FillDeviceInternalFirmwareVersions(ch17Device, listArtikelnNummern);

                List<string> internalVersions = GetInternalOloVersions(ch17Device);
                await ch17Device.SetOloDeviceFeaturesAsync(listOloItems, internalVersions);
                await FillDeviceInformationStates(ch17Device);

                ch17Device.ServiceUpdateFault = 0;
            }
            catch (BrarerixOloServerException exgo)
            {

                // Server exceptions are recorded with the device serial number; only a message
                // containing "key not found", in any letter case, marks the device as absent from
                // the OLO list and sets a connection fault.
                RequestErrorsManager.Add(new RequestError() { SerialNumber = ch17Device.DeviceSerialNumber, Message = exgo.Message });

                if (exgo.Message != null && exgo.Message.ToLower().Contains("key not found"))
                {
                    ch17Device.ServiceUpdateFault = EOloExceptionServiceFault.ConnectionServiceFault;
                    ch17Device.SetDeviceCurrentFirmwareStatus(EFirmwareDeviceStatus.DEVICE_IS_NOT_IN_OLO_LIST);
                }
            }
            catch (Exception ex)
            {
                // Any other failure goes to the OLO exception handler and the device fault stays
                // as it was.
                BrarerixOloServeHandler.SendOloServerRequestException(ex);
            }

            return AllInterneVersions;
        }

        /// <summary>
        /// Returns the server's full article list deserialized from JSON.
        /// </summary>
        public async Task<List<ArtikelDto>> GetArtikelsAsync()
        {
            var httpClient = new HttpClientOloServer();
            return await httpClient.GetContentAsync<List<ArtikelDto>>(OloServerSettings.CH17Uri.URI_ALLE_ARTIKELN);
        }

        public async Task<DeviceStates> GetDeviceSerialNumberStateAsync(string serialNumber)
        {
            var httpClient = new HttpClientOloServer();
            // The serial number is inserted into the URI template with string.Format; the same
            // pattern builds the other per-id URIs below.
            var uriDeviceStatesUriBySnNr = string.Format(OloServerSettings.CH17Uri.URI_DEVICES_STATE_BY_ID, serialNumber);
            return await httpClient.GetContentAsync<DeviceStates>(uriDeviceStatesUriBySnNr);
        }

        public async Task<DialogNotification> GetDialogProEmergencyNotificationAsync()
        {
            DialogNotification result;
            var httpClient = new HttpClientOloServer();
            // On any failure the error is logged and an empty DialogNotification is returned, so
            // callers never get an exception from this call.
            try
            {
                result = await httpClient.GetContentAsync<DialogNotification>(OloServerSettings.DIALOG_NOTIFICATION_URL);
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("GetDialogProEmergencyNotificationAsync(505HUS)", ex);
                result = new DialogNotification();
            }
            return result;
        }

        /// <summary>
        /// Fetches one article and narrows its InterneVersions to the entries of the latest
        /// version, tagging each with the article number that GetSRecordContentDataAsync later uses
        /// to refetch the firmware.
        /// </summary>
        public async Task<ArtikelDto> GetFirmwareByArticleNrAsync(string artikelNumber)
        {
            var httpClient = new HttpClientOloServer();
            var firmwareNrUri = string.Format(OloServerSettings.CH17Uri.URI_ARTIKEL_BY_ID, artikelNumber);
            var result = await httpClient.GetContentAsync<ArtikelDto>(firmwareNrUri);
            var artikelDto = result;


            if (artikelDto?.InterneVersions != null)
            {
                // The empty string marks that nothing is picked yet, so the first entry is always
                // taken; each later entry replaces it only if IsVersionLater ranks it above the
                // current pick.
                var latestVersion = "";

                for (int k = 0; k < artikelDto.InterneVersions.Count; k++)
                {
                    if (latestVersion == "" || artikelDto.InterneVersions[k].Version.IsVersionLater(latestVersion))
                    {
                        latestVersion = artikelDto.InterneVersions[k].Version;
                    }
                }

                // Example: versions "1.0", "1.2", "1.2", "1.1" with "1.2" ranked latest keep both
                // "1.2" entries and drop the other two.
                artikelDto.InterneVersions = artikelDto.InterneVersions.Where(elem => elem.Version.Equals(latestVersion)).ToList();

                artikelDto.InterneVersions.ForEach((InterneVersionDto item) =>
                {
                    item.ArtikelNumber = artikelDto.Nummer;
                });
            }

            return artikelDto;
        }

        public async Task<List<DeviceDto>> GetListResetListAsync()
        {
            var httpClient = new HttpClientOloServer();
            var result = await httpClient.GetContentAsync<List<DeviceDto>>(OloServerSettings.CH17Uri.URI_ALL_DEVICES_RESET);
            return result;
        }

        public async Task<List<OloLogEntryDto>> GetLogEntriesAsync()
        {
            var httpClient = new HttpClientOloServer();
            var result = await httpClient.GetContentAsync<List<OloLogEntryDto>>(OloServerSettings.LogsUri.URI_LOGS);
            return result;
        }

        public async Task<ISRecordCollection> GetSRecordContentDataAsync(IBrarerixDevice ch17Device)
        {
            Guards.AgainstNull(ch17Device);

            // The extraction rebuilds AllInterneVersions for this device and records any server
            // fault on it.
            AllInterneVersions = await ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(ch17Device);

            // The last collected version is the target; with an empty list it is null, the access
            // below fails inside the try, and the method logs and returns null.
            var internalVersion = AllInterneVersions.LastOrDefault();
            BrarerixSRecordData srecordData = null;

            try
            {
                // to store the error later in device
                RequestErrorsManager.ClearAll();
                InterneVersionDto currentVersion = null;

                // Refetching the article gives the entries of its latest version with their file
                // URLs; errors from this query are tagged with the serial number and copied to the
                // device.
                var firmwareResult = await GetFirmwareByArticleNrAsync(internalVersion.ArtikelNumber);
                RequestErrorsManager.RequestErrors.ForEach((error) =>
                {
                    error.SerialNumber = ch17Device.DeviceSerialNumber;
                });
                AddRequestErrors(ch17Device);

                // The article's list was already narrowed to its latest version, so each entry
                // here carries that version string.
                foreach (var version in firmwareResult.InterneVersions)
                {
                    currentVersion = version;
                    if (version.Version.Equals(internalVersion.Version))
                    {
                        currentVersion = version;
                    }
                }

                // Downloads the firmware file; a reported error message is turned into an
                // exception, so it is logged below and null is returned.
                var response = await HttpClientUtils.QueryContentAsync(currentVersion.FileNameURL);
                if (!string.IsNullOrEmpty(response.ErrorMessage))
                {
                    throw new ArgumentNullException(response.ErrorMessage);
                }
                // The raw text and its parsed S-record lines are kept together in the result.
                var isRecordCollection = HttpClientUtils.GetListeSRecords(response.Content);
                srecordData = new BrarerixSRecordData(response.Content, isRecordCollection);

            }
            catch (Exception ex)
            {
                BrarerixApp.Logbook.LogEntry("GetSRecordContentDataAsync(1x)", ex);
            }

            return srecordData;
        }

        public async Task<ISRecordCollection> GetSRecordContentDataLocallyAsync(string fileNameMotAbsolut)
        {

            // The file read and parse are synchronous, so they run on a thread-pool task to keep
            // the caller's thread free.
            return await Task.Run(() =>
            {
                return SRecordDataUtils.GetSRecordDataContentAsync(fileNameMotAbsolut);
            });
        }

        public async Task<List<TransactionDto>> GetTransactionsBySnNrAsync(string serialNumber)
        {
            var httpClient = new HttpClientOloServer();
            var uriTransactionsBySnNr = string.Format(OloServerSettings.CH17Uri.URI_DEVICES_TRANSACTIONS_BY_ID, serialNumber);
            return await httpClient.GetContentAsync<List<TransactionDto>>(uriTransactionsBySnNr);
        }

        public async Task<PingResponse> PingAsync()
        {
            var httpClient = new HttpClientOloServer();
            var result = await httpClient.GetContentAsync<PingResponse>(OloServerSettings.OLO_SERVER);

            return result;
        }

        /// <summary>
        /// Deletes the serial number from the reset list and deserializes the server's JSON reply.
        /// </summary>
        public async Task<BrarerixHttpResponse> RemoveSerialNumberFromResetListAsync(string serialNumber)
        {
            var httpClient = new HttpClientOloServer();
            var uriAllDevicesResetBySnNr = string.Format(OloServerSettings.CH17Uri.URI_ALL_DEVICES_RESET_BY_ID, serialNumber);
            var result = await httpClient.DeleteActionAsync(uriAllDevicesResetBySnNr);
            return JsonConvert.DeserializeObject<BrarerixHttpResponse>(result.Content);
        }

        #region Private Methods

        /// <summary>
        /// Copies errors from the shared manager to the device's error list, skipping any the
        /// device list already contains, so repeated lookups do not add the same error twice;
        /// failures are only logged.
        /// </summary>
        private void AddRequestErrors(IBrarerixDevice ch17Device)
        {
            try
            {
                foreach (var err in RequestErrorsManager.RequestErrors)
                {
                    if (!ch17Device.OloErrorManager.RequestErrors.Contains(err))
                    {
                        ch17Device.OloErrorManager.RequestErrors.Add(err);
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixApp.Logbook.LogEntry("AddRequestErrors(400EF)", ex);
            }
        }

        /// <summary>
        /// Reads lock and reset list membership for the device; a null reply leaves both flags
        /// unchanged, and errors are logged rather than thrown so the extraction continues.
        /// </summary>
        private async Task FillDeviceInformationStates(IBrarerixDevice ch17Device)
        {
            if (ch17Device is null)
            {
                return;
            }

            try
            {
                var deviceStates = await GetDeviceSerialNumberStateAsync(ch17Device.DeviceSerialNumber);
                if (deviceStates != null)
                {
                    ch17Device.IsSerialNumberInLockList = deviceStates.IsDeviceInLockedList;
                    ch17Device.IsSerialNumberInResetList = deviceStates.IsDeviceInResetList;
                }
            }
            catch (Exception e)
            {
                BrarerixApp.Logbook.LogEntry($"ExtractCh17Device(10X)", e);
            }
        }

        /// <summary>
        /// Replaces AllInterneVersions with the union of the latest versions of every article
        /// number, adding each version object once. Errors are cleared before each lookup, so each
        /// round tags and copies only its own errors; an exception from a lookup propagates to the
        /// caller.
        /// </summary>
        private async Task FillDeviceInternalFirmwareVersions(IBrarerixDevice ch17Device, List<string> listArtikelnNummern)
        {
            AllInterneVersions.Clear();
            foreach (var artikelNr in listArtikelnNummern)
            {
                RequestErrorsManager.ClearAll();
                var firmware = await GetFirmwareByArticleNrAsync(artikelNr);
                RequestErrorsManager.RequestErrors.ForEach((error) =>
                {
                    error.SerialNumber = ch17Device.DeviceSerialNumber;
                });
                AddRequestErrors(ch17Device);

                foreach (var version in firmware.InterneVersions)
                {
                    if (!AllInterneVersions.Contains(version))
                        AllInterneVersions.Add(version);
                }
            }
        }

        /// <summary>
        /// Picks the highest version in AllInterneVersions, stores it as the device's OLO firmware
        /// version and returns all version strings in list order. With an empty list the index
        /// stays -1 and the device version is left as it was. Example: "1.0", "1.2", "1.1", where
        /// IsVersionLater ranks "1.2" above both others, ends at index 1 and sets "1.2".
        /// </summary>
        private List<string> GetInternalOloVersions(IBrarerixDevice device)
        {
            var lastVersion = device.OloFirmwareVersionNbr;
            var deviceInternalVersion = -1;
            var result = new List<string>();

            if (AllInterneVersions.Count > 0)
            {
                string currentInternalVersion = null;
                lastVersion = AllInterneVersions[0].Version;
                deviceInternalVersion = 0;

                for (int i = 0; i < AllInterneVersions.Count; i++)
                {
                    currentInternalVersion = AllInterneVersions[i].Version;
                    if (SoftwareExtensionUtilities.IsVersionLater(currentInternalVersion, lastVersion))
                    {
                        deviceInternalVersion = i;
                        lastVersion = currentInternalVersion;
                    }
                }
            }

            if (deviceInternalVersion >= 0)
            {
                lastVersion = AllInterneVersions[deviceInternalVersion].Version;
                device.OloFirmwareVersionNbr = lastVersion;
            }


            foreach (var version in AllInterneVersions)
            {
                result.Add(version.Version);
            }

            // The check date only advances when no request errors were recorded during the
            // lookups.
            if (RequestErrorsManager.RequestErrors.Count == 0)
            {
                device.DateFirmwareCheck = DateTime.Now;
            }

            return result;
        }

        /// <summary>
        /// Turns each transaction into an OlItem, with Amount as text, and gathers distinct article
        /// numbers in first-seen order; transactions for articles A, B, A give three items and the
        /// list A, B.
        /// </summary>
        private async Task HandleExtractGetListDeviceArtikelNummerAndOloItems(IBrarerixDevice ch17Device, List<string> listArtikelnNummern, List<OlItem> listOloItems)
        {
            var requestResultTransaction = await GetTransactionsBySnNrAsync(ch17Device.DeviceSerialNumber);

            foreach (var transaction in requestResultTransaction)
            {
                var olItem = new OlItem()
                {
                    Anzahl = transaction.Amount.ToString(),
                    ArtNr = transaction.ArtNr,
                    KdNr = transaction.KdNr,
                    ObjNr = transaction.ObjNr,
                    ReNr = transaction.ReNr,
                    SnNr = transaction.SnNr,
                    Status = transaction.Status,
                    BelegDatum = transaction.BelegDatum,
                    Vorgang = transaction.Vorgang,
                    Time = transaction.Time,
                    Quelle = transaction.Quelle
                };

                listOloItems.Add(olItem);
                if (!listArtikelnNummern.Contains(olItem.ArtNr))
                    listArtikelnNummern.Add(olItem.ArtNr);
            }
        }
        #endregion Private Methods
    }

    /// <summary>
    /// Immutable pair of a service fault code and its message.
    /// </summary>
    public class BrarerixServiceFault : IServiceFault
    {
        private string m_ErrorMessage;
        private EOloExceptionServiceFault m_serviceErrorCode;

        public BrarerixServiceFault(EOloExceptionServiceFault errorcode, string message)
        {
            this.m_serviceErrorCode = errorcode;
            this.m_ErrorMessage = message;
        }

        public EOloExceptionServiceFault EServiceError
        {
            get
            {
                return this.m_serviceErrorCode;
            }
        }

        public string Message
        {
            get
            {
                return this.m_ErrorMessage;
            }
        }
    }

    /// <summary>
    /// Holds a firmware file's raw text together with its list of parsed S-record lines.
    /// </summary>
    public class BrarerixSRecordData : ISRecordCollection
    {
        private string m_data;
        private List<string> m_listeSRecordData;

        public BrarerixSRecordData(string payloadData, List<string> listeData)
        {
            this.m_data = payloadData;
            this.m_listeSRecordData = listeData;
        }

        public string Data
        {
            get
            {
                return this.m_data;
            }
        }

        public List<string> ListOfSRecord
        {
            get { return this.m_listeSRecordData; }
        }

        /// <summary>
        /// Valid only when the record list is non-null and non-empty and the raw text is non-null;
        /// a list of zero records counts as invalid.
        /// </summary>
        public bool AreRetrievedSRecordValid()
        {
            var result = true;
            try
            {
                if (this.ListOfSRecord is null ||
                    this.ListOfSRecord.Count == 0 ||
                    this.m_data is null)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("sRecord(2020-01-009(CAC40)", ex);
            }

            return result;
        }
    }
}
