/*
 * Builds the group 2 USB request commands (2/11 directory reads, 2/12 chunked file reads, 2/13)
 * and keeps the static state these exchanges share across all callers. Directory responses are
 * merged into one shared ResponseCmd210 through AddSDCardDirectory and AddReceivedError.
 * GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11 turns the stored paths into 2/11 requests, and
 * GetContentOfRelatedFileName_CMD_2_12 splits a file into 2/12 read requests whose packet ids come
 * from one shared counter. Filter methods decide which files are fetched.
 * DecipherIcomingResponseCommand stores the device-identity response and sets the connected device
 * from its serial number.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom.CommandHandlers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace DraveLio.LibUsbCom
{
    public class CommandFactoryGroup2Handler
    {

        /// <summary>
        /// Resolved from DialogIoc on every access rather than cached, so each use gets whatever
        /// the container returns at that moment.
        /// </summary>
        private static IHydrometteCH17Service Service { get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); } }
        public CommandFactoryGroup2Handler()
        {

        }

        /// <summary>
        /// All state here is static, so every caller shares these lists and the counter;
        /// ClearAllGlobalList and the Clear methods empty them between transfers.
        /// </summary>
        private static List<ResponseCmd211> m_listeOfResponseCmd211 = new List<ResponseCmd211>();
        private static List<ResponseCmd212> m_listeOfResponseCmd212 = new List<ResponseCmd212>();
        private static ResponseCmd210 m_listeResponseCmd210 = new ResponseCmd210();
        /// <summary>
        /// Next packet id for 2/12 commands; the 2/12 builder registers it with
        /// ResponseGroup2GlobalMonitor and increments it once per command, and PacketId reads and
        /// writes this same value.
        /// </summary>
        private static int m_PacketIdCmd212 = 0;
        /// <summary>
        /// Incremented by CanFileBeDownlable for every file it accepts, whatever the file type, and
        /// never reset in this class.
        /// </summary>
        public static int CounterImagesFoundFromSDCard { get; set; }

        public static DoWorkEventArgs DoWorkEventArgs { get; set; }
        public static bool IsCh17DeviceRebootedAfterImportOrExport { get; set; }

        public static bool IsConnectedDevicePropertiesAlreadyRetrieved { get; set; }
        public static ResponseCmd210 ListeOfResponseCmd210
        {
            get => m_listeResponseCmd210;
            set => m_listeResponseCmd210 = value;
        }
        public static List<ResponseCmd211> ListeOfResponseCmd211
        {
            // Recreated if a caller set the list to null, so readers never receive null.
            get
            {
                if (m_listeOfResponseCmd211 == null)
                {
                    m_listeOfResponseCmd211 = new List<ResponseCmd211>();
                }
                return m_listeOfResponseCmd211;
            }
            set => m_listeOfResponseCmd211 = value;
        }
        public static List<ResponseCmd212> ListeOfResponseCmd212
        {
            get
            {
                if (m_listeOfResponseCmd212 == null)
                {
                    m_listeOfResponseCmd212 = new List<ResponseCmd212>();
                }
                return m_listeOfResponseCmd212;
            }
            set => m_listeOfResponseCmd212 = value;
        }
        public static int MAXIMUMIMAGESTOBEDOWNLOADEDFROMSDCARD => 2;
        public static int PacketId
        {
            get => m_PacketIdCmd212;
            set => m_PacketIdCmd212 = value;
        }

        /// <summary>
        /// Holds the last response passed to SetDecipherPelnonoDevice, even when it is not a
        /// ResponseCmd32; GetCurrentlyConnectedDevice reads it back.
        /// </summary>
        public static AUsbCommand ResponseCmd32 { get; private set; } = null;

        public static bool ShouldExcludAllImagesFiles { get; set; }

        public static void AddCommandResponseCmd210(ResponseCmd210 incomingCommand)
        {
            // A null response or null Paths does nothing; otherwise each path is added to the
            // stored ResponseCmd210, and nothing is added if that is null.
            if (incomingCommand == null || incomingCommand.Paths == null)
            {
                return;
            }

            foreach (HostDirectory decipherCmd in incomingCommand.Paths)
            {
                ListeOfResponseCmd210?.AddSDCardDirectory(decipherCmd);
            }
        }

        public static bool CanFileBeDownlable(FileItemPelnono fileItemName)
        {
            var retVal = false;
            if (fileItemName == null || string.IsNullOrEmpty(fileItemName.Name))
            {
                return false;
            }

            // The extension keeps its dot and is lower-cased, e.g. "Data.CSV" gives ".csv", so the
            // task lists are matched in that form.
            string fileExt = Path.GetExtension(fileItemName.Name);
            fileExt = fileExt.ToLower();

            try
            {
                retVal = false;
                // Import and Export each check their own allowed-extension list; any other action
                // accepts every named file.
                if (AppDataContext.MainViewModel.CurrentUsbCommunicationAction == EUsbCommunicationAction.Import)
                {
                    retVal = AppDataContext.LISTE_FILES_TASK_IMPORT.Contains(fileExt);
                }
                else if (AppDataContext.MainViewModel.CurrentUsbCommunicationAction ==
                         EUsbCommunicationAction.Export)
                {
                    retVal = AppDataContext.LISTE_FILES_TASK_EXPORT.Contains(fileExt);
                }
                else
                {
                    retVal = true;
                }

                //Image Calculation
                if (retVal)
                {
                    // Side effect: each accepted call bumps the counter, so checking one file
                    // twice counts it twice.
                    CounterImagesFoundFromSDCard++;
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and the result computed so far is returned,
                // which is false if the list lookup itself threw.
                BrarerixLogger.LogBook.LogEntry(nameof(CanFileBeDownlable), ex);
            }

            return retVal;
        }

        public static void ClearAllGlobalList()
        {
            // Clears directly on the calling thread, unlike ClearResponseCmd211 and
            // ClearResponseCmd212.
            ListeOfResponseCmd211.Clear();
            ListeOfResponseCmd212.Clear();
        }

        public static void ClearResponseCmd211()
        {
            try
            {
                // From a background thread the clear is handed to AppDataContext.BeginInvoke
                // instead of running inline; on any other thread it runs immediately.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        ListeOfResponseCmd211.Clear();
                    }));
                }
                else
                {
                    ListeOfResponseCmd211.Clear();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("CMainHandleDataExchangeCom_constructor().m_lastReceiveCmd", ex);
            }
        }

        public static void ClearResponseCmd212()
        {
            try
            {
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        ListeOfResponseCmd212.Clear();
                    }));
                }
                else
                {
                    ListeOfResponseCmd212.Clear();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("CMainHandleDataExchangeCom_constructor().m_lastReceiveCmd", ex);
            }
        }

        public static List<IRecordCmd> GetContentOfRelatedFileName_CMD_2_12(string directory, FileItemPelnono fileItem)
        {
            var ListRecordCmd212 = new List<IRecordCmd>();
            var task = -1;
            // Default chunk size for each 2/12 request; image files replace it below.
            var maximumNumberOfAsciiBytesToBeReadOrWritten = AppDataContext.DataTransfer.GetMaximumNumberOfAsciiBytesToBeReadOrWritten();

            //No content if the file is null or empty
            if (fileItem == null || fileItem.Size == 0)
            {
                // A null or zero-size file records an E1008 error and returns an empty list
                // without touching the packet counter.
                var localizedInformation = string.Format(Resources.TextEmptyFileMessage, fileItem?.Name);
                var resourceKeyInformation = string.Format(Resources.TextEmptyFileMessage, fileItem?.Name);
                UsbCommLogErrorRecorder.AddMessageItem(EnErrorCode.E1008EmptyFile,
                    localizedInformation, resourceKeyInformation);
                return ListRecordCmd212;
            }


            var leftToTransferInBytes = fileItem.Size;
            ulong offset = 0;

            var fileExtension = Path.GetExtension(fileItem.Name);
            // ".png", ".jpg" and ".bmp" files use the binary chunk size when the device's software
            // version is later than 1.0.6, and a fixed 3072 bytes otherwise, including when no
            // version is known.
            if (!string.IsNullOrEmpty(fileExtension) && (fileExtension.ToLower() == ".png" || fileExtension.ToLower() == ".jpg" || fileExtension.ToLower() == ".bmp"))
            {
                if (AppDataContext.MainViewModel?.CurrentConnectedDevice?.SwCurrentVersionNo is { } versionStr &&
                    SoftwareExtensionUtilities.IsVersionLater(versionStr, "1.0.6") == true)
                {
                    maximumNumberOfAsciiBytesToBeReadOrWritten = AppDataContext.DataTransfer.GetMaximumNumberOfBytesBinary();
                }
                else
                {
                    maximumNumberOfAsciiBytesToBeReadOrWritten = 3072;
                }
            }

            // Integer division plus one, e.g. Size 10000 with a 4096 chunk gives 2 + 1 = 3, and
            // Size 8192 also gives 3.
            var iTotalItemToBeRead = (int)(leftToTransferInBytes / maximumNumberOfAsciiBytesToBeReadOrWritten) + 1;

            // The current counter value, which becomes the id of this file's first 2/12 command,
            // is registered against the file name before any command increments it.
            ResponseGroup2GlobalMonitor.AddKeyPacketId(m_PacketIdCmd212, fileItem.Name);


            // For a single-chunk file the read length becomes the exact file size, e.g. Size 1000
            // reads 1000 bytes.
            if (iTotalItemToBeRead == 1)
            {
                task = 2;
                maximumNumberOfAsciiBytesToBeReadOrWritten = leftToTransferInBytes;
            }


            int iter = 0;
            // Every loop command uses task 3, except that a single-chunk file's only command uses
            // task 1; the task 2 set above is overwritten.
            for (iter = 0; iter < iTotalItemToBeRead; iter++)
            {
                if (iter == 0)
                {
                    task = 3;
                }

                if (iTotalItemToBeRead == 1)
                {
                    task = 1;
                }

                FillListOfSRecordWithCommands(directory, task, fileItem, ListRecordCmd212, ref offset, iter,
                    maximumNumberOfAsciiBytesToBeReadOrWritten);
            }

            // A multi-chunk file gets one extra command with task 2 and iter equal to the count,
            // e.g. Size 10000 with a 4096 chunk gives task 3 at offsets 0, 4096 and 8192, then
            // task 2 at offset 12288.
            if (iTotalItemToBeRead > 1)
            {
                if (iter == iTotalItemToBeRead)
                {
                    task = 2;
                }

                FillListOfSRecordWithCommands(directory, task, fileItem, ListRecordCmd212, ref offset, iter,
                    maximumNumberOfAsciiBytesToBeReadOrWritten);
            }

            return ListRecordCmd212;
        }

        public static IBrarerixDevice GetCurrentlyConnectedDevice()
        {
            // Null when no response was stored or the stored one is not a ResponseCmd32; null is
            // then returned without a lookup.
            ResponseCmd32 macResponseCmd32 = ResponseCmd32 as ResponseCmd32;

            IBrarerixDevice brarerixDevice = null;
            if (macResponseCmd32 != null)
            {
                brarerixDevice = Service.FindDeviceBySerialNumber(macResponseCmd32.serialNumber);
            }

            return brarerixDevice;
        }

        public static List<IRecordCmd> GetListOfImagesFilesOnlyConfig_CMD_2_13()
        {
            List<IRecordCmd> ListRecordCmd212 = new List<IRecordCmd>();
            // A single 2/13 command with an empty payload and packet id 0.
            var cmd213 = new HydroCH17Command(2, 13, "", 0);
            ListRecordCmd212.Add(cmd213);

            return ListRecordCmd212;
        }

        public static List<IRecordCmd> GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11(long givenPacketId = 0)
        {
            List<IRecordCmd> ListRecordCmd210 = new List<IRecordCmd>();

            string m_dirDownloadContent = "";
            // Packet ids run consecutively from givenPacketId, one per stored path, e.g. 5 paths
            // starting at 10 get 10 to 14.
            var iteratePackId = givenPacketId;
            if (ListeOfResponseCmd210.Paths != null)
            {
                foreach (HostDirectory macHostDirectory in ListeOfResponseCmd210.Paths)
                {
                    // Each backslash becomes '<' in the stored HostDirectory itself, so the shared
                    // list keeps the converted path after this call.
                    macHostDirectory.Directory = macHostDirectory.Directory.Replace(@"\", "<");
                    var json = "{\"Path\":\"" + macHostDirectory.Directory + "\"}";

                    HydroCH17Command cmd210 = new HydroCH17Command(2, 11, json, iteratePackId);
                    iteratePackId++;
                    ListRecordCmd210.Add(cmd210);
                    m_dirDownloadContent = cmd210.TransmitCommandFromHost + "\n" + m_dirDownloadContent;
                }
            }

            return ListRecordCmd210;
        }

        public static List<IRecordCmd> GetSpecifiedFileContentFromSDCARDToHost_CMD_2_11(string directory,
            int packetId = 0)
        {
            List<IRecordCmd> ListRecordCmd210 = new List<IRecordCmd>();

            string m_dirDownloadContent = "";

            // Same conversion and JSON as the overload above, but for one directory given by the
            // caller, with the given packet id.
            directory = directory.Replace(@"\", "<");
            var json = "{\"Path\":\"" + directory + "\"}";

            HydroCH17Command cmd210 = new HydroCH17Command(2, 11, json, packetId);
            packetId++;
            ListRecordCmd210.Add(cmd210);
            m_dirDownloadContent = cmd210.TransmitCommandFromHost + "\n" + m_dirDownloadContent;

            return ListRecordCmd210;
        }

        public static bool IsFileSizeOK(FileItemPelnono fileItem)
        {
            if (fileItem == null || string.IsNullOrEmpty(fileItem.Name))
            {
                return false;
            }

            // Checks the name, not the size: the base name may have at most 8 characters, e.g.
            // "ABCDEFGH.TXT" passes and "ABCDEFGHI.TXT" fails.
            var filename = Path.GetFileNameWithoutExtension(fileItem.Name);
            return filename.Length <= 8;
        }

        public static IBrarerixDevice SetDecipherPelnonoDevice(AUsbCommand response) => DecipherIcomingResponseCommand(response);

        public static bool ShouldFilterAllImagesFiles(FileItemPelnono FileItemName)
        {
            var retVal = false;
            // Active only when ShouldExcludAllImagesFiles is set; the match is a substring test on
            // the lower-cased name, so "a.jpg.txt" also counts as an image.
            if (ShouldExcludAllImagesFiles)
            {
                var filename = FileItemName.Name.ToLower();
                retVal = filename.Contains(".jpg") || filename.Contains(".bmp") || filename.Contains(".png");
            }
            return retVal;
        }

        internal static void AddReceivedError(ResponseCmd210 decipherCmd)
        {
            if (decipherCmd == null || decipherCmd.Errors == null)
            {
                return;
            }
            foreach (EnErrorCode hostDirectory in decipherCmd.Errors)
            {
                // Appends to the shared ResponseCmd210 errors, so errors from several responses
                // accumulate until that object is replaced.
                ListeOfResponseCmd210.Errors.Add(hostDirectory);
            }
        }

        internal static void AddSDCardDirectory(ResponseCmd210 decipherCmd, int commandId)
        {
            if (decipherCmd == null || decipherCmd.Paths == null)
            {
                return;
            }
            foreach (HostDirectory hostDirectory in decipherCmd.Paths)
            {
                ListeOfResponseCmd210.AddSDCardDirectory(hostDirectory);
            }
            // Command id 26 also records every path as a subdirectory, after it has been added as
            // an SD card directory.
            if (commandId == 26)
            {
                foreach (HostDirectory hostDirectory in decipherCmd.Paths)
                {
                    ListeOfResponseCmd210.AddToSubDirectories(hostDirectory);
                }
            }
            AddReceivedError(decipherCmd);
        }

        private static IBrarerixDevice DecipherIcomingResponseCommand(AUsbCommand response)
        {
            IBrarerixDevice device = null;
            // Stored before the type check, so GetCurrentlyConnectedDevice later sees this
            // response even when it is not a ResponseCmd32.
            CommandFactoryGroup2Handler.ResponseCmd32 = response;
            ResponseCmd32 macResponseCmd32 = ResponseCmd32 as ResponseCmd32;
            try
            {
                if (macResponseCmd32 == null)
                {
                    // A response that is not a ResponseCmd32 clears the connected device.
                    AppDataContext.MainViewModel.SetCurrentConnectedDevice(null);
                }
                // With no BrarerixApp the connected device is left unchanged and null is returned.
                if (macResponseCmd32 != null && AppDataContext.BrarerixApp != null)
                {
                    macResponseCmd32.DateTimeLastUsbConnection = DateTime.Now;
                    // A found device gets its firmware properties refreshed from the response; the
                    // connected device is set even when the lookup returns null.
                    device = Service.FindDeviceBySerialNumber(macResponseCmd32.serialNumber, true);
                    if (device != null)
                    {
                        device.UpdateDeviceFirmwarePropeties(macResponseCmd32);
                    }

                    AppDataContext.MainViewModel.SetCurrentConnectedDevice(device);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the device found so far, possibly null, is returned.
                BrarerixLogger.LogBook.LogEntry("SetDecipherPelnonoDevice(1)", ex);
            }
            return device;
        }

        private static void FillListOfSRecordWithCommands(string directory, int task, FileItemPelnono itemFile,
            List<IRecordCmd> listeRecordedData, ref ulong Offset, int iter, ulong maxBytesToBeReadFromDevice)
        {
            try
            {
                if (itemFile == null)
                {
                    return;
                }

                // A zero chunk size or an empty file adds no command and leaves the packet counter
                // and Offset unchanged.
                if (maxBytesToBeReadFromDevice == 0 || itemFile.Size == 0)
                {
                    return;
                }

                // Used only in the progress text, e.g. Size 10000 with a 4096 chunk gives 2, shown
                // as "(iter/3)".
                var TotalItemPages = (int)(itemFile.Size / maxBytesToBeReadFromDevice);

                var fileName = itemFile.Name;
                var fileNameMod = fileName.Replace(@"\", "<");
                // Only the file name has its backslashes turned into '<'; the directory is
                // inserted as given, producing for example {"Path":"...", "task":3,
                // "File":"A.CSV", "Offset":0, "NReadBytes":4096}.
                var json = "{\"Path\":\"" + directory + "\", \"task\":" + task + ", \"File\":\"" + fileNameMod +
                           "\", \"Offset\":" + Offset + ", \"NReadBytes\":" + maxBytesToBeReadFromDevice + "}";

                HydroCH17Command recordedFileData = new HydroCH17Command(2, 12, json, m_PacketIdCmd212);
                if (itemFile.IsSnapShotFile())
                {
                    recordedFileData.ItemDescription = $"{fileName} ({iter}/{TotalItemPages + 1}) - {itemFile.ImageIndex}/{FileItemPelnono.TotalImages} {Resources.strTextImages} ...";
                }
                else
                {
                    recordedFileData.ItemDescription = $"{fileName} ({iter}/{TotalItemPages + 1})";
                }

                // Files over 50000 bytes are also marked as snapshot image files, whatever their
                // type.
                if (itemFile.IsSnapShotImageBinaryFile() || itemFile.Size > 50000)
                {
                    recordedFileData.IsSnapShotImageFile = true;
                }

                // Each added command consumes one packet id, so ids stay distinct across files
                // until PacketId is reset.
                m_PacketIdCmd212++;
                listeRecordedData.Add(recordedFileData);
                // Offset is set from iter rather than added to, so a 4096 chunk at iter 2 leaves
                // 12288 for the next call.
                Offset = maxBytesToBeReadFromDevice * ((ulong)iter + 1);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("FillListOfSRecord(304WED)", ex);
            }
        }
    }
}
