/*
 * Lists and deletes the contents of a USB-connected device's SD card. The device exchanges run on
 * background workers, and the dialogs open in the workers' completion handlers. Both read methods
 * clear the shared static response collections, send an SD-card command and check the returned
 * ResponseCmd32. They then list directories in three rounds, fetch file content in two rounds and
 * hand the results to HydrometteCH17Utils. The delete flow re-reads only APP\IMAGES and lets the
 * user pick files. It then builds commands for each picked file and its .CON partner into
 * listAllCommands and deletedFilesBuilder, and sends them on a second worker.
 */
using DraveLio.Communication;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom;
using DraveLio.LibUsbCom.CommandHandlers;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard
{
    public class DisplayHydrometteCH17SDCardContentAsync
        : IDisplayHydrometteCH17SDCardContentAsync
    {

        /// <summary>
        /// Text of the device-relative paths queued for deletion, one "    +path" line per file.
        /// OnExecuteDeleteFilesOnSdCard rebuilds it, and the summary shows it once the delete
        /// worker completes.
        /// </summary>
        internal string deletedFilesBuilder = "";

        /// <summary>
        /// Delete commands built from the user's selection and sent as one batch by
        /// SendCommandToDeleteImagefromSDCard. Each selected image adds two entries: the image,
        /// then its .CON file.
        /// </summary>
        internal List<DraveLio.Interfaces.V1.ComUSB.IRecordCmd> listAllCommands = new List<DraveLio.Interfaces.V1.ComUSB.IRecordCmd>();


        /// <summary>
        /// Asks the container on every access instead of caching the instance. The methods below
        /// declare a local named Service of the USB com service type, which hides this property
        /// inside them.
        /// </summary>
        private IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }



        #region Execute Methods
        /// <summary>
        /// Returns right away. The work runs on a background worker started by
        /// OnDeleteImageFromHydromette, and the dialogs follow when it completes.
        /// </summary>
        public void DeleteImagesFromHydrometteCH17()
        {
            OnDeleteImageFromHydromette();
        }

        /// <summary>
        /// Runs on a background worker thread and passes that worker and its DoWork args to every
        /// send. Setting argsEvent.Cancel makes the caller's completion handler skip the content
        /// window. Each round reads the CommandFactoryGroup2Handler statics after the previous send
        /// returns, so the rounds must stay in this order.
        /// </summary>
        public void DisplayHydrometteCH17SDCardContent(System.ComponentModel.DoWorkEventArgs argsEvent,
                                                       System.ComponentModel.BackgroundWorker bgsender)
        {
            // Raised for the duration of the read. This method clears it only on the success path,
            // so the callers' completion handlers clear it as well.
            AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = true;
            ViewModelToastNotification.Instance.CloseAllOpeningToastNotifications();
            var mainViewModel = AppDataContext.MainViewModel;
            AppDataContext.Events.PublishDisplayUsbLogViewerRequested();

            var builder = new StringBuilder();
            // Clear the shared static response stores first, so directories and packet ids from an
            // earlier read do not mix into this one.
            CommandFactoryGroup2Handler.ListeOfResponseCmd211.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Errors.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.SubDirectories.Clear();
            ResponseGroup2GlobalMonitor.DictionaryPacketIds.Clear();
            // This local hides the Service property, so every send in this method goes to the USB
            // com service.
            Communication.IHydrometteUSBComService Service
                 = DialogIoc.Instance.Resolve<Communication.IHydrometteUSBComService>();

            var listcmdToSend = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            // A one-command batch whose reply is read through ResponseCmd32 below. The firmware
            // group and SD-card state in that reply decide whether the rest of the read goes on.
            var cmdPacketId = CommandFactoryGroup3.GetCommandDisableAndEnableSDCARD_3_5(0);
            listcmdToSend.Add(cmdPacketId);
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, listcmdToSend);
            // Waits 70 ms after the send before ResponseCmd32 is read.
            System.Threading.Thread.Sleep(70);
            var _responseCommandRecived = CommandFactoryGroup2Handler.ResponseCmd32 as Interfaces.V1.UsbCom.ResponseCmd32;
            // Devices reporting ePublicPriceGroup1 end the read by cancelling, with no message
            // here. ArePreconditionFullfilled shows the message for that case before a worker is
            // started.
            if (_responseCommandRecived.swVersionGroup == Interfaces.V1.UsbCom.EDeviceFirmwareGroup.ePublicPriceGroup1)
            {
                argsEvent.Cancel = true;
                return;
            }
            // With no card, a tray notification and a warning box show the same texts, then the
            // read is cancelled so no content window opens.
            if (!_responseCommandRecived.isSDCardConnected)
            {
                var notificationService = DialogIoc.Instance.Resolve<IBrarerixNotificationService>();
                var theMessage = DraveLio.Core.Resources.Resources.strCANT_MOUNTED_LOGICAL_DRIVE;
                var theHeader = DraveLio.Core.Resources.Resources.strNO_SDCARD_FOUND;
                notificationService.OpenAndShowSystemSimpleNotifyIcon("hydromette_not_connected", theHeader, theMessage, AppDataContext.TOAST_DURATION_MS);

                MessageBoxExit.ShowWarning(theMessage, DialogViewsState.MainWindow, theHeader);
                argsEvent.Cancel = true;
                return;
            }

            // Round one lists the directories at the card's application root. The next loop takes
            // its input from ListeOfResponseCmd210.Paths after this send.
            var appDirectoryCH17 = CommandFactoryGroup2.GetAllDirectoriesOnTheRootDirectoryApp_2_25();
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, appDirectoryCH17);


            var cmdFilesRecord = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            var appdirectories = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths;
            // Round two builds one subdirectory query per path found, each tagged with its loop
            // index i. If Paths is empty, the batch sent is empty.
            for (int i = 0; i < appdirectories.Count; i++)
            {
                var recordCmd = CommandFactoryGroup2.GetAllSDCARDSubDirectoriesOfTheGivenRelativPath_2_26(appdirectories[i].Directory, i);
                cmdFilesRecord.Add(recordCmd);
            }
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, cmdFilesRecord);

            // nw_second round need to scan directoy Subdirectories
            var commands = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            // Round three reads SubDirectories after round two and queries each entry once more.
            // No further round follows, so the listing goes no deeper than this.
            var appdirectories02 = CommandFactoryGroup2Handler.ListeOfResponseCmd210.SubDirectories;
            for (int i = 0; i < appdirectories02.Count; i++)
            {
                var recordCmd = CommandFactoryGroup2.GetAllSDCARDSubDirectoriesOfTheGivenRelativPath_2_26(appdirectories02[i].Directory, i);
                commands.Add(recordCmd);
            }
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, commands);


            // Duplicates collected across the rounds are dropped by HostDirectory's equality.
            // "App" is added only when at least one directory was found, so an empty result stays
            // empty.
            if (CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Count > 0)
            {
                CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Distinct().ToList();
                CommandFactoryGroup2Handler.ListeOfResponseCmd210.AddSDCardDirectory(new HostDirectory { Directory = "App" });
            }
            // The final path list is handed over before any file content is requested.
            HydrometteCH17Utils.ReplaceAllSDCardDirectoriesAndFiles(CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths);





            //###################  And now to the files
            var list_All = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            long lastPacketIdNumer = 0;
            List<FileItemPelnono> fileItemNcls = new List<FileItemPelnono>();

            // File content is fetched in exactly two rounds. The packet id passed in starts at 0;
            // after a round whose last command had PacketId 14, the second round gets 16. If a
            // round builds no commands, the value stays unchanged.
            for (int i_out = 0; i_out < 2; i_out++)
            {
                var sdCardFiles_CMD_2_11 = CommandFactoryGroup2Handler.GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11(lastPacketIdNumer);
                Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, sdCardFiles_CMD_2_11);


                // Reset in each round right after the send, before the image list is collected.
                CommandFactoryGroup2Handler.CounterImagesFoundFromSDCard = 0;
                AppDraveLioComLogger.InitializeOtherFile();

                // Reassigned in each round, so after the loop fileItemNcls holds only the second
                // round's list.
                fileItemNcls = HydrometteCH17Utils.GetAllImagesHydrometteCH17FromAppDirectory();
                var counter = sdCardFiles_CMD_2_11.Count;
                if (counter > 0)
                {
                    lastPacketIdNumer = sdCardFiles_CMD_2_11[counter - 1].PacketId + 2;
                }
            }

            HydrometteCH17Utils.CreateAllSDCardFiles(fileItemNcls);

            AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = false;
        }

        /// <summary>
        /// Same sequence as DisplayHydrometteCH17SDCardContent, narrowed to one directory.
        /// sdcardDirectory is compared with Equals against upper-cased names, an ordinal,
        /// case-sensitive comparison. It must therefore be passed in upper case, as
        /// OnDeleteImageFromHydromette does with "APP\\IMAGES".
        /// </summary>
        public void ExtractHydrometteCH17SDCardContent(string sdcardDirectory,
                                                        System.ComponentModel.DoWorkEventArgs argsEvent,
                                                        System.ComponentModel.BackgroundWorker bgsender)
        {
            AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = true;
            ViewModelToastNotification.Instance.CloseAllOpeningToastNotifications();
            var mainViewModel = AppDataContext.MainViewModel;
            AppDataContext.Events.PublishDisplayUsbLogViewerRequested();

            var builder = new StringBuilder();
            CommandFactoryGroup2Handler.ListeOfResponseCmd211.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.Errors.Clear();
            CommandFactoryGroup2Handler.ListeOfResponseCmd210.SubDirectories.Clear();
            ResponseGroup2GlobalMonitor.DictionaryPacketIds.Clear();
            Communication.IHydrometteUSBComService Service
                 = DialogIoc.Instance.Resolve<Communication.IHydrometteUSBComService>();

            var listcmdToSend = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            var cmdPacketId = CommandFactoryGroup3.GetCommandDisableAndEnableSDCARD_3_5(0);
            listcmdToSend.Add(cmdPacketId);
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, listcmdToSend);
            System.Threading.Thread.Sleep(70);
            var _responseCommandRecived = CommandFactoryGroup2Handler.ResponseCmd32 as Interfaces.V1.UsbCom.ResponseCmd32;
            if (_responseCommandRecived.swVersionGroup == Interfaces.V1.UsbCom.EDeviceFirmwareGroup.ePublicPriceGroup1)
            {
                argsEvent.Cancel = true;
                return;
            }
            if (!_responseCommandRecived.isSDCardConnected)
            {
                var notificationService = DialogIoc.Instance.Resolve<IBrarerixNotificationService>();
                var theMessage = DraveLio.Core.Resources.Resources.strCANT_MOUNTED_LOGICAL_DRIVE;
                var theHeader = DraveLio.Core.Resources.Resources.strNO_SDCARD_FOUND;
                notificationService.OpenAndShowSystemSimpleNotifyIcon("hydromette_not_connected", theHeader, theMessage, AppDataContext.TOAST_DURATION_MS);

                MessageBoxExit.ShowWarning(theMessage, DialogViewsState.MainWindow, theHeader);
                argsEvent.Cancel = true;
                return;
            }

            var appDirectoryCH17 = CommandFactoryGroup2.GetAllDirectoriesOnTheRootDirectoryApp_2_25();
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, appDirectoryCH17);


            var cmdFilesRecord = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            var appdirectories = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths;
            for (int i = 0; i < appdirectories.Count; i++)
            {
                // Round two queries only the path matching sdcardDirectory. Round three still
                // follows every subdirectory that round two reported.
                if (appdirectories[i].Directory.ToUpper().Equals(sdcardDirectory))
                {
                    var recordCmd = CommandFactoryGroup2.GetAllSDCARDSubDirectoriesOfTheGivenRelativPath_2_26(appdirectories[i].Directory, i);
                    cmdFilesRecord.Add(recordCmd);

                }

            }
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, cmdFilesRecord);

            // nw_second round need to scan directoy Subdirectories
            var commands = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            var appdirectories02 = CommandFactoryGroup2Handler.ListeOfResponseCmd210.SubDirectories;
            for (int i = 0; i < appdirectories02.Count; i++)
            {
                var recordCmd = CommandFactoryGroup2.GetAllSDCARDSubDirectoriesOfTheGivenRelativPath_2_26(appdirectories02[i].Directory, i);
                commands.Add(recordCmd);
            }
            Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, commands);


            // Besides "App", the two project directories are added whenever any path was found.
            // The filter below then decides which entries stay.
            if (CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Count > 0)
            {
                CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Distinct().ToList();
                CommandFactoryGroup2Handler.ListeOfResponseCmd210.AddSDCardDirectory(new HostDirectory { Directory = "App" });
                CommandFactoryGroup2Handler.ListeOfResponseCmd210.AddSDCardDirectory(new HostDirectory { Directory = "APP\\PROJECTS" });
                CommandFactoryGroup2Handler.ListeOfResponseCmd210.AddSDCardDirectory(new HostDirectory { Directory = "APP\\PROJECTS\\CONF" });
            }


            // Filter only the requested 
            var allDirectories = CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.ToList();
            // Loops over a copy, so removing from Paths does not invalidate the enumerator. With
            // "APP\\IMAGES", "App" upper-cases to "APP" and is removed, as are "APP\\PROJECTS" and
            // its CONF entry. Only entries whose upper-cased name is exactly "APP\\IMAGES" remain.
            foreach (var directory in allDirectories)
            {
                if (!directory.Directory.ToUpper().Equals(sdcardDirectory))
                {
                    CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths.Remove(directory);
                }
            }
            // Only the filtered list is handed over.
            HydrometteCH17Utils.ReplaceAllSDCardDirectoriesAndFiles(CommandFactoryGroup2Handler.ListeOfResponseCmd210.Paths);



            //###################  And now to the files
            var list_All = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            long lastPacketIdNumer = 0;
            List<FileItemPelnono> fileItemNcls = new List<FileItemPelnono>();

            for (int i_out = 0; i_out < 2; i_out++)
            {
                var sdCardFiles_CMD_2_11 = CommandFactoryGroup2Handler.GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11(lastPacketIdNumer);
                Service.SendCommandsToHydrometteCH17(bgsender, argsEvent, sdCardFiles_CMD_2_11);


                CommandFactoryGroup2Handler.CounterImagesFoundFromSDCard = 0;
                AppDraveLioComLogger.InitializeOtherFile();

                fileItemNcls = HydrometteCH17Utils.GetAllImagesHydrometteCH17FromAppDirectory();
                var counter = sdCardFiles_CMD_2_11.Count;
                if (counter > 0)
                {
                    lastPacketIdNumer = sdCardFiles_CMD_2_11[counter - 1].PacketId + 2;
                }
            }

            HydrometteCH17Utils.CreateAllSDCardFiles(fileItemNcls);

            AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = false;
            AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = false;
        }

        /// <summary>
        /// Entry point on the UI thread: checks preconditions, turns on the busy indicator and
        /// starts a worker. Both branches of the completion handler turn the indicator off again.
        /// </summary>
        public void ShowHydrometteSdCardContent()
        {

            if (!ArePreconditionFullfilled())
            {
                return;
            }


            DialogViewsState.EnableRadBusyIndicator(true);
            // Take this from IOC
            var service = DialogIoc.Instance.Resolve<IDisplayHydrometteCH17SDCardContentAsync>();
            m_WorkerSdCardContent = new BrarerixBackgroundWorker(AppDataContext.MainViewModel);

            m_WorkerSdCardContent.DoWork += delegate (object senderArgs, DoWorkEventArgs eventProp)
            {
                var tempDir = AppDataContext.MainViewModel.BrarerixAppConfigData.TempDirectory;
                var imageDir = Path.Combine(tempDir, "App");
                // GetFiles without a search option looks only at the top level of the temp App
                // folder. When that folder already holds files, the device is not queried at all.
                // The worker then completes uncancelled and the window opens without a new read.
                var dircontent = Directory.Exists(imageDir) && Directory.GetFiles(imageDir, "*.*").Count() > 0;
                if (!dircontent)
                {
                    service.DisplayHydrometteCH17SDCardContent(eventProp, m_WorkerSdCardContent);
                }
            };

            m_WorkerSdCardContent.RunWorkerCompleted += delegate (object senderArgs, System.ComponentModel.RunWorkerCompletedEventArgs eventProp)
            {
                // Cleared here for every outcome, including the cancel paths that return before
                // DisplayHydrometteCH17SDCardContent clears it.
                AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = false;
                if (eventProp.Cancelled)
                {
                    DialogViewsState.DisableRadBusyIndicator();
                    return;
                }

                // The window is modal, so this handler waits on ShowDialog until the user closes
                // it. The busy indicator stays on until then.
                var window = new WindowHydrometteSDCardContentView();
                window.Height = 700;
                window.Width = 850;
                window.MinHeight = 400;
                window.MinWidth = 450;
                window.MaxHeight = 1200;
                window.MaxWidth = 1000;
                window.Title = Core.Resources.Resources.TextDisplaySdCardContentHeader;
                window.Owner = DialogViewsState.MainWindow;
                window.Icon = DialogViewsState.MainWindow.Icon;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                var result = window.ShowDialog();
                var value = result.HasValue ? result.GetValueOrDefault() : false;
                window.Close();

                DialogViewsState.DisableRadBusyIndicator();
            };

            m_WorkerSdCardContent.RunWorkerAsync(AppDataContext.MainViewModel);
        }

        #endregion


        #region Private Method

        /// <summary>
        /// Checked on the UI thread before any worker starts, in this order: an import, export or
        /// firmware upgrade already running, then no connected device, then firmware group
        /// ePublicPriceGroup1. Each failure raises its own event or message and returns false. True
        /// is returned only when all three pass.
        /// </summary>
        private bool ArePreconditionFullfilled()
        {
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted
                    || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                AppDataContext.Events.PublishBackgroundTaskAlreadyLaunched();
                return false;
            }


            // If no device is connected, BrarerixDevice is null and the next check reports the
            // device as not in USB mode.
            var BrarerixDevice = AppDataContext.MainViewModel?.CurrentConnectedDevice;

            if (BrarerixDevice == null || !BrarerixDevice.IsDeviceConnected)
            {

                var theTitle = Core.Resources.Resources.TextPelnonoDeviceNotUsbModeTitle;
                var msgText = Core.Resources.Resources.strTextConStatus;
                MessageBoxExit.ShowWarning(theTitle, DialogViewsState.MainWindow, msgText);
                return false;
            }
            // Reads the ResponseCmd32 kept from the last device exchange, the same value the
            // workers check after their SD-card command.
            var _responseCommandRecived = CommandFactoryGroup2Handler.ResponseCmd32 as Interfaces.V1.UsbCom.ResponseCmd32;
            if (_responseCommandRecived.swVersionGroup == Interfaces.V1.UsbCom.EDeviceFirmwareGroup.ePublicPriceGroup1)
            {

                var theHeader = DraveLio.Core.Resources.Resources.TextFeatureFreischaltungHeader;
                var theInfo = string.Format(DraveLio.Core.Resources.Resources.TextFeatureFreischaltungDescription, BrarerixDevice.SwCurrentVersionNo);
                MessageBoxExit.ShowWarning(theHeader, DialogViewsState.MainWindow, theInfo);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Runs the delete flow in three steps across two workers. It re-reads APP\IMAGES from the
        /// card, lets the user choose files in WindowDeleteSdCardImages, then sends the delete
        /// commands through SendCommandToDeleteImagefromSDCard.
        /// </summary>
        private void OnDeleteImageFromHydromette()
        {
            if (!ArePreconditionFullfilled())
            {
                return;
            }

            m_WorkerSdCardContent = new BrarerixBackgroundWorker(AppDataContext.MainViewModel);
            m_WorkerSdCardContent.DoWork += delegate (object senderArgs, DoWorkEventArgs eventProp)
            {
                var tempDir = AppDataContext.MainViewModel.BrarerixAppConfigData.TempDirectory;
                // Clears the local APP\IMAGES copy under the temp directory before the extract
                // reads that directory from the card again.
                var imageDir = Path.Combine(tempDir, "APP\\IMAGES");
                if (Directory.Exists(imageDir))
                {
                    CommonUtils.DeleteAllFilesInDirectory(imageDir);
                }
                ExtractHydrometteCH17SDCardContent("APP\\IMAGES", eventProp, m_WorkerSdCardContent);
            };
            // Worker completed.
            m_WorkerSdCardContent.RunWorkerCompleted += async delegate (object senderArgs, System.ComponentModel.RunWorkerCompletedEventArgs eventProp)
            {
                m_WorkerSdCardContent.DoWork -= delegate (object senderArgs02, DoWorkEventArgs eventProp02)
                {

                };
                m_WorkerSdCardContent.RunWorkerCompleted -= delegate (object senderArgs02, System.ComponentModel.RunWorkerCompletedEventArgs eventProp02)
                {

                };
                // A cancelled extract returns before clearing ShouldImportImagesFromCH17, so it is
                // cleared here.
                if (eventProp.Cancelled)
                {
                    AppDataContext.MainViewModel.ShouldImportImagesFromCH17 = false;
                    return;
                }


                var isDeleteSdCardContent = false;
                var window = new WindowDeleteSdCardImages();
                window.Height = 700;
                window.Width = 850;
                window.MinHeight = 400;
                window.MinWidth = 450;
                window.MaxHeight = 1200;
                window.MaxWidth = 1000;
                window.Title = Core.Resources.Resources.TextDisplayDeleteHydrometteImages;
                window.Owner = DialogViewsState.MainWindow;
                window.Icon = DialogViewsState.MainWindow.Icon;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                var result = window.ShowDialog();
                // Only a true dialog result builds the commands. A false or null result leaves
                // listAllCommands and deletedFilesBuilder untouched, and nothing is sent.
                if (result.HasValue ? result.GetValueOrDefault() : false)
                {
                    isDeleteSdCardContent = true;
                    // The selection lives in the window's view model, so it is read before Close.
                    var viewModelwindow = window.DataContext as WindowDeleteSdCardImagesViewModel;
                    OnExecuteDeleteFilesOnSdCard(viewModelwindow);
                }
                window.Close();
                // The send starts 60 ms after the dialog closes, on its own worker.
                await Task.Delay(60);
                if (isDeleteSdCardContent)
                {
                    SendCommandToDeleteImagefromSDCard();
                }
            };

            m_WorkerSdCardContent.RunWorkerAsync(AppDataContext.MainViewModel);
        }


        /// <param name="viewModel"></param>
        private void OnExecuteDeleteFilesOnSdCard(WindowDeleteSdCardImagesViewModel viewModel)
        {
            // Starts from an empty command list and summary, so a previous selection is not sent
            // again.
            if (listAllCommands == null)
            {
                listAllCommands = new List<Interfaces.V1.ComUSB.IRecordCmd>();
            }
            deletedFilesBuilder = "";
            listAllCommands?.Clear();
            var tempDir = AppDataContext.BrarerixApp.BrarerixAppConfigData.TempDirectory;
            // The temp path is upper-cased to match the upper-cased file paths in the prefix strip
            // below.
            tempDir = tempDir.ToUpper();
            int packetId = 0;
            foreach (var directoryCh17 in viewModel.Directories)
            {
                foreach (var fileObject in directoryCh17.Children)
                {
                    // Children that are not FileCh17, and files that are not selected, produce no
                    // commands.
                    var fileCh17 = fileObject as FileCh17;
                    if (fileCh17 == null || !fileCh17.IsSelected)
                    {
                        continue;
                    }
                    var fileFullPath = fileCh17.FullPath.ToUpper();
                    // Strips the temp prefix to get the device-relative path. Example: with temp
                    // directory C:\Temp, the file C:\Temp\App\Images\IMG1.jpg becomes
                    // APP\IMAGES\IMG1.JPG, and its partner becomes APP\IMAGES\IMG1.CON. A path
                    // outside the temp directory keeps its full form.
                    fileFullPath = fileFullPath.Replace(tempDir + "\\", "");
                    var filePath = Path.GetDirectoryName(fileFullPath);
                    var fileConfName = Path.GetFileNameWithoutExtension(fileFullPath) + ".CON";
                    fileConfName = Path.Combine(filePath, fileConfName);
                    // packetId goes by reference into each call and is incremented after it. The
                    // image and .CON commands of every file therefore take their ids from one
                    // running counter.
                    var cmd = CommandFactoryGroup2.GetCommandDeleteGivenFile_2_27(fileFullPath, ref packetId);
                    packetId++;
                    listAllCommands.Add(cmd);
                    cmd = CommandFactoryGroup2.GetCommandDeleteGivenFile_2_27(fileConfName, ref packetId);
                    listAllCommands.Add(cmd);
                    packetId++;
                    deletedFilesBuilder += "    +" + fileFullPath + "\n";
                    deletedFilesBuilder += "    +" + fileConfName + "\n";
                }
            }
        }


        /// <summary>
        /// Checks the preconditions again before sending, since the selection dialog may have been
        /// open for some time.
        /// </summary>
        private void SendCommandToDeleteImagefromSDCard()
        {
            if (!ArePreconditionFullfilled())
            {
                return;
            }

            var BrarerixDevice = AppDataContext.MainViewModel?.CurrentConnectedDevice;
            // hasFeatures is null when there is no device or no version, and that case goes on to
            // send. Only a known version for which IsVersionLater("1.1.11") is false stops here,
            // with no message.
            var hasFeatures = BrarerixDevice?.SwCurrentVersionNo?.IsVersionLater("1.1.11")
                                        ?? null;
            if (hasFeatures.HasValue && !hasFeatures.Value)
            {
                return;
            }
            m_WorkerDeleteImageFiles = new BrarerixBackgroundWorker(AppDataContext.MainViewModel);
            m_WorkerDeleteImageFiles.DoWork += delegate (object senderArgs02, DoWorkEventArgs eventProp02)
            {
                // Packet ids, buffered binary data and logged USB errors from earlier exchanges
                // are cleared before the batch is sent.
                ResponseGroup2GlobalMonitor.ClearAllPacketIds();
                ResponseGroup2GlobalMonitor.ClearIncomingBinaryData();
                UsbCommLogErrorRecorder.ClearAll();
                var t = DialogIoc.Instance.Resolve<Communication.IHydrometteUSBComService>();
                // The whole listAllCommands batch goes in one call.
                t.SendCommandsToHydrometteCH17(m_WorkerDeleteImageFiles, eventProp02, listAllCommands);
                System.Threading.Thread.Sleep(10);

            };

            m_WorkerDeleteImageFiles.RunWorkerCompleted += delegate (object senderArgs03, System.ComponentModel.RunWorkerCompletedEventArgs eventProp03)
            {
                m_WorkerDeleteImageFiles.DoWork -= delegate (object senderArgs02, DoWorkEventArgs eventProp02)
                {

                };
                m_WorkerDeleteImageFiles.RunWorkerCompleted -= delegate (object senderArgs02, System.ComponentModel.RunWorkerCompletedEventArgs eventProp02)
                {

                };
                // The summary lists every path from deletedFilesBuilder under the header text. It
                // is shown once the worker completes, with no check of eventProp03.Cancelled.
                var test = deletedFilesBuilder;
                var theTitle = DraveLio.Core.Resources.Resources.TextFilesDeletedHeader;
                var theInfo = Core.Resources.Resources.TextDeleteFilesFromHydrometteCH17 + "\n" + test;
                MessageBoxExit.ShowWarning(theTitle, DialogViewsState.MainWindow, theInfo);

            };

            m_WorkerDeleteImageFiles.RunWorkerAsync(AppDataContext.MainViewModel);
        }



        #endregion


        #region Private Fields

        /// <summary>
        /// Worker for the delete batch, replaced on each SendCommandToDeleteImagefromSDCard call.
        /// </summary>
        private Interfaces.V1.Utilities.BrarerixBackgroundWorker m_WorkerDeleteImageFiles;
        /// <summary>
        /// Worker for the read flows. ShowHydrometteSdCardContent and OnDeleteImageFromHydromette
        /// each assign a new one, and their handlers reach it through this field.
        /// </summary>
        private Interfaces.V1.Utilities.BrarerixBackgroundWorker m_WorkerSdCardContent;

        #endregion
    }
}
