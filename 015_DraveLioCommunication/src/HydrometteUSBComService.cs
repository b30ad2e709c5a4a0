using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.LibUsbCom.CommandHandlers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DraveLio.Communication
{
    /// <summary>
    /// The program's front to a CH17 on USB: builds the request lists of CommandFactoryGroup2 to 4
    /// and sends them through the one USB link of the program. The replies are stored by the
    /// reply handlers of DraveLio.LibUsbCom (CommandFactoryGroup2Handler, ResponseGroup2 to 4), so
    /// each step reads what the step before it left there. Sends are taken one at a time.
    /// </summary>
    public class HydrometteUSBComService : IHydrometteUSBComService
    {
        /// <summary>
        /// The device can be opened once: every instance shares this link, opened with the vendor
        /// and product id of the settings on first use.
        /// </summary>
        private static IUsbCoreComService s_usbCoreComService;
        private static readonly object s_sendLock = new object();

        public IDraveLioProViewModel AppViewModel => AppDataContext.MainViewModel;

        public IUsbCoreComService UsbCommDataObject
        {
            get
            {
                lock (s_sendLock)
                {
                    return s_usbCoreComService ?? (s_usbCoreComService = new CMainHandleDataExchangeComEventDriven(
                               new UsbProperties(AppDataContext.VendorId, AppDataContext.ProductId)));
                }
            }
        }

        #region send

        /// <summary>
        /// Sends the commands in list order, each after the one before it has its answer or has
        /// used up its tries. A cancelled worker stops before the next command; a worker that
        /// reports progress gets the share sent and the command's description.
        /// </summary>
        public void SendCommandsToHydrometteCH17(BackgroundWorker backgroundWorker, DoWorkEventArgs eventArgs,
            List<IRecordCmd> listOfCommands)
        {
            if (listOfCommands == null || listOfCommands.Count == 0)
            {
                return;
            }

            var usbLink = UsbCommDataObject;
            lock (s_sendLock)
            {
                for (var index = 0; index < listOfCommands.Count; index++)
                {
                    if (backgroundWorker?.CancellationPending == true && eventArgs != null)
                    {
                        eventArgs.Cancel = true;
                    }
                    if (eventArgs?.Cancel == true || usbLink.ShouldExitUSBCommunication)
                    {
                        break;
                    }

                    usbLink.SendSRecordEventDrivenToDevice(0, eventArgs, new List<IRecordCmd> { listOfCommands[index] });
                    if (backgroundWorker?.WorkerReportsProgress == true)
                    {
                        backgroundWorker.ReportProgress((index + 1) * 100 / listOfCommands.Count, listOfCommands[index].ItemDescription);
                    }
                }
            }
        }

        public Task SendCommandsToHydrometteCH17Async(List<IRecordCmd> listOfCommands)
        {
            return Task.Run(() => SendCommandsToHydrometteCH17(null, null, listOfCommands));
        }

        #endregion

        #region device properties, features, reset

        /// <summary>
        /// Device information (3/2) and device status (3/9): the reply is kept as
        /// CommandFactoryGroup2Handler.ResponseCmd32 and updates the connected device.
        /// </summary>
        public Task ReadCH17HydromettePropertiesAsync()
        {
            return SendCommandsToHydrometteCH17Async(new List<IRecordCmd>
            {
                CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_2(0),
                CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_9(1)
            });
        }

        /// <summary>
        /// For a device just found: its status flags are reset (3/4), then its information is read
        /// (3/2).
        /// </summary>
        public void ReadConnectedHydrometteDevice(DoWorkEventArgs eventArgs, BackgroundWorker backgroundWorker)
        {
            SendCommandsToHydrometteCH17(backgroundWorker, eventArgs, CommandFactoryGroup3.GetDevicePropertiesCmd_3_2(eventArgs));
        }

        /// <summary>
        /// The information of the device already connected (3/2).
        /// </summary>
        public Task ReadConnectedCH17PropertiesAsync()
        {
            return SendCommandsToHydrometteCH17Async(new List<IRecordCmd> { CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_2() });
        }

        public Task ReadHydrometteFeaturesAsync()
        {
            return SendCommandsToHydrometteCH17Async(CommandFactoryGroup3.GetDevicePropertiesCmd_3_3());
        }

        /// <summary>
        /// Resets the device (3/12) and reads its status again (3/9).
        /// </summary>
        public void ReSetConnectedHydromette()
        {
            SendCommandsToHydrometteCH17(null, null, CommandFactoryGroup3.GetCommandResetDevicePassword_3_12());
        }

        public Task ReSetConnectedHydrometteAsync()
        {
            return Task.Run(() => ReSetConnectedHydromette());
        }

        #endregion

        #region import

        /// <summary>
        /// Reads the projects of the device's EEPROM (4/2), their charges (4/3) and the
        /// measurements of each charge (4/5), and writes them below the import folder
        /// (APP\EEPROM\CONF\*.PRJ, APP\EEPROM\&lt;project&gt;\CONF\*.MES and CSV\*.CSV).
        /// </summary>
        public void ImportAllEEPROMProjectsAndCharges(BackgroundWorker bg_worker, DoWorkEventArgs argsEvent)
        {
            SetImportDirectory(AppViewModel);
            // The reply handlers skip packet ids they have already seen, and keep what they
            // gathered in static lists: both start empty for each import.
            ResponseGroup4.ClearAllAlreadyReceivedCommandIds();
            ResponseGroup4.ListeOfJsonProjects.Clear();
            ResponseGroup4.ListeOfEEChargeConfigData.Clear();

            SendCommandsToHydrometteCH17(bg_worker, argsEvent, CommandFactoryGroup4.GetAllEEPromProjects_Cmd_4_2());
            SendCommandsToHydrometteCH17(bg_worker, argsEvent, CommandFactoryGroup4.GetListeOfEEPROMChargeConfiguration_Cmd_4_3());

            var packetId = 0;
            var measurementCommands = new List<IRecordCmd>();
            foreach (var chargeConfig in ResponseGroup4.ListeOfEEChargeConfigData.ToList())
            {
                measurementCommands.AddRange(CommandFactoryGroup4.GetListeOfEEPROMCharge_CSV_MeasurmentData_Cmd_4_5(chargeConfig, ref packetId));
            }
            SendCommandsToHydrometteCH17(bg_worker, argsEvent, measurementCommands);

            if (argsEvent?.Cancel != true)
            {
                ResponseGroup4.ExtractEEPROMDataAndSaveToImportDirectory();
            }
        }

        /// <summary>
        /// Copies the folders and files of the SD card's APP folder into the import folder: the
        /// folders below APP (2/25), level by level the folders below them (2/26), the files of
        /// each folder (2/11), and the content of each file the import takes (2/12).
        /// </summary>
        public void ExtractAllDirectoriesAndFilesFromCH17SDCard(BackgroundWorker bgsender, DoWorkEventArgs argsEvent,
            IDraveLioProViewModel viewModel)
        {
            SetImportDirectory(viewModel);
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.SubDirectories.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Errors.Clear();
            CommandFactoryGroup2Handler.ClearAllGlobalList();
            ResponseGroup2GlobalMonitor.DictionaryPacketIds.Clear();

            SendCommandsToHydrometteCH17(bgsender, argsEvent, CommandFactoryGroup2.GetAllDirectoriesOnTheRootDirectoryApp_2_25());

            // Each round lists the folders below those found in the round before, down to the
            // deepest; the replies add them to Paths and SubDirectories.
            var listedDirectories = new List<HostDirectory>();
            var directories = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Distinct().ToList();
            while (directories.Count > 0 && argsEvent?.Cancel != true)
            {
                SendCommandsToHydrometteCH17(bgsender, argsEvent, directories
                    .Select((directory, index) => CommandFactoryGroup2.GetAllSDCARDSubDirectoriesOfTheGivenRelativPath_2_26(directory.Directory, index))
                    .ToList());
                listedDirectories.AddRange(directories);
                directories = CommandFactoryGroup2Handler.ListeOfResponseCmd210.SubDirectories.Distinct().Except(listedDirectories).ToList();
            }

            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Distinct().ToList();
            SendCommandsToHydrometteCH17(bgsender, argsEvent, CommandFactoryGroup2Handler.GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11());

            CommandFactoryGroup2Handler.PacketId = 0;
            CommandFactoryGroup2Handler.CounterImagesFoundFromSDCard = 0;
            var fileCommands = new List<IRecordCmd>();
            foreach (var folder in CommandFactoryGroup2Handler.ListeOfResponseCmd211.ToList())
            {
                var directory = (folder.Path ?? "").Replace("\\", "<");
                foreach (var file in folder.Files ?? new List<FileItemPelnono>())
                {
                    if (CommandFactoryGroup2Handler.CanFileBeDownlable(file) && !CommandFactoryGroup2Handler.ShouldFilterAllImagesFiles(file))
                    {
                        fileCommands.AddRange(CommandFactoryGroup2Handler.GetContentOfRelatedFileName_CMD_2_12(directory, file));
                    }
                }
            }
            SendCommandsToHydrometteCH17(bgsender, argsEvent, fileCommands);
        }

        /// <summary>
        /// The replies write below CommandFactoryGroup2.ImportDirectoryPath; the program sets it
        /// when its main window opens, else the view model's import folder is taken.
        /// </summary>
        private static void SetImportDirectory(IDraveLioProViewModel viewModel)
        {
            if (string.IsNullOrEmpty(CommandFactoryGroup2.ImportDirectoryPath))
            {
                CommandFactoryGroup2.ImportDirectoryPath = (viewModel ?? AppDataContext.MainViewModel)?.BrarerixAppConfigData?.ProjectImportDir;
            }
        }

        public void DeleteImportDataDirectory(IDraveLioProViewModel viewModel)
        {
            var importDirectory = viewModel?.BrarerixAppConfigData?.ProjectImportDir;
            if (Directory.Exists(importDirectory))
            {
                AppDataContext.DeleteFilesFromDirectory(importDirectory);
            }
        }

        #endregion

        #region images

        /// <summary>
        /// The images an import brought (import folder APP\IMAGES) go to the program's APP\IMAGES.
        /// </summary>
        public void CopyImagesFromImportDirectoryToAppDirectory()
        {
            var settings = AppViewModel?.BrarerixAppConfigData;
            if (settings == null) return;
            CopyFiles(ImagesDirectory(settings.ProjectImportDir), ImagesDirectory(settings.AppsDbDirectory), name => true);
        }

        /// <summary>
        /// The given snapshots (and their .CON records) are copied from the import folder's
        /// APP\IMAGES to the temporary images folder.
        /// </summary>
        public void CopySnapShotImagesToTempDirectory(List<FileItemPelnono> allSnapShotFiles)
        {
            var settings = AppViewModel?.BrarerixAppConfigData;
            if (settings == null || allSnapShotFiles == null) return;
            var names = new HashSet<string>(allSnapShotFiles.Where(file => file.IsSnapShotFile())
                .SelectMany(file => new[] { Path.GetFileName(file.Name), Path.GetFileNameWithoutExtension(file.Name) + ".CON" }),
                StringComparer.OrdinalIgnoreCase);
            CopyFiles(ImagesDirectory(settings.ProjectImportDir), settings.TempImageDirectory, names.Contains);
        }

        public void CopySnapShotImagesFromTempFolderToMainImagesFolder()
        {
            var settings = AppViewModel?.BrarerixAppConfigData;
            if (settings == null) return;
            CopyFiles(settings.TempImageDirectory, ImagesDirectory(settings.AppsDbDirectory), IsSnapShotFileOrRecord);
        }

        public void CopySnapShotImagesFromToMainToTemporaryFolder()
        {
            var settings = AppViewModel?.BrarerixAppConfigData;
            if (settings == null) return;
            CopyFiles(ImagesDirectory(settings.AppsDbDirectory), settings.TempImageDirectory, IsSnapShotFileOrRecord);
        }

        private static string ImagesDirectory(string rootDirectory) => Path.Combine(rootDirectory ?? "", "APP", "IMAGES");

        private static bool IsSnapShotFileOrRecord(string name) =>
            new FileItemPelnono { Name = name }.IsSnapShotFile()
            || (name.StartsWith("SNAP", StringComparison.OrdinalIgnoreCase) && Path.GetExtension(name).Equals(".CON", StringComparison.OrdinalIgnoreCase));

        private static void CopyFiles(string sourceDirectory, string destinationDirectory, Func<string, bool> isCopied)
        {
            if (!Directory.Exists(sourceDirectory) || string.IsNullOrEmpty(destinationDirectory)) return;
            try
            {
                AppDataContext.CreateDirectory(destinationDirectory);
                foreach (var file in Directory.GetFiles(sourceDirectory).Where(file => isCopied(Path.GetFileName(file))))
                {
                    File.Copy(file, Path.Combine(destinationDirectory, Path.GetFileName(file)), true);
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("CopyFiles(" + sourceDirectory + ")", ex);
            }
        }

        #endregion

        public void CloseUsbConnection()
        {
            lock (s_sendLock)
            {
                s_usbCoreComService?.CloseUsbConnection();
            }
        }
    }
}
