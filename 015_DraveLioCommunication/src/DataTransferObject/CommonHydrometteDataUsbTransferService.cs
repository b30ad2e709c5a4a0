using DraveLio.Communication;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.LibUsbCom.CommandHandlers;
using DraveLio.Model.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DraveLio.Core.Helper.DataTransferObject
{
    /// <summary>
    /// The data transfers with the connected CH17, each on its own background worker (the main
    /// window cancels them through BackgroundWorkerImport and BackgroundWorkerExport). The device
    /// list is the CH17 device service's; the commands go through the program's USB service.
    /// </summary>
    public class CommonHydrometteDataUsbTransferService : ICommonHydrometteDataUsbTransferService
    {
        /// <summary>
        /// The import backups kept by the clean-up; older ones are deleted.
        /// </summary>
        public const int MAXIMUM_IMPORT_BACKUPS = 10;

        private static readonly string BackupPrefix = EApplicationBackupType.BACKUP_IMPORT + "_";

        private readonly IHydrometteCH17Service m_deviceService;

        public CommonHydrometteDataUsbTransferService(IHydrometteCH17Service deviceService)
        {
            m_deviceService = deviceService;
        }

        public BackgroundWorker BackgroundWorkerExport { get; private set; }

        public BackgroundWorker BackgroundWorkerImport { get; private set; }

        private static IHydrometteUSBComService UsbService => DialogIoc.Instance.Resolve<IHydrometteUSBComService>();

        #region device properties

        /// <summary>
        /// The device that answered, with the properties it reported, becomes the connected device
        /// of the list (added when new); the solution takes it when it has no device yet. Its
        /// firmware status is then asked from the firmware server, at most once in the check
        /// interval.
        /// </summary>
        public void HandleIncomingDevicePropertiesCommand_3_2(AUsbCommand responseCommand)
        {
            if (!(responseCommand is ResponseCmd32 reply) || string.IsNullOrEmpty(reply.serialNumber))
            {
                return;
            }

            // A new device joins the list with its properties, so its announcement can show them.
            var device = m_deviceService.FindDeviceBySerialNumber(reply.serialNumber) ?? new BrarerixDevice(reply.serialNumber);
            device.UpdateDeviceFirmwarePropeties(reply);
            m_deviceService.TryAddAddNewDevice(device);
            m_deviceService.CurrentConnectedDevice = device;
            m_deviceService.IsSelectedBrarerixDeviceConnected = Equals(device, m_deviceService.CurrentSelectedDeviceItem);
            m_deviceService.UpdatePropertiesUsedDeviceForApplicaiton(reply);
            m_deviceService.InitializeDraveLioHeader();
            m_deviceService.PublishPelnonoDeviceInfoDeciphered(device, EUsbCmdReceived.GetDevicePropertiesCommand_3_2);

            if (device.IsTimeEllapsedForFirmwareUpdateCheckStatus())
            {
                Task.Run(() => UpdateFirmwareStatusAsync(device));
            }
        }

        private static async Task UpdateFirmwareStatusAsync(IBrarerixDevice device)
        {
            try
            {
                var firmwareServer = DialogIoc.Instance.TryGet<ICH17OLOFirmwareUpdateHttpApiService>();
                if (firmwareServer == null)
                {
                    return;
                }
                await firmwareServer.ExtractCh17DeviceUpdateStatusFromOLOCloudAsync(device);
                device.DateFirmwareCheck = DateTime.Now;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("CommonHydrometteDataUsbTransferService.UpdateFirmwareStatusAsync", ex);
            }
        }

        #endregion

        #region import

        /// <summary>
        /// The workspace's data is saved as a backup; the device's EEPROM projects (and, with a
        /// card, the SD card's APP folder) are read into the import folder, then copied into the
        /// workspace, whose projects are read again.
        /// </summary>
        public Task ImportDataFromDeviceAsync(IBrarerixApplication brarerixApp)
        {
            return RunTransfer(EUsbCommunicationAction.Import, brarerixApp, (worker, args) => ImportFromDevice(worker, args, brarerixApp),
                worker => BackgroundWorkerImport = worker, () => LoadImportedProjectsAsync(brarerixApp));
        }

        private void ImportFromDevice(BackgroundWorker worker, DoWorkEventArgs args, IBrarerixApplication brarerixApp)
        {
            var settings = brarerixApp.BrarerixAppConfigData;
            BackupWorkspace(settings);

            var importDirectory = CommandFactoryGroup2.ImportDirectoryPath;
            if (Directory.Exists(importDirectory))
            {
                AppDataContext.DeleteFilesFromDirectory(importDirectory);
            }

            UsbService.ImportAllEEPROMProjectsAndCharges(worker, args);
            if (m_deviceService.CurrentConnectedDevice?.IsSDCardConnected == true && !args.Cancel)
            {
                UsbService.ExtractAllDirectoriesAndFilesFromCH17SDCard(worker, args, AppDataContext.MainViewModel);
            }

            if (!args.Cancel)
            {
                CopyImportedDataIntoWorkspace(CommandFactoryGroup2.ImportDirectoryPath, settings.AppDataRootDirectory);
            }
        }

        /// <summary>
        /// The reply handlers name what they write by the device's paths below the import folder
        /// (APP\EEPROM\CONF\PROJEC00.PRJ); what is below APP goes below the workspace's data
        /// folder.
        /// </summary>
        private static void CopyImportedDataIntoWorkspace(string importDirectory, string appDataRootDirectory)
        {
            if (!Directory.Exists(importDirectory))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(importDirectory, "*", SearchOption.AllDirectories))
            {
                var parts = file.Substring(importDirectory.Length).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || !parts[0].Equals(CH17Directories.ROOT_RELATIV_PATH, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var target = Path.Combine(new[] { appDataRootDirectory }.Concat(parts.Skip(1)).ToArray());
                AppDataContext.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        private static async Task LoadImportedProjectsAsync(IBrarerixApplication brarerixApp)
        {
            var extractor = DialogIoc.Instance.TryGet<IProjectMessdatenExtractor>();
            if (extractor != null && brarerixApp is ICH17Application ch17App)
            {
                await extractor.ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync(ch17App);
            }
        }

        private static void BackupWorkspace(IAppDBSettings settings)
        {
            if (!Directory.Exists(settings.AppDataRootDirectory))
            {
                return;
            }
            var backupDirectory = Path.Combine(settings.AppBackupDirectory, BackupPrefix + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
            AppDataContext.DirectoryCopy(settings.AppDataRootDirectory, backupDirectory, true);
        }

        /// <summary>
        /// Deletes the import backups beyond the newest MAXIMUM_IMPORT_BACKUPS; other folders of
        /// the backup folder stay.
        /// </summary>
        public Task CleanUpBackupDirectoryAsync(IBrarerixApplication brarerixApp)
        {
            return Task.Run(() =>
            {
                var backupDirectory = brarerixApp?.BrarerixAppConfigData?.AppBackupDirectory;
                if (!Directory.Exists(backupDirectory))
                {
                    return;
                }

                var oldBackups = new DirectoryInfo(backupDirectory).GetDirectories(BackupPrefix + "*")
                    .OrderByDescending(directory => directory.Name)
                    .Skip(MAXIMUM_IMPORT_BACKUPS);
                foreach (var backup in oldBackups)
                {
                    try
                    {
                        backup.Delete(true);
                    }
                    catch (Exception ex)
                    {
                        BrarerixLogger.LogBook.LogEntry("CleanUpBackupDirectoryAsync", ex);
                    }
                }
            });
        }

        #endregion

        public void ShowUsbLogViewerTrafficTabItem()
        {
            DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>().ShowLogViewerUSBTraffic();
        }

        #region export

        /// <summary>
        /// Begin (4/6), the projects of the workspace's EEPROM folder (4/7), their charges and
        /// measurements (4/8) and the confirmation that loads them into the device (4/9).
        /// </summary>
        public Task ExportDataToDeviceAsync(IBrarerixApplication brarerixApp)
        {
            return RunTransfer(EUsbCommunicationAction.Export, brarerixApp, (worker, args) =>
            {
                var usbService = UsbService;
                usbService.SendCommandsToHydrometteCH17(worker, args, CommandFactoryGroup4.GetCommandInitEEPROMExport_Cmd_4_6());
                usbService.SendCommandsToHydrometteCH17(worker, args, CommandFactoryGroup4.GetEEPROMProjectExportToCH17Hydromette_Cmd_4_7());
                usbService.SendCommandsToHydrometteCH17(worker, args, CommandFactoryGroup4.GetEEPROMCharge_Messdaten_CONF_CSV_ExportToCH17Hydromette_Cmd_4_8());
                usbService.SendCommandsToHydrometteCH17(worker, args, CommandFactoryGroup4.GetCommandLoadEEPromDataToRAM_4_9());
            }, worker => BackgroundWorkerExport = worker, () => Task.CompletedTask);
        }

        #endregion

        /// <summary>
        /// Runs one transfer on a new worker while the main view model tells that a USB transfer
        /// runs; the device's reboot flag of the last transfer is cleared first. The task ends
        /// after the worker and the given follow-up have finished.
        /// </summary>
        private Task RunTransfer(EUsbCommunicationAction action, IBrarerixApplication brarerixApp,
            Action<BackgroundWorker, DoWorkEventArgs> transfer, Action<BackgroundWorker> keepWorker, Func<Task> afterTransfer)
        {
            var finished = new TaskCompletionSource<bool>();
            var viewModel = AppDataContext.MainViewModel;
            if (brarerixApp?.BrarerixAppConfigData == null || viewModel == null || viewModel.IsImportOrExportTaskStarted)
            {
                finished.SetResult(false);
                return finished.Task;
            }

            viewModel.IsImportOrExportTaskStarted = true;
            viewModel.IsUsbBackgroundTaskRunning = true;
            viewModel.CurrentUsbCommunicationAction = action;
            CommandFactoryGroup2Handler.IsCh17DeviceRebootedAfterImportOrExport = false;

            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            keepWorker(worker);
            worker.DoWork += (sender, args) => transfer(worker, args);
            worker.RunWorkerCompleted += async (sender, args) =>
            {
                viewModel.IsImportOrExportTaskStarted = false;
                viewModel.IsUsbBackgroundTaskRunning = false;
                viewModel.CurrentUsbCommunicationAction = EUsbCommunicationAction.DEFAULT;
                try
                {
                    if (args.Error != null)
                    {
                        BrarerixLogger.LogBook.LogEntry("CommonHydrometteDataUsbTransferService(" + action + ")", args.Error);
                    }
                    else if (!args.Cancelled)
                    {
                        await afterTransfer();
                    }
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("CommonHydrometteDataUsbTransferService(" + action + ")", ex);
                }
                finished.SetResult(args.Error == null && !args.Cancelled);
            };
            worker.RunWorkerAsync();
            return finished.Task;
        }
    }
}
