/*
 * Builds the group-2 commands (file system and system queries) as HydroCH17Command objects, each
 * made from group byte 2, a command byte, a text payload and a frame index. Most payloads are
 * empty, so the group and command bytes alone identify the request. The path-carrying commands put
 * a small JSON object in the payload, with every backslash replaced by '<'. Some methods return
 * one command and others wrap it in a list. Two static directory paths sit beside them, shared by
 * every caller in the process.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom.CommandHandlers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// FILE SYSTEM ACCESS
    /// SYSTEM
    /// </summary>
    public class CommandFactoryGroup2
    {

        /// <summary>
        /// Backing field for ExportDirectoryPath; being static, a value set anywhere is seen by
        /// every caller.
        /// </summary>
        private static string m_exportDirectoryPath;
        private static string m_importDirectoryPath;

        public static string ExportDirectoryPath
        {
            get { return m_exportDirectoryPath; }
            set { m_exportDirectoryPath = value; }
        }

        public static string ImportDirectoryPath
        {
            get { return m_importDirectoryPath; }
            set { m_importDirectoryPath = value; }
        }

        /// <summary>
        /// Command 2/20 without payload
        /// </summary>
        /// <returns>The command 2/20</returns>
        public static IRecordCmd DeleteAllMeasurementConfigFilesCmd_2_20()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";
            // Empty payload and frame index 0, so the request is carried entirely by group 2,
            // command 20; the 2/21, 2/22 and 2/23 builders below differ only in the command byte.
            var item = new HydroCH17Command(2, 20, dataContent, index);
            return item;
        }

        /// <summary>
        /// Command 2/21 without payload
        /// </summary>
        /// <returns>The command 2/21</returns>
        public static IRecordCmd DeleteAllMeasurementConfigFilesCmd_2_21()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";
            var item = new HydroCH17Command(2, 21, dataContent, index);
            return item;
        }

        /// <summary>
        /// Command 2/22 without payload
        /// </summary>
        /// <returns>The command 2/22</returns>
        public static IRecordCmd DeleteAllMeasurementConfigFilesCmd_2_22()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";
            var item = new HydroCH17Command(2, 22, dataContent, index);
            return item;
        }

        /// <summary>
        /// Command 2/23 without payload
        /// </summary>
        /// <returns>The command 2/23</returns>
        public static IRecordCmd DeleteAllMeasurementConfigFilesCmd_2_23()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";
            var item = new HydroCH17Command(2, 23, dataContent, index);
            return item;
        }

        /// <summary>
        /// The command to delete all project and measurement config files
        /// </summary>
        /// <returns></returns>
        public static List<IRecordCmd> DeleteAllProjectAndMeasurementConfigFilesCmd_2_9()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";

            // The single command gets frame index 0 and is returned in a one-element list.
            var item = new HydroCH17Command(2, 9, dataContent, index);
            index++;
            items.Add(item);
            return items;
        }

        /// <summary>
        /// Returns a one-element list holding command 2/25 with an empty payload and frame index 0.
        /// </summary>
        public static List<IRecordCmd> GetAllDirectoriesOnTheRootDirectoryApp_2_25()
        {
            var data = "";

            var itemList = new List<IRecordCmd>()
            {
                new HydroCH17Command(2, 25, data, 0)
            };
            return itemList;
        }

        /// <summary>
        /// Get The EEPROM Errors
        /// </summary>
        /// <returns></returns>
        public static IRecordCmd GetAllEEPROMErrorCodes_2_15()
        {
            // Empty payload and frame 0; the device is asked for its EEPROM error codes by command
            // 2/15 alone.
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";
            var item = new HydroCH17Command(2, 15, dataContent, index);
            return item;
        }

        /// <summary>
        /// One-element list with command 2/10, an empty payload and frame index 0.
        /// </summary>
        public static List<IRecordCmd> GetAllExistingDirectoriesFromSDCARD_2_10()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";

            var item = new HydroCH17Command(2, 10, dataContent, index);
            index++;
            items.Add(item);

            return items;
        }

        /// <summary>
        /// Emits one 2/5 command per *.prj file directly inside exportDirectory, because GetFiles
        /// without a SearchOption does not recurse, and numbers them 0, 1, 2 in enumeration order.
        /// An empty directory gives an empty list, and a missing directory throws.
        /// </summary>
        public static List<IRecordCmd> GetAllProjectDirectoriesCmd_2_5(string exportDirectory)
        {
            var groupByte = (byte)2;
            var cmdByte = (byte)5;

            var items = new List<IRecordCmd>();
            var files = Directory.GetFiles(exportDirectory, $"*.prj");

            var index = 0;
            foreach (var filePath in files)
            {
                var content = File.ReadAllText(filePath);
                // The file text is narrowed by GetJsonDataFromStartAndClosingTag before
                // deserialization, and the project's GUID string becomes the raw payload without
                // any JSON wrapper.
                var data = (AJSONProject)SerializerUtils.DeserializeJsonData<JSONSDCardProject>(SerializerUtils.GetJsonDataFromStartAndClosingTag(content));

                var dataContent = data.GUID;
                var item = new HydroCH17Command(groupByte, cmdByte, dataContent, index);
                // Description example: "C:\exp\Site1.prj" becomes "APP\PROJECTS\CONF\SITE1.PRJ"
                // after the ToUpper below.
                item.ItemDescription = System.IO.Path.Combine("APP\\PROJECTS\\CONF", System.IO.Path.GetFileName(filePath));
                item.ItemDescription = item.ItemDescription.ToUpper();
                index++;

                items.Add(item);
            }
            return items;
        }

        public static IRecordCmd GetAllSDCARDSubDirectoriesOfTheGivenRelativPath_2_26(string directory, int currentIndex)
        {
            string filePath = directory;
            filePath = filePath.Replace("\\", "<");  // we have to do this due to handle transportation problems if we use \\ without <
            // Example: "0:\APP\PROJECTS" gives the payload {"Path":"0:<APP<PROJECTS"}; both
            // descriptions keep the original backslash form.
            var commandData = "{\"Path\":\"" + filePath + "\"}";
            return new HydroCH17Command(2, 26, commandData, currentIndex)
            { ItemDescription = String.Format(Resources.TextDirectoryExtractingFiles, directory), ItemDescriptionAdd = String.Format(Resources.TextDirectoryExtractingFiles, directory), };
        }

        /// <summary>
        /// Command 2/7 with an empty payload and frame 0, returned in a one-element list.
        /// </summary>
        public static List<IRecordCmd> GetCommandDeleteDeviceProjectConfigDirectories_2_7()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";

            var item = new HydroCH17Command(2, 7, dataContent, index);
            index++;
            items.Add(item);

            return items;
        }

        public static IRecordCmd GetCommandDeleteErrorLogFileOnSdCard_2_24()
        {
            var items = new List<IRecordCmd>();
            int index = 0;
            var dataContent = "";
            // Command 2/24 with an empty payload and frame index 0.
            var item = new HydroCH17Command(2, 24, dataContent, index);
            return item;
        }

        public static IRecordCmd GetCommandDeleteGivenFile_2_27(string fileNameAbsolut, ref int frameId)
        {
            string filePath = fileNameAbsolut;
            filePath = filePath.Replace("\\", "<");  // we have to do this due to handle transportation problems if we use \\ without <
            // Same '<' substitution as in 2/26, wrapped as {"File":"..."}; frameId is only read
            // here, so the caller has to advance its own counter.
            var commandData = "{\"File\":\"" + filePath + "\"}";

            return new HydroCH17Command(2, 27, commandData, frameId)
            { ItemDescription = String.Format(Resources.TextFileIsBeeingDeleted, fileNameAbsolut), ItemDescriptionAdd = String.Format(Resources.TextFileIsBeeingDeleted, fileNameAbsolut), };
        }
    }
}
