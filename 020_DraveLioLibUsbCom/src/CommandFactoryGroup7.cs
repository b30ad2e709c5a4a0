/*
 * Builds the group-7 commands that mirror a local APP tree onto the device's SD card: directory
 * creation (7/2), file upload (7/3), language data (7/10), and single init, read and delete
 * commands. Upload payloads are a JSON header, then the SEPARATOR_DATA_PAYLOAD character, then the
 * file text. Files larger than the transfer block size are cut into several 7/3 frames. Device
 * paths are prefixed with 0:\ and then have every backslash turned into '<'. Frame ids are
 * threaded through ref parameters or running counters, so commands added to one list get
 * increasing ids, and GetContentOfRelatedFileName_CMD_7_3 inserts group-3 reset commands after
 * every tenth uploaded file.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom.CommandHandlers;
using DraveLio.LibUsbCom.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// SYSTEM
    /// </summary>
    public class CommandFactoryGroup7
    {

        /// <summary>
        /// IsAnImageFile upper-cases the extension before the lookup, so entries must stay upper
        /// case and include the leading dot.
        /// </summary>
        public static readonly List<string> ImageExtensions = new List<string>() { ".JPG", ".JPE", ".BMP", ".GIF", ".PNG" };

        /// <summary>
        /// Marks where the JSON header of a 7/3 or 7/10 command ends and the raw data begins.
        /// </summary>
        private static char SEPARATOR_DATA_PAYLOAD = '\u0004';

        /// <summary>
        /// Appends exactly one 7/10 command and raises startFrameId by one through ref, so repeated
        /// calls on the same list produce consecutive frame ids.
        /// </summary>
        public static void AddHydrometteCh17Sprachen_7_10(ref int startFrameId, List<IRecordCmd> listCommands,
            string fortschritt, string sprachenDaten, int memorySlot, int spracheId, int fileIndex)
        {
            // Doubled braces give literal braces; memorySlot 2, spracheId 5 and fileIndex 0 yield
            // {"memSlot":2, "language":5, "fileIndex":0}, then the separator, then sprachenDaten.
            var commandData = $"{{\"memSlot\":{memorySlot.ToString()}, \"language\":{spracheId.ToString()}, \"fileIndex\":{fileIndex}}}{SEPARATOR_DATA_PAYLOAD}{sprachenDaten}";
            var item = new HydroCH17Command(7, 10, commandData, startFrameId);
            item.ItemDescription = fortschritt;
            item.ItemDescriptionAdd = fortschritt;
            listCommands.Add(item);
            startFrameId++;
        }

        /// <summary>
        /// Creates the commands to create all directories below APP on the sdcard.
        /// </summary>
        /// <returns>The commands to create the directories</returns>
        public static List<IRecordCmd> GetCommandCreateDirectoriesOnSDCardIfNoExists_CMD_7_2(string mainDirectory)
        {
            var listCommands = new List<IRecordCmd>();
            //first we have to create all diretories on the sdcard! - deep inspection - 
            var listAllDirectories = new List<string>();

            var mainAppDirectory = System.IO.Path.Combine(mainDirectory, "APP");
            // Walks every subdirectory under mainDirectory\APP recursively; if APP does not exist,
            // GetDirectories throws.
            foreach (var item in Directory.GetDirectories(mainAppDirectory, "*.*", SearchOption.AllDirectories))
            {
                var absolutPath = item;
                if (!string.IsNullOrEmpty(absolutPath))
                {
                    // Strips the "<mainDirectory>\APP\" prefix, e.g. "D:\Data\APP\PIC\SNAPS"
                    // becomes "PIC\SNAPS"; any directory whose relative path contains EEPROM in
                    // any case is skipped.
                    absolutPath = absolutPath.Replace(mainAppDirectory + "\\", "");
                    if (!listAllDirectories.Contains(absolutPath) && !absolutPath.ToUpper().Contains("EEPROM"))
                    {
                        listAllDirectories.Add(System.IO.Path.Combine("APP", absolutPath));
                    }
                }
            }
          
            for (int i = 0; i < listAllDirectories.Count; i++)
            {
                // for the CH17 0:\<file> is only allowed, because we connect an sdcard
                var pathItem = listAllDirectories[i];//relativ path
                // Example: "APP\PIC\SNAPS" becomes "0:\APP\PIC\SNAPS" and then "0:<APP<PIC<SNAPS";
                // the frame index is the list position i.
                pathItem = System.IO.Path.Combine("0:\\", pathItem);
                pathItem = pathItem.Replace("\\", "<");// we have to do this due to handle transportation problems if we use \\ without <

                string commandData = "{\"Path\":\"" + pathItem + "\"}";
                var item = new HydroCH17Command(7, 2, commandData, i);
                // The description reverses the substitution and drops the drive prefix, showing
                // "APP\PIC\SNAPS".
                item.ItemDescription = pathItem;
                item.ItemDescription = item.ItemDescription.Replace("<", "\\");
                item.ItemDescription = item.ItemDescription.Replace("0:\\", "");
                listCommands.Add(item);
            }

            return listCommands;
        }

        public static List<IRecordCmd> GetCommandInitializeExportTask_7_5()
        {
            var listCommands = new List<IRecordCmd>();
            var dataContent = "";
            // Single 7/5 command with an empty payload at frame 0.
            var item = new HydroCH17Command(7, 5, dataContent, 0);
            listCommands.Add(item);
            return listCommands;
        }

        public static List<IRecordCmd> GetCommandsDeleteAllGivenFilesFromSDCard_CMD_7_7()
        {
            var listCommands = new List<IRecordCmd>();

            // Two 7/7 commands with empty payloads that differ only in frame index, 0 and then 1.
            var item = new HydroCH17Command(7, 7, "", 0);
            listCommands.Add(item);

            item = new HydroCH17Command(7, 7, "", 1);
            listCommands.Add(item);

            return listCommands;
        }

        /// <summary>
        /// Upload files to sdcard
        /// </summary>
        /// <returns>The command to get the uploaded file contents</returns>
        public static List<IRecordCmd> GetContentOfRelatedFileName_CMD_7_3(string mainDirectory)
        {
            // countCommand counts the files that reach the upload step since the last reset batch,
            // and index is the running frame id shared with reset commands.
            var countCommand = 0;
            var index = 0;
            var dataContent = "";
            // Block limit used both for the single-frame decision and as the chunk length when a
            // file is split.
            var maxBLockSize = (int)AppDataContext.DataTransfer.GetMaximumNumberOfAsciiBytesToBeReadOrWritten();
            List<IRecordCmd> listCommands = new List<IRecordCmd>();
            // All files under APP, recursively, sorted by size with the smallest first, so small
            // files are queued first.
            List<string> filesList = Directory.GetFiles(System.IO.Path.Combine(mainDirectory, "APP"), "*.*", SearchOption.AllDirectories).OrderBy(file => new System.IO.FileInfo(file).Length).ToList().ToList();

            foreach (var filePath in filesList)
            {
                try
                {
                    var extension = System.IO.Path.GetExtension(filePath);//including dot
                    extension = extension.ToLower();

                    var newFileNameWithExtension = System.IO.Path.GetFileName(filePath);
                    var newFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(filePath);

                    // CHECK GIVEN FIELD IS NOT TO SHORTTTTTTTTTTT
                    // EVERY FILE MUST HAVE A NAME WITH A MINIMUM LENGTH OF 2
                    if (!string.IsNullOrEmpty(newFileNameWithoutExtension) && newFileNameWithoutExtension.Length < 2)
                    {
                        var messageRead = string.Format(DraveLio.Core.Resources.Resources.TextShortFileFileMessage, newFileNameWithExtension);
                        UsbCommLogErrorRecorder.AddMessageItem(EnErrorCode.ERROR_SHORTNAMES_NOT_ALLOWED, messageRead, messageRead);
                    }
                    var fileExtension = System.IO.Path.GetExtension(filePath);
                    if (newFileNameWithExtension.ToUpper().Contains("DIALOGCF.GAN"))
                        continue;// file already uploaded

                    if (newFileNameWithExtension.ToUpper().Contains("IMAGES.TXT"))
                        continue;// file already uploaded

                    // extension is already lower-cased, so ".con" matches any case.
                    if (newFileNameWithExtension.ToUpper().Contains("SNAP") && extension.Equals(".con"))
                    {
                        continue;
                    }

                    //dont export images jpb or something like that   
                    if (newFileNameWithExtension.ToUpper().Contains("CUSTOMIMAGESMETADATA.JSON"))
                    {
                        continue;
                    }

                    if (IsAnImageFile(fileExtension))
                        continue; // dont export images

                    var newDirectoryRel = System.IO.Path.GetDirectoryName(filePath);
                    // Made relative to mainDirectory rather than APP, so the result keeps its
                    // leading "APP\" segment.
                    newDirectoryRel = newDirectoryRel.Replace(mainDirectory + "\\", "");

                    var protoDir = newDirectoryRel.Clone() as String;

                    if (protoDir.ToUpper().Contains("EEPROM"))
                        continue;

                    if (protoDir.ToUpper().Contains("APP\\\\EEPROM"))
                        continue;

                    //we have to add the start location
                    // relativ       :  0:\Middleware\UsbStorage\APP\PIC\SNAPS
                    // should become :  <missing>0:\Middleware\UsbStorage\APP\PIC\SNAPS (as an example)
                    newDirectoryRel = System.IO.Path.Combine("0:\\", newDirectoryRel);
                    newDirectoryRel = newDirectoryRel.Trim();
                    // Example: "APP\PIC" becomes "0:\APP\PIC" and then "0:<APP<PIC" for the Path
                    // field.
                    newDirectoryRel = newDirectoryRel.Replace("\\", "<");

                    var result = false;
                    // During an upload task the extension must appear in LISTE_FILES_TASK_IMPORT,
                    // and a .jpg is accepted only when ResponseGroup2GlobalMonitor does not
                    // already list its name; any other action uses LISTE_FILES_TASK_EXPORT.
                    if (AppDataContext.MainViewModel.CurrentUsbCommunicationAction == EUsbCommunicationAction.UPLOAD_TASK)
                    {
                        result = AppDataContext.LISTE_FILES_TASK_IMPORT.Contains(extension);

                        if (extension.Equals(".jpg"))
                        {
                            result = !ResponseGroup2GlobalMonitor.ContainsGivenFileName(newFileNameWithExtension);
                        }
                    }
                    else
                    {
                        result = AppDataContext.LISTE_FILES_TASK_EXPORT.Contains(extension);
                    }

                    if (!result)
                        continue;// dont export this file

                    // Files whose text reads as empty produce no command.
                    dataContent = File.ReadAllText(filePath);
                    //realy FROM FILE
                    if (string.IsNullOrEmpty(dataContent))
                        continue;

                    if (String.Equals(extension, ".mes", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // For .mes files, the devSerNum value is overwritten with the connected
                        // device's serial number when one is known; otherwise the file text is
                        // sent unchanged.
                        var testData = AppDataContext.MainViewModel?.CurrentConnectedDevice?.DeviceSerialNumber;
                        if (!string.IsNullOrEmpty(testData))
                        {
                            dataContent = JsonExtensions.ReplacePath(dataContent, "$.devSerNum", testData);
                        }
                    }


                    FileInfo fileInfo = new FileInfo(filePath);
                    long fileSize = fileInfo.Length;

                    // The ASCII round trip replaces every non-ASCII character with '?', and null
                    // characters are then removed.
                    dataContent = Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(dataContent));
                    dataContent = SerializerUtils.RemoveNullString(dataContent);

                    var command = "";
                    // Built from protoDir, the directory before the 0:\ prefix was added, e.g.
                    // "0:<APP<PIC<a1.txt".
                    var fileNameCommand = System.IO.Path.Combine(protoDir, System.IO.Path.GetFileName(filePath));
                    fileNameCommand = System.IO.Path.Combine("0:\\", fileNameCommand);
                    fileNameCommand = fileNameCommand.Replace("\\", "<");

                    var charCount = dataContent.Length;

                    countCommand++;
                    //add file error fix
                    if (fileSize <= maxBLockSize)
                    {
                        command = "{\"File\":\"" + fileNameCommand + "\", \"Path\":\"" + newDirectoryRel + "\", \"task\":" + 0.ToString() + ", \"NReadBytes\":" + fileSize + "}" + SEPARATOR_DATA_PAYLOAD + dataContent;
                        // Incremented before use, so the first single-frame file gets frame id 1.
                        index++;
                        var item = new HydroCH17Command(7, 3, command, index);
                        item.ItemDescription = fileNameCommand;
                        item.ItemDescription = item.ItemDescription.Replace("<", "\\");
                        item.ItemDescription = item.ItemDescription.Replace("0:\\", "");
                        item.ItemDescriptionAdd = $"{item.ItemDescription} (1/1)";
                        listCommands.Add(item);
                    }
                    else
                    {
                        //if file is bigger than the maximum block size we have to split
                        AddBiggerFileCommand(index++, mainDirectory, newDirectoryRel, fileNameCommand, dataContent, listCommands, filePath);
                    }

                    // After every tenth counted file, the group-3 reset commands (3/4, 3/5) are
                    // appended starting at the next index. The split branch passes index++ by
                    // value, so the outer index advances by one however many frames the helper
                    // adds.
                    if (countCommand >= 10)
                    {
                        countCommand = 0;
                        index++;
                        CommandFactoryGroup3.GetCommandsResetSDCARDCmds_3_4_3_5(index).ForEach(cmd =>
                        {
                            listCommands.Add(cmd);
                        });
                    }
                }
                catch (Exception e)
                {
                    // A failure while handling one file is logged and that file is skipped; the
                    // loop moves on to the next file.
                    LogBook.LogEntry("read_files(3005QA)", e, "");
                }
            }
            return listCommands;
        }

        private static bool IsAnImageFile(string fileExtension)
        {

            // Null or empty extensions are not images; ".jpg" upper-cases to ".JPG" and matches,
            // while ".jpeg" does not match.
            if (string.IsNullOrEmpty(fileExtension))
            {
                return false;
            }
            if (ImageExtensions.Contains(fileExtension.ToUpper()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// REading files from sdcard
        /// </summary>
        /// <returns>The command to upload file contents</returns>
        public static List<IRecordCmd> GetContentOfRelatedFileName_CMD_7_4()
        {
            List<IRecordCmd> listCommands = new List<IRecordCmd>();
            var command = "";
            // Single 7/4 command with an empty payload at frame 0.
            var item = new HydroCH17Command(7, 4, command, 0);
            listCommands.Add(item);

            return listCommands;
        }

        // The two cases are (1) all data are in one ciecle and (2) all data uses more than one cycle]
        private static void AddBiggerFileCommand(int frameId, string mainDirectory,
            string newDirectoryRel, string fileNameRelativ, string dataContent, List<IRecordCmd> listCommands, string fileNameItem)
        {
            try
            {
                // Exceptions from splitting are logged and swallowed; any frames the helper added
                // before the failure stay in listCommands.
                AddBiggerFileCommandHelperFcn(frameId, mainDirectory, newDirectoryRel, fileNameRelativ, dataContent, listCommands, fileNameItem);
            }
            catch (Exception e)
            {
                LogBook.LogEntry("AddBiggerFileCommand(202-error)", e, "");
            }
        }
        // The two cases are (1) all data are in one ciecle and (2) all data uses more than one cycle]
        private static void AddBiggerFileCommandHelperFcn(int frameId, string mainDirectory, string newDirectoryRel,
            string fileNameRelativ, string dataContent, List<IRecordCmd> listCommands, string fileNameItem)
        {
            FileInfo fileInfo = new FileInfo(fileNameItem);

            string extension = fileInfo.Extension;

            var maxBLockSize = (int)AppDataContext.DataTransfer.GetMaximumNumberOfAsciiBytesToBeReadOrWritten();

            var directory = System.IO.Path.Combine(mainDirectory, "APP");
            directory = fileNameItem.Replace(directory + "\\", "");

            long sizeInBytesValue = fileInfo.Length;

            // Number of full blocks: 2500 bytes with a 1024 block gives nFile1 = 2, so characters
            // 0-1023 and 1024-2047 go in full frames and the remaining 452 go in the final frame.
            // If the converted string is shorter than the byte size suggests, Substring throws and
            // the wrapper logs it.
            int nFile1 = (int)(sizeInBytesValue / maxBLockSize);
            int task = 1;
            int equalBlockCount = 0;
            var dataContentBlock = "";
            var fileNameCommand = "";
            // if the remaining bits are greater than 1024 we have to cut this in slices
            //final frame is the reminder!
            HydroCH17Command item;

            //--------------------------------
            #region ONG CYCLE
            /////////HERE WE HAVE TO SPLIT THE FIRST N frames


            for (int internalframeId = 0; internalframeId < nFile1; internalframeId++)
            {
                equalBlockCount = internalframeId * maxBLockSize;

                dataContentBlock = dataContent.Substring(equalBlockCount, maxBLockSize);

                // task 0 marks the first frame of a file and task 1 marks each later frame; since
                // the helper runs only when the size exceeds the block, a task-0 frame always
                // comes first.
                if (internalframeId == 0)
                {//0 = erste Frame senden
                    task = 0;
                }
                else
                {//1 = weitere Pakete
                    task = 1;
                }

                fileNameCommand = "{\"File\":\"" + fileNameRelativ + "\", \"Path\":\"" + newDirectoryRel + "\", \"task\":" + task.ToString() + ", \"NReadBytes\":" + dataContentBlock.Length + "}" + SEPARATOR_DATA_PAYLOAD + dataContentBlock;
                equalBlockCount++;

                // frameId is raised before each frame, so the first frame uses the passed value
                // plus one.
                frameId++;
                item = new HydroCH17Command(7, 3, fileNameCommand, frameId);
                item.ItemDescription = fileNameRelativ;
                item.ItemDescription = item.ItemDescription.Replace("<", "\\");
                item.ItemDescription = item.ItemDescription.Replace("0:\\", "");
                // With nFile1 = 2 the labels read "(0/3)" and "(1/3)", and the final frame gets
                // "(2/3)".
                item.ItemDescriptionAdd = $"{item.ItemDescription} ({internalframeId}/{nFile1 + 1})";
                listCommands.Add(item);
            }
            #endregion
            //--------------------------------
            #region NEXT OF N CYCLE
            //last packet same as single SDCARD Command but with task=1

            frameId++;
            // The last frame is always task 1; for an exact multiple, e.g. 2048 bytes with a 1024
            // block, Substring returns an empty remainder and a frame with NReadBytes 0 is still
            // added.
            task = 1;
            equalBlockCount = nFile1 * maxBLockSize;
            dataContentBlock = dataContent.Substring(equalBlockCount);

            fileNameCommand = "{\"File\":\"" + fileNameRelativ + "\", \"Path\":\"" + newDirectoryRel + "\", \"task\":" + task.ToString() + ", \"NReadBytes\":" + dataContentBlock.Length + "}" + SEPARATOR_DATA_PAYLOAD + dataContentBlock;
            equalBlockCount++;

            item = new HydroCH17Command(7, 3, fileNameCommand, frameId);
            item.ItemDescription = fileNameRelativ;
            item.ItemDescription = item.ItemDescription.Replace("<", "\\");
            item.ItemDescription = item.ItemDescription.Replace("0:\\", "");
            item.ItemDescriptionAdd = $"{item.ItemDescription} ({nFile1}/{nFile1 + 1})";
            item.ItemDescriptionAdd = item.ItemDescriptionAdd;

            listCommands.Add(item);
            #endregion
        }


        /// <summary>
        /// we checked that first char must be { (count 1) and last char } 
        /// </summary>
        /// <param name="dataContent"></param>
        /// <returns></returns>
        private static string GetCorrectedJsonObject(string dataContent)
        {

            // Null or empty input, or text with exactly one '{', is returned unchanged.
            if (string.IsNullOrEmpty(dataContent))
            {
                return dataContent;
            }

            if (dataContent.Count((char f) => f == '{') == 1)
            {
                return dataContent;
            }

            // Otherwise the result runs from the first '{' through the first '}', both included,
            // e.g. "x{a}{b}" gives "{a}".
            var indexStart = dataContent.IndexOf("{");
            var indexEnd = dataContent.IndexOf("}");

            var length = indexEnd - indexStart;
            length++;

            return dataContent.Substring(indexStart, length);
        }
    }
}
