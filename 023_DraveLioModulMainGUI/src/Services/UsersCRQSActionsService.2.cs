/*
 * Appends user-action records to monthly log files in the configured logbook directory and lists
 * the older action files. Each record is serialized as one JSON line into a file whose name
 * combines the machine name, the solution GUID and the current UTC month, so each machine and GUID
 * pair starts a new file every month. LogAction and LogActionAsync both lead into LogMessage under
 * a single static lock.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Services;
using DraveLio.UIs.Interfaces;
using Newtonsoft.Json;

namespace DraveLio.Modul.MainGUI.Services
{
    public class UsersCRQSActionsService : IUsersCRQSActionsService
    {
        /// <summary>
        /// Static, so writers from every instance in the process share one lock and appends made
        /// through this class do not interleave.
        /// </summary>
        private static readonly object  thisLock = new object();

        public List<string> GetAllActionsFiles()
        {
            var allLogBookFilesPaths = Directory.EnumerateFiles(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "*.log");
            var currentActionFileName = Path.GetFileName(GetCurrentActionFileNameAbsolut());
            var allActionsFiles = new List<string>();

            foreach (var filePath in allLogBookFilesPaths)
            {
                var fileName = Path.GetFileName(filePath);
                // Only names starting with Actions count, compared case-sensitively. The file
                // currently being written for this machine and GUID is excluded.
                if (fileName.StartsWith("Actions") && !string.Equals(fileName, currentActionFileName)) allActionsFiles.Add(filePath);
            }

            return allActionsFiles;
        }

        public string GetCurrentActionFileNameAbsolut()
        {
            var uuid = AppDataContext.MainViewModel.BrarerixSolutionGUID.ToString();
            // The month comes from UTC, while each record's CreatedAt uses local time. Records
            // written near a month boundary can therefore land in a file whose month differs from
            // their timestamp.
            var fileName = DateTime.UtcNow.ToString("yyyy-MM") + ".log";
            var pcName = Environment.MachineName;
            var dir = AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory;
            var fileAgruments = $"Actions#{pcName}#{uuid}#{fileName}";
            return Path.Combine(dir, fileAgruments);
        }

        public void LogAction(EActionType actionType, string serialNumber = "", string message = "")
        {
            lock (thisLock)
            {
                LogMessage(actionType, serialNumber, message);
            }
        }

        public Task LogActionAsync(EActionType actionType, string serialNumber = "", string message = "")
        {
            // Runs on the thread pool. LogMessage catches its own exceptions, so the returned task
            // does not fault because of write errors.
            return Task.Run(() => { LogAction(actionType, serialNumber, message); });
        }

        private void LogMessage(EActionType actionType, string serialNumber, string message)
        {
            // Without a logbook directory the record is dropped silently.
            if (AppDataContext.BrarerixApp?.BrarerixAppConfigData?.LogBookDirectory == null) return;
            try
            {
                // Ensures a GUID exists before it is read, because the GUID feeds both the record
                // and the file name.
                AppDataContext.MainViewModel?.CreateGUIDIfNotAlreadyExists();
                var uuid = AppDataContext.MainViewModel.BrarerixSolutionGUID.ToString();
                var logBookFileName = GetCurrentActionFileNameAbsolut();
                var logMessage = new LogAction
                {
                    Action = actionType,
                    DialogProUUID = uuid,
                    CreatedAt = DateTime.Now,
                    Message = message,
                    PcName = Environment.MachineName,
                    SerialNumber = serialNumber,
                    IsOnlineVersion = AppDataContext.IsNetworkDeployed,
                    AppVersion = AppDataContext.DialogVersionNumberAsString,
                    WorkSpace = AppDataContext.MainViewModel.CurrentWorkspaceView
                };
                var serializedJson = JsonConvert.SerializeObject(logMessage);
                // The trailing newline keeps each record on its own line, so the file can be read
                // back one record per line.
                serializedJson = serializedJson + Environment.NewLine;
                File.AppendAllText(logBookFileName, serializedJson);
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("LogAction(105XER)", exception, "");
            }
        }
    }
}
