/*
 * Adapts a remote firmware and transaction service for devices: each method calls the client,
 * copies the returned records into interface DTOs, drops duplicates, and mostly logs failures
 * instead of throwing. The main path is ExtractCh17DeviceUpdateStatusFromOLOCloudAsync. It fetches
 * the transactions for a device's serial number, keeps only each article's latest entries and
 * drops those that are cancellations. It then queries each article's firmware versions into
 * AllInterneVersions and stores the highest version on the device. Call errors collect in the
 * shared RequestErrors list, which several methods clear first and then copy onto the device.
 * GetSRecordContentDataAsync later downloads a chosen firmware file and parses it into S-record
 * data.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.OLO;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Extension.ServiceAccess.BrarerixOLOServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Extension.ServiceAccess
{
    public class BrarerixOLOCh17FirmwareService : IOfficeLineBrarerixService
    {
        #region member

        /// <summary>
        /// Client for every remote call in this class; it is created in the constructor and is the
        /// same object the Service property returns.
        /// </summary>
        private PelnonoOtaServiceClient m_service = null;
        /// <summary>
        /// Merged firmware versions for all articles of the last device checked. The extract helper
        /// clears and refills this list, so it holds results for one device at a time.
        /// </summary>
        private List<InterneVersionDto> m_allInterneVersions = new List<InterneVersionDto>();
        /// <summary>
        /// Per-call error buffer shared by all methods of this instance.
        /// GetFirmwareByArticleNrAsync and GetTransactionsBySnNrAsync clear it on entry, so errors
        /// survive only until the next such call unless AddRequestErrors has copied them onto a
        /// device first.
        /// </summary>
        private List<RequestError> m_errors = new List<RequestError>();

        #endregion member

        #region constructors

        /// <summary>
        /// Protected, so outside code obtains instances through CreateNewFirmwareService. The
        /// user-name credentials are set here, before any call is made through the client.
        /// </summary>
        protected BrarerixOLOCh17FirmwareService()
        {
            m_service = new PelnonoOtaServiceClient();
            m_service.ClientCredentials.UserName.UserName = "BrarerixServiceUser";
            m_service.ClientCredentials.UserName.Password = "<SERVICE_PASSWORD>";
        }

        #endregion consturctors

        #region properties

        public PelnonoOtaServiceClient Service
        {
            get
            {
                return m_service;
            }
        }

        public List<InterneVersionDto> AllInterneVersions => m_allInterneVersions;

        /// <summary>
        /// Recreates the list on demand if the field has been set to null, so callers can clear or
        /// iterate it without a null check.
        /// </summary>
        public List<RequestError> RequestErrors
        {
            get 
            { 
                if (m_errors == null)
                {
                    m_errors = new List<RequestError>();
                }
                return m_errors;
            }
        }

        #endregion properties

        #region methods
        /// <summary>
        /// Synchronous article query. Each remote article becomes an ArtikelDto whose version list
        /// has duplicates removed by Contains, which uses the DTO's own equality. A null
        /// InterneVersions gives an empty list. If the call or the mapping throws, the error is
        /// logged and the articles collected so far are returned, possibly an empty list.
        /// </summary>
        public List<ArtikelDto> GetArtikels()
        {
            List<ArtikelDto> artikelNummern = new List<ArtikelDto>();
            try
            {
                var taskResults = Service.GetArtikels();
                foreach (var item in taskResults)
                {
                    List<InterneVersionDto> interneVersionsDto = new List<InterneVersionDto>();
                    if (item.InterneVersions != null)
                    {
                        foreach (var itemInner in item.InterneVersions)
                        {
                            InterneVersionDto innerVersion = new InterneVersionDto()
                            {
                                FileName = itemInner.FileName,
                                FileNameURL = itemInner.FileNameURL,
                                Update = itemInner.Update,
                                Version = itemInner.Version
                            };
                            if (!interneVersionsDto.Contains(innerVersion))
                            {
                                interneVersionsDto.Add(innerVersion);
                            }
                        }
                    }
                    ArtikelDto artikelNummer = new ArtikelDto()
                    {
                        Nummer = item.Nummer,
                        InterneVersions = interneVersionsDto
                    };
                    AddArtikelNummer(artikelNummern, artikelNummer);
                }
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("BrarerixOLOCh17FirmwareService.GetArtikels(101)", exp);
            }
            return artikelNummern;
        }
        /// <summary>
        /// Appends the article only if an equal one is not already present, so repeated articles
        /// from the service appear once.
        /// </summary>
        private void AddArtikelNummer(List<ArtikelDto> listArtikelNummern, ArtikelDto artikelNummer)
        {
            if (!listArtikelNummern.Contains(artikelNummer)) listArtikelNummern.Add(artikelNummer);
        }
        /// <summary>
        /// Async twin of GetArtikels with the same mapping and deduplication; failures are logged
        /// and the partial or empty list is returned.
        /// </summary>
        public async Task<List<ArtikelDto>> GetArtikelsAsync()
        {
            List<ArtikelDto> transactionDtos = new List<ArtikelDto>();
            try
            {
                var taskResults = await Service.GetArtikelsAsync();
                foreach (var item in taskResults)
                {
                    List<InterneVersionDto> interneVersionsDto = new List<InterneVersionDto>();
                    if (item.InterneVersions != null)
                    {
                        foreach (var itemInner in item.InterneVersions)
                        {
                            InterneVersionDto innerVersion = new InterneVersionDto()
                            {
                                FileName = itemInner.FileName,
                                FileNameURL = itemInner.FileNameURL,
                                Update = itemInner.Update,
                                Version = itemInner.Version
                            };
                            if (!interneVersionsDto.Contains(innerVersion))
                            {
                                interneVersionsDto.Add(innerVersion);
                            }
                        }
                    }
                    ArtikelDto artikelNummer = new ArtikelDto()
                    {
                        Nummer = item.Nummer,
                        InterneVersions = interneVersionsDto
                    };
                    AddArtikelNummer(transactionDtos, artikelNummer);
                }
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("BrarerixOLOCh17FirmwareService.GetArtikelsAsync(100401)", exp);
            }
            return transactionDtos;
        }
        #endregion methods

        #region static methods
        /// <summary>
        /// Returns null instead of throwing when building the client fails, so callers must check
        /// the result before use.
        /// </summary>
        public static IOfficeLineBrarerixService CreateNewFirmwareService()
        {
            IOfficeLineBrarerixService service = null;
            try
            {
                service = new BrarerixOLOCh17FirmwareService();
            }
            catch(Exception exp)
            {
                AppDataContext.LogBook.LogEntry("Ch17DeviceFirmWareUpdateUIViewModel()", exp);
                service = null;
            }
            return service;
        }

        /// <summary>
        /// Returns the deduplicated firmware versions for one article number. Unlike the async
        /// variant it does not set ArtikelNumber on the DTOs and does not touch RequestErrors;
        /// failures are only logged.
        /// </summary>
        public List<InterneVersionDto> GetFirmwareByArticleNr(string artikelNumber)
        {
            List<InterneVersionDto> interneVersionDtos = new List<InterneVersionDto>();
            try
            {
                var taskResults = Service.GetFirmwareByArticleNr(artikelNumber);
                foreach (var item in taskResults)
                {
                    InterneVersionDto internalVersion = new InterneVersionDto()
                    {
                        FileName = item.FileName,
                        FileNameURL = item.FileNameURL,
                        Update = item.Update,
                        Version = item.Version
                    };
                    if (!interneVersionDtos.Contains(internalVersion))
                    {
                        interneVersionDtos.Add(internalVersion);
                    }
                }
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("GetFirmwareByArticleNr(101)", exp);
            }
            
            return interneVersionDtos;
        }
        /// <summary>
        /// Clears RequestErrors before querying, so after the call the list holds at most this
        /// query's error. Each DTO gets the requested article number, which
        /// GetSRecordContentDataAsync later uses to query the same article again.
        /// </summary>
        public async Task<List<InterneVersionDto>> GetFirmwareByArticleNrAsync(string artikelNumber)
        {
            RequestErrors.Clear();
            List<InterneVersionDto> listInternalVersions = new List<InterneVersionDto>() ;
            try
            {
                var artikelNummerTask = await Service.GetFirmwareByArticleNrAsync(artikelNumber);
                foreach (var item in artikelNummerTask)
                {
                    InterneVersionDto internalVersion = new InterneVersionDto()
                    {
                        FileName = item.FileName,
                        FileNameURL = item.FileNameURL,
                        Update = item.Update,
                        ArtikelNumber= artikelNumber,
                        Version = item.Version
                    };
                    if (!listInternalVersions.Contains(internalVersion))
                    {
                        listInternalVersions.Add(internalVersion);
                    }
                }
            }
            catch(Exception exp)
            {
                // The article number is also put into SerialNumber because no device is known
                // here; the extract helper and GetSRecordContentDataAsync overwrite it with the
                // device serial afterwards.
                RequestError error = new RequestError()
                {
                    SerialNumber = artikelNumber,
                    ArtikelNummer = artikelNumber,
                    Message = exp.Message,
                    StackTrace = exp.StackTrace
                };
                AddErrorItem(error);
                AppDataContext.LogBook.LogEntry("GetFirmwareByArticleNrAsync(TER1000551)", exp);
            }
            return listInternalVersions;
        }

        /// <summary>
        /// Deduplicates by the equality of RequestError, going through the lazily created property.
        /// </summary>
        private void AddErrorItem(RequestError error)
        {
            if (!RequestErrors.Contains(error)) RequestErrors.Add(error);
        }

        private void AddTransaction(List<TransactionDto> transactionDtos, TransactionDto transaction)
        {
            if (!transactionDtos.Contains(transaction)) transactionDtos.Add(transaction);
        }

        /// <summary>
        /// Fetches the device's transaction history and returns it pruned. First the remote list is
        /// sorted by Time and mapped with Quelle set to "OfficeLine". It is then re-sorted by
        /// TimeValue, reduced to the latest entries per article, and finally entries that are
        /// cancellations at that latest time are removed. The device's fault flag is reset first,
        /// so a fault left from an earlier run does not persist.
        /// </summary>
        public async Task<List<TransactionDto>> GetTransactionsBySnNrAsync(IBrarerixDevice ch17Device)
        {
            List<TransactionDto> transactionDtos = new List<TransactionDto>();
            List<TransactionDto> transactionDtosNew = new List<TransactionDto>();
            try
            {
                RequestErrors.Clear();
                ch17Device.ServiceUpdateFault = EOloExceptionServiceFault.NONE;

                //erstmal die Liste der Transaction-History holen
                var TaskResults = await Service.GetTransactionsBySnNrAsync(ch17Device?.DeviceSerialNumber);
                Transaction[] resultsOrderByDateTime = TaskResults;
                var orderedTransactions = TaskResults.ToList().OrderBy(elem => elem.Time).ToList();
                if (orderedTransactions != null)
                {
                    foreach (var item in orderedTransactions)
                    {
                        TransactionDto transaction = new TransactionDto()
                        {
                            Amount = item.Amount,
                            ArtNr = item.ArtNr,
                            KdNr = item.KdNr,
                            ObjNr = item.ObjNr,
                            ReNr = item.ReNr,
                            SnNr = item.SnNr,
                            Status = item.Status,
                            Vorgang = item.Vorgang,
                            Quelle = "OfficeLine",
                            BelegDatum = item.BelegDatum,
                            Time = item.Time
                        };
                        AddTransaction(transactionDtos, transaction);
                    }
                }
            }
            catch(Exception exp)
            {
                // Messages containing the checked text, and empty messages, skip the log book. The
                // exception is still classified and recorded as a request error.
                if (!string.IsNullOrEmpty(exp.Message) && !exp.Message.Contains("key not fount"))
                {
                    AppDataContext.LogBook.LogEntry("DeviceSerienNumberAsync(101)", exp);
                }
                IdentifyException(exp, ch17Device);
                RequestError error = new RequestError()
                {
                    SerialNumber = ch17Device?.DeviceSerialNumber,
                    Message = exp.Message,
                    StackTrace = exp.StackTrace
                };
                AddErrorItem(error);
            }
            // Runs on success and failure alike, so the device receives whatever errors this call
            // collected.
            AddRequestErrors(ch17Device);
           
            // The check date is updated only when this call produced no error.
            if (RequestErrors.Count() == 0)
            {
                ch17Device.DateFirmwareCheck = DateTime.Now;
            }
            // Sorting here means the two pruning steps below work on a time-ordered list, and the
            // returned list stays in that order.
            transactionDtosNew = transactionDtos.OrderBy(item => item.TimeValue).ToList();
            RemoveBeforeLastTransaction(transactionDtosNew);
            StornierteArtikelnHierEntfernen(transactionDtosNew);

            return transactionDtosNew;
        }

        /// <summary>
        /// Keeps, for each article number, only the entries whose TimeValue equals that article's
        /// maximum. Example: article X at 10:00, 11:00 and 12:00 keeps only the 12:00 entry, and
        /// entries tied at 12:00 all stay. Max ignores null TimeValues, and a comparison with null
        /// is false, so entries without a time are kept. A null ArtNr makes Equals throw; the
        /// exception is logged and the list stays pruned as far as it got.
        /// </summary>
        private static void RemoveBeforeLastTransaction(List<TransactionDto> transactionDtos)
        {
            try
            {
                List<string> listArtikelNummern = transactionDtos.Select(x => x.ArtNr).ToList().Distinct().ToList();
                if (listArtikelNummern == null)
                {
                    return;
                }
                foreach(var artikeNummer in listArtikelNummern)
                {
                    DateTime? newLetztesDatum = transactionDtos.Where(elem => elem.ArtNr.Equals(artikeNummer)).Select(x => x.TimeValue).Max();
                    // Iterates a copy because entries are removed from the list being pruned.
                    foreach (var elem in transactionDtos.ToList())
                    {
                        if (elem.ArtNr == artikeNummer && (elem.TimeValue < newLetztesDatum))
                        {
                            transactionDtos.Remove(elem);
                        }
                    }
                }
                
            }
            catch(Exception exp)
            {
                AppDataContext.LogBook.LogEntry("RemoveBeforeLastTransaction(000WADAERF)", exp);
            }
        }

        /// <summary>
        /// After pruning, removes entries of an article whose Status is "storno" (case-insensitive)
        /// and whose time equals that article's latest time. Example: X has "storno" at 12:00 and
        /// another status at 12:00, so only the storno entry goes. If X had only the storno entry,
        /// X vanishes from the result.
        /// </summary>
        private static void StornierteArtikelnHierEntfernen(List<TransactionDto> transactionDtos)
        {
            try
            {
                List<string> listArtikelNummern = transactionDtos.Select(x => x.ArtNr).ToList().Distinct().ToList();
                foreach (var artikeNummer in listArtikelNummern)
                {
                    DateTime? newLetztesDatum = transactionDtos.Where(elem => elem.ArtNr.Equals(artikeNummer)).Select(x => x.TimeValue).Max();
                    List<TransactionDto> listStornoTrans = transactionDtos.Where(elem => elem.ArtNr.Equals(artikeNummer) 
                        && string.Equals("storno", elem.Status, StringComparison.OrdinalIgnoreCase)
                        && (elem.TimeValue == newLetztesDatum)).Select(x => x).ToList();
                    foreach (var elem in transactionDtos.ToList()) 
                    { 
                        if (listStornoTrans.Contains(elem)) transactionDtos.Remove(elem);
                    }
                }
            }
            catch(Exception exp)
            {
                AppDataContext.LogBook.LogEntry("StornierteArtikelnHier(DAS0009ER)", exp);
            }
        }

        /// <summary>
        /// Collects "storno" transactions that have no later "rechnung erstellt" entry by
        /// BelegDatumValue. The first Where tests the outer transaction's date, so a storno without
        /// a date yields no match and is always added. Status is lower-cased without a null check.
        /// </summary>
        private List<TransactionDto> GetStornierteArtikelNummer(List<TransactionDto> listTransactions)
        {
            List<TransactionDto> listStornierteTransactions = new List<TransactionDto>();
            for (int i = 0; i < listTransactions.Count; i++)
            {
                TransactionDto transaction = listTransactions[i];
                if (transaction.Status.ToLower().Equals("storno"))
                {
                    List<TransactionDto> elements = listTransactions.Where(elem => transaction.BelegDatumValue.HasValue)
                                                                     .Where(elem => elem.BelegDatumValue.HasValue)
                                                                     .Where(elem => elem.BelegDatumValue > transaction.BelegDatumValue)
                                                                     .Where(elem => string.Equals("rechnung erstellt", elem.Status, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (elements.Count == 0)
                    {
                        listStornierteTransactions.Add(listTransactions[i]);
                    }
                }
            }
            return listStornierteTransactions;
        }
        /// <summary>
        /// Classifies a failure by searching the exception's full text, including inner exceptions
        /// and stack, for known service exception names. A match sets the device fault and firmware
        /// status and skips logging. Any other exception is logged here.
        /// </summary>
        private void IdentifyException(Exception exp, IBrarerixDevice ch17Device)
        {
            if (exp == null)
            {
                return;
            }
            string str = exp.ToString();
            if (string.IsNullOrEmpty(str))
            {
                AppDataContext.LogBook.LogEntry("IdentifyException(203DF)", exp);
                return;
            }
            if (exp.ToString().Contains("BrarerixKeyNotExistException"))
            {
                ch17Device.ServiceUpdateFault = EOloExceptionServiceFault.BrarerixKeyNotExistException;
                ch17Device?.SetDeviceCurrentFirmwareStatus(EFirmwareDeviceStatus.theTimerHasExpired);
                return;
            }
            if (exp.ToString().Contains("BrarerixXmlParserErrorException"))
            {
                ch17Device.ServiceUpdateFault = EOloExceptionServiceFault.BrarerixXmlParserErrorException;
                ch17Device?.SetDeviceCurrentFirmwareStatus(EFirmwareDeviceStatus.theTimerHasExpired);
                return;
            }
            AppDataContext.LogBook.LogEntry("IdentifyException(203DF)", exp);
        }

        /// <summary>
        /// The service reachability test counts as OK only when the reply, trimmed and lower-cased,
        /// equals "ping". Any other reply, a null reply that throws on Trim, or a failed call gives
        /// NOK.
        /// </summary>
        public EPingResult Ping()
        {
            //-- this can be used, if a terminal has a network connection
            //-- to get a information about the network is ok
            try
            {
                var taskResults = Service.Ping();                
                if (taskResults.Trim().ToLower().Equals("ping")) return EPingResult.OK;
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("BrarerixOLOCh17FirmwareService.Ping(303)", exp);
            }
            return EPingResult.NOK;
        }
        /// <summary>
        /// Async twin of Ping with the same reply rule.
        /// </summary>
        public async Task<EPingResult> PingAsync()
        {
            //-- this can be used, if a terminal has a network connection
            //-- to get a information about the network is ok
            try
            {
                var taskResults = await Service.PingAsync();
                if (taskResults.Trim().ToLower().Equals("ping")) return EPingResult.OK;
            }catch(Exception exp)
            {
                AppDataContext.LogBook.LogEntry("BrarerixOLOCh17FirmwareService.PingAsync(20)", exp);
            }
            return EPingResult.NOK;
        }
        /// <summary>
        /// Public entry point that wraps the helper so no exception reaches the caller; partial
        /// results already written to the device remain.
        /// </summary>
        public async Task ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(IBrarerixDevice ch17Device)
        {
            try
            {
                await ExtractCh17DeviceUpdateStatusFromOLOCloudAsyncHelperFcn(ch17Device);
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("ExtractCh17DeviceUpdateStatusFromOLOCloudAsyncHelperFcn(ERART20)", exp);
            }          
        }

        /// <summary>
        /// Order matters: transactions first, because their article numbers drive the firmware
        /// queries. Then the highest version is found, the check date is set, the device features
        /// are updated, and finally the lock and reset flags are read.
        /// </summary>
        private async Task ExtractCh17DeviceUpdateStatusFromOLOCloudAsyncHelperFcn(IBrarerixDevice ch17Device)
        {
            //-- first of all we read the transaction list
            List<TransactionDto> listTransactions = await GetTransactionsBySnNrAsync(ch17Device);
            // Despite the name, this collects distinct article numbers from the pruned
            // transactions.
            List<string> listAllVersions = new List<string>();

            List<OlItem> listOloItems = new List<OlItem>();
            foreach (TransactionDto transaction in listTransactions)
            {
                OlItem oloItem = new OlItem()
                {
                    Anzahl = $"{transaction.Amount}",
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
                listOloItems.Add(oloItem);
                if (!listAllVersions.Contains(oloItem.ArtNr))
                {
                    listAllVersions.Add(oloItem.ArtNr);
                }
            }
            // Cleared per device so versions from a previous device do not leak into this result.
            AllInterneVersions.Clear();
            foreach (string version in listAllVersions)
            {
                // Cleared before each article so that only this article's errors are relabelled
                // and copied to the device in the next two steps.
                RequestErrors.Clear();

                List<InterneVersionDto> resultFirmwares = await GetFirmwareByArticleNrAsync(version);

                // Replaces the article number stored in SerialNumber with the device serial before
                // the errors are copied onto the device.
                RequestErrors.ForEach(error => error.SerialNumber = ch17Device.DeviceSerialNumber);
                AddRequestErrors(ch17Device);

                foreach (InterneVersionDto elem in resultFirmwares)
                {
                    if (!AllInterneVersions.Contains(elem)) AllInterneVersions.Add(elem);
                }
            }
            //Hier weden alle interne Version extrahiert -- 
            var internalOloVersions = new List<string>();

            //-- the olo device may have returned a lot of firmware instances and from this instances,
            //-- only one instance should be the instance that should be used
            //-- This code snippet determines the version that is provided by OLO as the maximum number         
            string maximumOloVersionNo = "";
            int maxVersionIndex = -1;
            // Linear scan for the latest version using IsVersionLater, starting from the first
            // entry. Example: versions 1.2, 1.10 and 1.3 end at whichever entry IsVersionLater
            // ranks highest. When there are no versions, the index stays -1 and the device's
            // OloFirmwareVersionNbr is left unchanged.
            if (AllInterneVersions.Count > 0)
            {
                maxVersionIndex = 0;
                string startVersion = AllInterneVersions[0].Version;
                for (int ii = 0; ii < AllInterneVersions.Count; ii++)
                {
                    if (SoftwareExtensionUtilities.IsVersionLater(AllInterneVersions[ii].Version, startVersion))
                    {
                        maxVersionIndex = ii;
                        startVersion = AllInterneVersions[ii].Version;
                    }
                }
            }
            if (maxVersionIndex >= 0)
            {
                maximumOloVersionNo = AllInterneVersions[maxVersionIndex].Version;
                ch17Device.OloFirmwareVersionNbr = maximumOloVersionNo;
            }

            foreach (var value in AllInterneVersions)
            {
                internalOloVersions.Add(value.Version);
            }
            // RequestErrors was cleared before each article query, so this reflects only the last
            // query's errors. With no articles, it reflects the errors of the transaction query.
            if (RequestErrors.Count == 0)
            {
                ch17Device.DateFirmwareCheck = DateTime.Now;
            }

            await ch17Device.SetOloDeviceFeaturesAsync(listOloItems, internalOloVersions);

            try
            {
                // Each list lookup has its own try, so a failed lock query still lets the reset
                // query run.
                var isDeviceLocked = await m_service.IsSerialNumberInLockListAsync(ch17Device.DeviceSerialNumber);
                ch17Device.IsSerialNumberInLockList = isDeviceLocked;
            }
            catch(Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("ExtractCh17Device(10X)", exp);
            }
            try
            {
                var isDeviceInResetList = await m_service.IsSerialNumberInResetListAsync(ch17Device.DeviceSerialNumber);
                ch17Device.IsSerialNumberInResetList = isDeviceInResetList;
            }
            catch(Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("ExtractCh17Device(20X)", exp);
            }
        }

        /// <summary>
        /// Re-queries the firmware list for the version's article and picks the entry matching the
        /// requested version. It downloads that file, splits it into S-records and returns the
        /// parsed data. On any failure, including an empty version list, the error is logged and
        /// null is returned.
        /// </summary>
        public async Task<ISRecordCollection> GetSRecordContentDataAsync(IBrarerixDevice ch17Device, InterneVersionDto internalVersion)
        {
            if (AllInterneVersions == null)
            {
                await ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(ch17Device);
            }
            
            BrarerixSRecordData srecordData = null;
            try
            { 
                //-- empty the list, because every call should give a new list for the maximum version number
                RequestErrors.Clear();

                InterneVersionDto currentVersion = null;
                var artikelNummerTask = await GetFirmwareByArticleNrAsync(internalVersion.ArtikelNumber);
                RequestErrors.ForEach(error => error.SerialNumber = ch17Device.DeviceSerialNumber);
                AddRequestErrors(ch17Device);

                // Replaces the candidate with each item until one matches the requested version,
                // and keeps the match from then on. Example: wanted 2.0 among 1.0, 2.0, 3.0 picks
                // 2.0. With no match the last item is used.
                foreach (var item in artikelNummerTask)
                {
                    if (currentVersion == null || !currentVersion.Version.Equals(internalVersion.Version)) currentVersion = item;
                    if (item.Version.Equals(internalVersion.Version))
                    {
                        currentVersion = item;
                    }
                }
                string payloadData = (await HttpClientUtils.QueryContentAsync(currentVersion.FileNameURL)).Content;
                List<string> listeloadContent = HttpClientUtils.GetListeSRecords(payloadData);
                srecordData = new BrarerixSRecordData(payloadData, listeloadContent);
            }
            catch(Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("GetSRecordContentDataAsync(1x)", exp);
            }
            return srecordData;
        }

        /// <summary>
        /// Copies this instance's errors onto the device's list, skipping ones it already contains.
        /// Failures are logged so error reporting cannot abort the caller.
        /// </summary>
        private void AddRequestErrors(IBrarerixDevice ch17Device)
        {
            try
            {
                foreach(var elem in RequestErrors)
                {
                    if(!ch17Device.RequestErrors.Contains(elem)) ch17Device.RequestErrors.Add(elem);
                }
            }
            catch(Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("AddRequestErrors(400EF)", exp);
            }
        }

        /// <summary>
        /// The file is read outside the try, so I/O exceptions reach the caller, while parse
        /// failures are logged and return null.
        /// </summary>
        public ISRecordCollection GetSRecordContentDataLocally(string motFileNameAbsolut)
        {
            string payloadData = File.ReadAllText(motFileNameAbsolut);
            BrarerixSRecordData srecordData = null;
            try
            {
                List<string> listeloadContent = HttpClientUtils.GetListeSRecords(payloadData);
                srecordData = new BrarerixSRecordData(payloadData, listeloadContent);
            }
            catch (Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("GetSRecordContentDataAsync(1x)", exp);
            }
            return srecordData;
        }

        /// <summary>
        /// Runs entirely synchronously; the await only makes the method fit the async interface.
        /// </summary>
        public async Task<ISRecordCollection> GetSRecordContentDataLocallyAsync(string motFileNameAbsolut)
        {
            var taskResult = GetSRecordContentDataLocally(motFileNameAbsolut);
            await Task.CompletedTask;
            return taskResult;
        }

        /// <summary>
        /// No exception handling: client failures reach the caller.
        /// </summary>
        public long AddLogEntry(string LogType, string LogText, string Source)
        {
            var taskResult = m_service.AddLogEntry(LogType, LogText, Source);
            return taskResult;
        }

        public Task<long> AddLogEntryAsync(string LogType, string LogText, string Source)
        {
            return m_service.AddLogEntryAsync(LogType, LogText, Source);
        }

        /// <summary>
        /// Returns converted entries or, on any failure, an empty list rather than null.
        /// </summary>
        public List<OloLogEntryDto> GetLogEntries()
        {
            try
            {
                var taskResult = m_service.GetLogEntries();
                return GetAllLogEntryDto(taskResult);
            }
            catch (Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("GetLogEntriesAsync(23X)", exp);
            }
            return new List<OloLogEntryDto>();
        }

        public async Task<List<OloLogEntryDto>> GetLogEntriesAsync()
        {
            try
            {
                var listLogs = await m_service.GetLogEntriesAsync();
                return GetAllLogEntryDto(listLogs);
            }
            catch (Exception exp)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("GetLogEntriesAsync(23X)", exp);
            }
            return new List<OloLogEntryDto>();
        }

        /// <summary>
        /// Keeps only entries whose LogType is exactly "Update_ListItems" (case-sensitive). Each
        /// kept entry's LogText is deserialized into several items, stamped with the entry's
        /// TimeStamp, and flattened into one list.
        /// </summary>
        private static List<OloLogEntryDto> GetAllLogEntryDto(BrarerixOLOServiceReference.LogEntry[] listLogs)
        {
            List<OloLogEntryDto> listResults = new List<OloLogEntryDto>();
            foreach (var item in listLogs)
            {
                DraveLio.Interfaces.V1.BrarerixServices.LogEntry entry = new DraveLio.Interfaces.V1.BrarerixServices.LogEntry()
                {
                    LogId = item.LogId,
                    LogText = item.LogText,
                    LogType = item.LogType,
                    Source = item.Source,
                    TimeStamp = item.TimeStamp
                };
                if (string.IsNullOrEmpty(entry.LogType) || !entry.LogType.Equals("Update_ListItems"))
                {
                    continue;
                }
                List<OloLogEntry> listOloLogEntry = OloLogEntry.DeSerializeLogEntries(entry.LogText);
                List<OloLogEntryDto> results = OloLogEntry.MapObjectToDto(listOloLogEntry, entry.TimeStamp);
                results.ForEach(logItem => listResults.Add(logItem));
            }
            return listResults;
        }

        public bool IsSerialNumberInLockList(string SerialNumber)
        {
            try
            {
                return m_service.IsSerialNumberInLockList(SerialNumber);
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("isserialnumber(2020-01-009(CAC40)", exp);
            }
            return false;
        }

        /// <summary>
        /// The catch covers only exceptions thrown while starting the call; a task that faults
        /// later is returned to the caller unchanged.
        /// </summary>
        public Task<bool> IsSerialNumberInLockListAsync(string SerialNumber)
        {
            try
            {
                return m_service.IsSerialNumberInLockListAsync(SerialNumber);
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("serial_lock(2020-01-009(CAC40)", exp);
            }
            return Task.FromResult<bool>(false);
        }

        /// <summary>
        /// Unlike the lock-list variant, failures are not caught here.
        /// </summary>
        public bool IsSerialNumberInResetList(string SerialNumber)
        {
            return m_service.IsSerialNumberInResetList(SerialNumber);
        }

        public Task<bool> IsSerialNumberInResetListAsync(string SerialNumber)
        {
            try
            {
                return m_service.IsSerialNumberInResetListAsync(SerialNumber);
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("iserial_reset(2020-01-009(CAC40)", exp);
            }
            return Task.FromResult<bool>(false);
        }

        public void RemoveSerialNumberFromResetList(string SerialNumber)
        {
            m_service.RemoveSerialNumberFromResetList(SerialNumber);
        }

        /// <summary>
        /// On a synchronous failure this returns a completed Task&lt;bool&gt; holding false, which
        /// callers see only as a completed Task.
        /// </summary>
        public Task RemoveSerialNumberFromResetListAsync(string SerialNumber)
        {
            try
            {
                return m_service.RemoveSerialNumberFromResetListAsync(SerialNumber);
            }
            catch (Exception exp)
            {
                AppDataContext.LogBook.LogEntry("remove_serial(2020-01-009(CAC40)", exp);
            }
            return Task.FromResult<bool>(false);
        }

        #endregion static methods
    }
}
