using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Reads, downloads and caches the change log entries of the applications
    /// </summary> 
    public class ReadChangeLogEntriesUtils
    {
        /// <summary>
        /// the lock object for the singleton implementation
        /// </summary>
        static object lockObject = new object();

        // The program's config file (appSettings "DownloadLogsBaseUri") can point the change-log
        // downloads at another server.
        private static readonly string DownloadLogsBaseUri = System.Configuration.ConfigurationManager.AppSettings["DownloadLogsBaseUri"] ?? "https://download-ota.example/logs";
        /// <summary>
        /// the data as change log entries for the deutsch language
        /// </summary>
        private static ChangeLogEntries m_ChangeLogEntriesDE = null;

        /// <summary>
        /// the data as change log entries for the english language
        /// </summary>
        private static ChangeLogEntries m_ChangeLogEntriesEN = null;

        /// <summary>
        /// the data as change log entries for the French language
        /// </summary>
        private static ChangeLogEntries m_ChangeLogEntriesFR = null;

        /// <summary>
        /// the data as change log entries for the italian language
        /// </summary>
        private static ChangeLogEntries m_ChangeLogEntriesIT = null;

        /// <summary>
        /// the data as change log entries for the deutsch language
        /// </summary>
        private static ChangeLogEntries m_DraveLioChangeLogEntriesDE = null;

        /// <summary>
        /// the data as change log entries for the english language
        /// </summary>
        private static ChangeLogEntries m_DraveLioChangeLogEntriesEN = null;

        /// <summary>
        /// the data as change log entries for the French language
        /// </summary>
        private static ChangeLogEntries m_DraveLioChangeLogEntriesFR = null;

        /// <summary>
        /// the data as change log entries for the italian language
        /// </summary>
        private static ChangeLogEntries m_DraveLioChangeLogEntriesIT = null;
        /// <summary>
        /// Initializes the files from the server if the files are not accessable on the device
        /// </summary>
        /// <returns>the running task</returns>
        public static async Task OnInitializeFilesFromServer()
        {
            string currentTargetDir = AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory;
            // Both arrays are filled here, before any download. So the emptiness check below
            // reflects the state before this call, even though Concat is lazy.
            string[] arrAllFilesCH17 = Directory.GetFiles(currentTargetDir, "CH17ChangeLog.txt");
            string[] arrAllFilesDraveLio = Directory.GetFiles(currentTargetDir, "DraveLioChangeLog.txt");
            IEnumerable<string> enumAllFiles = arrAllFilesCH17.Concat(arrAllFilesDraveLio);

            // Fills gaps first, so the language files exist even when the version check below
            // reports no change.
            await DownloadAllLogEntriesFilesFromCloudIfNotLocallyExists();

            // if no version file was present locally before the download, we will sync all logentries from the cloud
            if (enumAllFiles.Count() == 0)
            {
                await DownloadAllLogEntriesFilesFromCloud();
            }
            else
            {
                // True only when a server version number is higher and the local version file has
                // been replaced by the server copy.
                if (await IsNewChangeInLogFiles())
                {
                    await DownloadAllLogEntriesFilesFromCloud();
                }
            }
        }

        /// <summary>
        /// the chage log entries of the ch17 application
        /// </summary>
        /// <returns>the task which returns the list of change log entries of the application</returns>
        internal static Task<ChangeLogEntries> GetAllCH17ChangeLogEntries()
        {
            return GetAllChangedLogEntries();
        }

        /// <summary>
        /// the chage log entries of the brarerix dialog pro application
        /// </summary>
        /// <returns>the task which returns the list of change log entries of the application</returns>
        internal static Task<ChangeLogEntries> GetAllDraveLioProChangeLogEntries()
        {
            return GetAllDraveLioProChangedLogEntries();
        }

        /// <summary>
        /// Deletes the standard change log files if they exists
        /// </summary>
        private static void DeleteStandardFiles()
        {
            // Only the four CH17 language files are removed. The next OnInitializeFilesFromServer
            // fetches them again because they are then missing locally.
            string directoy = AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory;
            string file = Path.Combine(directoy, "CH17ChangeLogEntries_EN.xml");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            file = Path.Combine(directoy, "CH17ChangeLogEntries_DE.xml");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            file = Path.Combine(directoy, "CH17ChangeLogEntries_FR.xml");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            file = Path.Combine(directoy, "CH17ChangeLogEntries_IT.xml");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Downloads all log entries files from the cloud
        /// </summary>
        /// <returns>the running task</returns>
        private static async Task DownloadAllLogEntriesFilesFromCloud()
        {
            // Eight language files and two version files. The names must match those on the server
            // and those read later in this class.
            List<string> allCurrentFilesInCloud = new List<string>();

            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_DE.xml");
            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_FR.xml");
            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_EN.xml");
            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_IT.xml");

            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_DE.xml");
            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_FR.xml");
            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_EN.xml");
            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_IT.xml");

            allCurrentFilesInCloud.Add("CH17ChangeLog.txt");
            allCurrentFilesInCloud.Add("DraveLioChangeLog.txt");

            string currentTargetDir = AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory;

            string cloudUrl = DownloadLogsBaseUri;

                int maxRetries = 3;

                foreach (string currentFile in allCurrentFilesInCloud)
                {
                    // Up to three attempts per file, with 2 s after every failure, including the
                    // last. A file failing all three is logged and skipped, which costs at most 3
                    // × 2 s = 6 s per file.
                    for (int attempt = 0; attempt < maxRetries; attempt++)
                    {
                        try
                        {
                            using (BrarerixWebClient client = new BrarerixWebClient())
                            {
                                string newFileName = Path.Combine(cloudUrl, currentFile);
                                string fileName = Path.Combine(currentTargetDir, currentFile);
                                // The old copy is removed before the download. If all attempts
                                // fail, no local file is left, and the next gap-filling pass
                                // fetches it.
                                if (File.Exists(fileName))
                                {
                                    File.Delete(fileName);
                                }
                                client.DownloadFile(newFileName, fileName);
                                // Leaves only the retry loop; the outer loop continues with the
                                // next file.
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the final failed attempt is logged; earlier ones just wait and
                            // retry.
                            if (attempt == maxRetries - 1)
                            {
                                BrarerixLogger.LogBook.LogEntry("ChangeLogEntry.Download.Files", ex, "");
                            }
                            await Task.Delay(2000); // Warte 2 Sekunden, bevor der Download erneut versucht wird
                        }
                    }
                }
            
        }

        /// <summary>
        /// Downloads all log entries files from the cloud if they are not present yet on the device
        /// </summary>
        /// <returns>the running task</returns>
        private static async Task DownloadAllLogEntriesFilesFromCloudIfNotLocallyExists()
        {
            List<string> allCurrentFilesInCloud = new List<string>();

            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_DE.xml");
            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_FR.xml");
            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_EN.xml");
            allCurrentFilesInCloud.Add("CH17ChangeLogEntries_IT.xml");

            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_DE.xml");
            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_FR.xml");
            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_EN.xml");
            allCurrentFilesInCloud.Add("DraveLioChangeLogEntries_IT.xml");

            allCurrentFilesInCloud.Add("CH17ChangeLog.txt");
            allCurrentFilesInCloud.Add("DraveLioChangeLog.txt");

            int maxRetries = 3;
            string currentTargetDir = AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory;
            string cloudUrl = DownloadLogsBaseUri;
            // One client is reused for all files and attempts.
            using (BrarerixWebClient client = new BrarerixWebClient())
            {
                foreach (string currentFile in allCurrentFilesInCloud)
                {
                    for (int attempt = 0; attempt < maxRetries; attempt++)
                    {
                        try
                        {
                            string newFileName = Path.Combine(cloudUrl, currentFile);
                            string fileName = Path.Combine(currentTargetDir, currentFile);
                            // An existing file is never overwritten here. The loop then does not
                            // break, but its remaining attempts do nothing and add no delay
                            // because nothing throws.
                            if (!File.Exists(fileName))
                            {
                                client.DownloadFile(newFileName, fileName);
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (attempt == maxRetries - 1)
                            {
                                BrarerixLogger.LogBook.LogEntry("ChangeLogEntry.Download.Files (2)", ex, "");
                            }
                            await Task.Delay(2000); // Warte 2 Sekunden, bevor der Download erneut versucht wird
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the change log entries from the server and returns this as a list of change entries
        /// </summary>
        /// <returns>the Task of returning all change log entries of the ch17 application</returns>
        private static async Task<ChangeLogEntries> GetAllChangedLogEntries()
        {
            // Synchronises with the server before reading, so each call may download files.
            await OnInitializeFilesFromServer();

            int maxRetries = 2;

            // Two attempts. A failure deletes the CH17 language files before the next try, and the
            // result is null if both attempts throw.
            for (int i = 0; i < maxRetries; i++)
            {
                try { return OnDownloadChangeLogs(); }
                catch (Exception)
                {
                    ReadChangeLogEntriesUtils.DeleteStandardFiles();
                    continue;
                }
            }
            return null;
        }

        /// <summary>
        /// Downloads the all change log entries of the Brarerix Dialog Pro application from the server
        /// </summary>
        /// <returns></returns>
        private static async Task<ChangeLogEntries> GetAllDraveLioProChangedLogEntries()
        {
            await OnInitializeFilesFromServer();

            string directory = AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory;
            
            string fileEN = Path.Combine(directory, "DraveLioChangeLogEntries_EN.xml");
            bool existsEN = File.Exists(fileEN);
            
            string fileDE = Path.Combine(directory, "DraveLioChangeLogEntries_DE.xml");
            bool existsDE = File.Exists(fileDE);
            
            string fileFR = Path.Combine(directory, "DraveLioChangeLogEntries_FR.xml");
            bool existsFR = File.Exists(fileFR);
            
            string fileIT = Path.Combine(directory, "DraveLioChangeLogEntries_IT.xml"); 
            bool existsIT = File.Exists(fileIT);

            ChangeLogEntries thisChangeLogEntries = null;
            string stream = "";
            // LanguageID must not be null; comparison is case-insensitive through ToLower.
            string language = AppDataContext.LanguageID;
            // The user's language is used only if its file exists. Otherwise the English file is
            // read, and File.ReadAllText throws if that is missing too.
            if (language.ToLower().Equals("en") && existsEN)
            {
                stream = File.ReadAllText(fileEN);
                thisChangeLogEntries = m_DraveLioChangeLogEntriesEN;
            }
            else if (language.ToLower().Equals("de") && existsDE)
            {
                stream = File.ReadAllText(fileDE);
                thisChangeLogEntries = m_DraveLioChangeLogEntriesDE;
            }
            else if (language.ToLower().Equals("fr") && existsFR)
            {
                stream = File.ReadAllText(fileFR);
                thisChangeLogEntries = m_DraveLioChangeLogEntriesFR;
            }
            else if (language.ToLower().Equals("it") && existsIT)
            {
                stream = File.ReadAllText(fileIT);
                thisChangeLogEntries = m_DraveLioChangeLogEntriesIT;
            }
            else
            {
                // be default
                stream = File.ReadAllText(fileEN);
                thisChangeLogEntries = m_DraveLioChangeLogEntriesEN;
            }

           

            // if alreay loaded
            if (thisChangeLogEntries != null)
            {
                return thisChangeLogEntries;
            }

            // if not loaded
            XmlSerializer xmlSsrialize = new XmlSerializer(typeof(ChangeLogEntries));
            using (TextReader tr = new StringReader(stream))
            {
                thisChangeLogEntries = (ChangeLogEntries)xmlSsrialize.Deserialize(tr);
                if (thisChangeLogEntries != null && thisChangeLogEntries.LogEntries != null)
                {
                    foreach (ChangeLogEntry entry in thisChangeLogEntries.LogEntries)
                    {
                        // Each entry needs Release, Title and Description elements. A missing one
                        // leaves the property null, and Trim throws to the caller, since this
                        // method has no catch.
                        entry.Release = entry.Release.Trim();
                        entry.Title = entry.Title.Trim();
                        entry.Description = entry.Description.Trim();
                    }
                }

                // We extract texts for each language, so we can update the messages if a new version has been downloaded
                UpdateDraveLioProExtractedChangeLogs(thisChangeLogEntries, language);

                return thisChangeLogEntries;
            }
        }

        /// <summary>
        /// Asynchronous method for checking if there is new change log file available
        /// </summary>
        /// <returns>the task which indicates as to wether there is new change log file available or not</returns>
        private static Task<bool> IsNewChangeInLogFiles()
        {
            // Thin wrapper so callers depend on one name for the version check.
            return IsNewChangeLogFileAvailable();
        }

        /// <summary>
        /// Checks via last version number of the change log files if there is new data available on the server
        /// If yes, then true is returned, false -otherwise
        /// </summary>
        /// <returns>the task whether there is a new change log file available</returns>
        private static async Task<bool> IsNewChangeLogFileAvailable()
        {
            // try to call the fcn and log an exception
            try
            {
                // Any exception is logged and treated as "no new change", so a failed check never
                // triggers the full download.
                return await OnChangeLogFileAvailableHelperFcn();
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ChangeLogFileAvailable(1)", ex, "");
            }
            return false;
        }

        /// <summary>
        /// Helpter function to hold the originial logic of checking if new change log file is present
        /// </summary>
        /// <returns>the task which indicates whether a the change log file has new content</returns>
        private static async Task<bool> OnChangeLogFileAvailableHelperFcn()
        {
            int maxRetries = 3; // Anzahl der Versuche
            bool isNewChangeAvailable = false;
            string fileName = "";
            List<string> listOfAllFiles = new List<string>();
            listOfAllFiles.Add("CH17ChangeLog.txt");
            listOfAllFiles.Add("DraveLioChangeLog.txt");

            // Offline: returns without touching the temp or local version files.
            if (!AppDataContext.IsConnectedToInternet())
            {
                return false;
            }
            // Server copies go to the temp directory, so the local version files stay untouched
            // until the comparison below.
            string currentTargetDirServer = AppDataContext.BrarerixApp?.BrarerixAppConfigData?.TempDirectory;
            if (String.IsNullOrEmpty(currentTargetDirServer))
            {
                return false;
            }
            string urlBase = DownloadLogsBaseUri;

            using (BrarerixWebClient client = new BrarerixWebClient())
            {
                foreach (string currentFile in listOfAllFiles)
                {
                    for (int attempt = 0; attempt < maxRetries; attempt++)
                    {
                        try
                        {
                            string url = Path.Combine(urlBase, currentFile);
                            string targetPath = Path.Combine(currentTargetDirServer, currentFile);

                            // Removing the old temp copy ensures that, after failed downloads, no
                            // stale server copy is compared below.
                            if (File.Exists(targetPath))
                            {
                                File.Delete(targetPath);
                            }

                            client.DownloadFile(url, targetPath);
                            break;
                        }
                        catch (System.Exception ex)
                        {
                            if (attempt == maxRetries - 1)
                            {
                                BrarerixLogger.LogBook.LogEntry("ChangeLogEntry.Download.Files (3)", ex, "");
                            }
                            await Task.Delay(2000); // Warte 2 Sekunden, bevor der Download erneut versucht wird
                        }
                    }
                }
            }

            // Second pass: compare each downloaded server version file with its local copy and
            // replace the local one when the server is newer.
            foreach (string currentFile in listOfAllFiles)
            {

                try
                {
                    string currentTargetDir = AppDataContext.BrarerixApp?.BrarerixAppConfigData?.ChangeLogsDirectory;
                    fileName = Path.Combine(currentTargetDir, currentFile);
                    string fileServer = Path.Combine(currentTargetDirServer, currentFile);

                    if (File.Exists(fileName) && File.Exists(fileServer))
                    {
                        // Cleared for every file with both copies present. Only the DraveLio
                        // file can set it again, so the list order decides the final value.
                        AppDataContext.BrarerixApp.IsMandatoryDraveLioUpdate = false;
                        string jsonStrServer = System.IO.File.ReadAllText(fileServer);
                        jsonStrServer = jsonStrServer != null ? jsonStrServer.Trim() : "";
                        // A server copy that is not valid JSON is skipped: no flag is set and the
                        // local file stays.
                        if (!jsonStrServer.IsValidJson<LastChangeLogVersion>())
                        {
                            continue;
                        }
                        LastChangeLogVersion lastChangeLogVersionServer = SerializerUtils.DeserializeJsonData<LastChangeLogVersion>(jsonStrServer);
                        // Example: server version 241 with a running dialog version of 239 can set
                        // the flag; with 240 or higher it stays false.
                        if (Path.GetFileName(fileServer).Contains("DraveLioChangeLog.txt") && lastChangeLogVersionServer != null && lastChangeLogVersionServer.LastVersion >= 240 && AppDataContext.DialogVersionNumberAsNumber < 240)
                        {
                            if (lastChangeLogVersionServer.IsMandatoryUpdate)
                            {
                                AppDataContext.BrarerixApp.IsMandatoryDraveLioUpdate = lastChangeLogVersionServer.IsMandatoryUpdate;
                            }
                        }
                        // The local file is not validated first. Invalid content throws and is
                        // caught and logged per file below.
                        LastChangeLogVersion lastChangeLogVersionLocal = SerializerUtils.DeserializeJsonData<LastChangeLogVersion>(System.IO.File.ReadAllText(fileName));
                        if (lastChangeLogVersionServer != null && lastChangeLogVersionLocal != null)
                        {
                            // Only a strictly higher server number replaces the local file; for
                            // example, server 12 against local 12 changes nothing.
                            if (lastChangeLogVersionServer.LastVersion > lastChangeLogVersionLocal.LastVersion)
                            {
                                bool isFileLocked = IsFileLocked(fileName);

                                // No upper bound: polls every 100 ms until the file can be opened
                                // exclusively.
                                while (isFileLocked)
                                {
                                    await Task.Delay(100); // Warte 100 Millisekunden und versuche es erneut
                                    isFileLocked = IsFileLocked(fileName);
                                }

                                if (File.Exists(fileName))
                                {
                                    // File.Move fails when the target exists, so the local file is
                                    // deleted first. After the move, local and server numbers
                                    // match, and the next check returns false until the server
                                    // number rises.
                                    File.Delete(fileName);
                                    File.Move(fileServer, fileName);
                                    isNewChangeAvailable = true;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("ChangeLogEntry.MoveFiles", ex, "");
                }
            }

            return isNewChangeAvailable;
        }

        /// <summary>
        /// True when the file cannot be opened with exclusive read/write access. Any IOException
        /// counts as locked; other exceptions reach the caller.
        /// </summary>
        private static bool IsFileLocked(string filePath)
        {
            try
            {
                // Try to open the file with exclusive access
                using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                // The file is still locked
                return true;
            }

            // The file is not locked
            return false;
        }

        /// <summary>
        /// Loads the change log data from a cloud server and returns it as a list of change log
        /// entries
        /// </summary>
        /// <returns>the list of change log entries</returns>
        private static ChangeLogEntries OnDownloadChangeLogs()
        {
           

            // Reads only local files; nothing is downloaded here.
            string directory = AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory; 
            
            string fileEN = Path.Combine(directory, "CH17ChangeLogEntries_EN.xml");
            bool existsEN = File.Exists(fileEN);

            string fileDE = Path.Combine(directory, "CH17ChangeLogEntries_DE.xml");
            bool existsDE = File.Exists(fileDE);

            string fileFR = Path.Combine(directory, "CH17ChangeLogEntries_FR.xml");
            bool existsFR = File.Exists(fileFR);

            string fileIT = Path.Combine(directory, "CH17ChangeLogEntries_IT.xml");
            bool existsIT = File.Exists(fileIT);

            ChangeLogEntries thisChangeLogEntries = null;
            string stream = "";
            string language = AppDataContext.LanguageID;
            // The English fallback read is outside the try below, so a missing English file throws
            // to GetAllChangedLogEntries.
            if (language.ToLower().Equals("en") && existsEN)
            {
                stream = File.ReadAllText(fileEN);
                thisChangeLogEntries = m_ChangeLogEntriesEN;
            }
            else if (language.ToLower().Equals("de") && existsDE)
            {
                stream = File.ReadAllText(fileDE);
                thisChangeLogEntries = m_ChangeLogEntriesDE;
            }
            else if (language.ToLower().Equals("fr") && existsFR)
            {
                stream = File.ReadAllText(fileFR);
                thisChangeLogEntries = m_ChangeLogEntriesFR;
            }
            else if (language.ToLower().Equals("it") && existsIT)
            {
                stream = File.ReadAllText(fileIT);
                thisChangeLogEntries = m_ChangeLogEntriesIT;
            }
            else
            {
                // be default
                stream = File.ReadAllText(fileEN);
                thisChangeLogEntries = m_ChangeLogEntriesEN;
            }

           

            // if already loaded
            if (thisChangeLogEntries != null)
            {
                return thisChangeLogEntries;
            }

            // Any parse or trim failure deletes all four CH17 language files and returns an empty,
            // non-null result. Nothing is cached, so the next sync downloads them again.
            try
            {
                // if not loaded
                XmlSerializer xmlSsrialize = new XmlSerializer(typeof(ChangeLogEntries));
                using (TextReader tr = new StringReader(stream))
                {
                    thisChangeLogEntries = (ChangeLogEntries)xmlSsrialize.Deserialize(tr);
                    if (thisChangeLogEntries != null && thisChangeLogEntries.LogEntries != null)
                    {
                        foreach (ChangeLogEntry entry in thisChangeLogEntries.LogEntries)
                        {
                            entry.Release = entry.Release.Trim();
                            entry.Title = entry.Title.Trim();
                            string text = entry.Description.Trim();
                            // Tabs are stripped only from CH17 descriptions; the Brarerix Dialog
                            // loader keeps them.
                            text = text.Replace("\t", "");
                            entry.Description = text;
                        }
                    }

                    // We extract texts for each language, so we can update the messages if a new version has been downloaded
                    UpdateExtractedChangeLogs(thisChangeLogEntries, language);

                    return thisChangeLogEntries;
                }
            }
            catch (System.Exception)
            {
                List<string> allFiles = new List<string>() { fileEN, fileDE, fileFR, fileIT};
                 allFiles.ForEach(fileItem => 
                 { 
                        if(File.Exists(fileItem))
						{
							File.Delete(fileItem);
						}
                 });
                return new ChangeLogEntries();
            }

        }

        /// <summary>
        /// Updates the changeLogEntries for a certain language
        /// </summary>
        /// <param name="changeLogEntries">the change log element which also contains translations</param>
        /// <param name="language">the langugage to be modified</param>
        private static void UpdateExtractedChangeLogs(ChangeLogEntries changeLogEntries, string language)
        {
            // An unknown language is stored in the English slot, matching the English fallback
            // file read by the caller.
            if (language.ToLower().Equals("en"))
            {
                m_ChangeLogEntriesEN = changeLogEntries;
            }
            else if (language.ToLower().Equals("de"))
            {
                m_ChangeLogEntriesDE = changeLogEntries;
            }
            else if (language.ToLower().Equals("fr"))
            {
                m_ChangeLogEntriesFR = changeLogEntries;
            }
            else if (language.ToLower().Equals("it"))
            {
                m_ChangeLogEntriesIT = changeLogEntries;
            }
            else
            {
                m_ChangeLogEntriesEN = changeLogEntries;
            }
        }

        /// <summary>
        /// Updates the changeLogEntries for a certain language for the Brarerix Dialog Pro Application
        /// </summary>
        /// <param name="changeLogEntries">the change log element which also contains translations</param>
        /// <param name="language">the langugage to be modified</param>
        private static void UpdateDraveLioProExtractedChangeLogs(ChangeLogEntries changeLogEntries, string language)
        {
            // Same mapping as UpdateExtractedChangeLogs, but for the Brarerix Dialog cache fields.
            if (language.ToLower().Equals("en"))
            {
                m_DraveLioChangeLogEntriesEN = changeLogEntries;
            }
            else if (language.ToLower().Equals("de"))
            {
                m_DraveLioChangeLogEntriesDE = changeLogEntries;
            }
            else if (language.ToLower().Equals("fr"))
            {
                m_DraveLioChangeLogEntriesFR = changeLogEntries;
            }
            else if (language.ToLower().Equals("it"))
            {
                m_DraveLioChangeLogEntriesIT = changeLogEntries;
            }
            else
            {
                m_DraveLioChangeLogEntriesEN = changeLogEntries;
            }
        }
    }
}
