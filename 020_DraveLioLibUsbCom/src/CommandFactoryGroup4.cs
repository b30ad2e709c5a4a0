/*
 * Builds the group-4 commands that move EEPROM projects between the host and the device. For
 * import, the all-projects request clears ListOfExportedEEPROMProjects and points the response
 * handler at the import folders. The charge-config builder then asks for each project's charges in
 * blocks of up to ten, and the measurement builder asks for a charge's measurement parts. For
 * export, the builders read the *.PRJ files under the app data root's EEPROM\CONF folder and the
 * *.MES files under each project's CONF folder, turning each file into one or more commands. A
 * begin command comes before the export and a confirm command after it. Packet ids count up within
 * each list, and the measurement builder continues a counter the caller owns through a ref
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.BrarerixDevice;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Resources;
using DraveLio.Interfaces.V1.Resources.Enums;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.LibUsbCom
{
    public class CommandFactoryGroup4
    {
        /// <summary>
        /// Static list shared between calls: GetAllEEPromProjects_Cmd_4_2 empties it and
        /// GetListeOfEEPROMChargeConfiguration_Cmd_4_3 reads it, while nothing in this class adds
        /// to it.
        /// </summary>
        public static List<JSONEEPROMProject> ListOfExportedEEPROMProjects { get; internal set; } =
             new List<JSONEEPROMProject>();

        /// <summary>
        /// An inclusive range of measurement index values; its position in the range list decides
        /// how many parts are requested.
        /// </summary>
        private class StartEndPoint
        {
            public int startIndex { get; set; }
            public int endIndex { get; set; }
        }

        //Brarerix Services-> EEPROM -
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_4, CommandId = (int)ECommandGroup4.CH17CMD_EP_GET_ALL_PROJECTS,
            CommandName = "CH17CMD_EP_GET_ALL_PROJECTS")]
        /// <summary>
        /// 0x04 0x02
        /// </summary>
        /// <returns></returns>
        public static List<IRecordCmd> GetAllEEPromProjects_Cmd_4_2()
        {
            // Emptying the list first keeps projects from an earlier import from being requested
            // again by the charge-config builder.
            if (ListOfExportedEEPROMProjects != null)
            {
                ListOfExportedEEPROMProjects.Clear();
            }
            // The import starts here: the replies write the projects below the import folder as the
            // device keeps them, APP\EEPROM\CONF\*.PRJ and APP\EEPROM\<project>\CONF and CSV.
            CommandHandlers.ResponseGroup4.MainDirectoryEEPROMImport = Path.Combine(CommandFactoryGroup2.ImportDirectoryPath ?? "", CH17Directories.EEPROM_PROJECTS_RELATIV_PATH);
            CommandHandlers.ResponseGroup4.EEPROMDirectoryProjectConfig = Path.Combine(CommandFactoryGroup2.ImportDirectoryPath ?? "", CH17Directories.EXPORT_EEPROM_PROJECTS_CONF);
            var liste = new List<IRecordCmd>();
            var packetId = 0;

            // The only command in the list, with packet id 0; the later increment of packetId does
            // not affect it.
            var command = new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_GET_ALL_PROJECTS, "", packetId);
            packetId += 1;
            liste.Add(command);
            return liste;
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_4,
            CommandId = (int)ECommandGroup4.CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD, CommandName = "CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD")]
        public static List<IRecordCmd> GetListeOfEEPROMChargeConfiguration_Cmd_4_3()
        {
            // Block size: at most ten charges are requested per command.
            const int isMaxChargeCountBySPlit = 10;
            var ret = new List<IRecordCmd>();
            if (ListOfExportedEEPROMProjects == null)
            {
                return ret;
            }
            
            var packetId = 0;

            foreach (var jsonEEPROMProject in ListOfExportedEEPROMProjects)
            {
                // The request's prIdx is the project's index minus one; for example, index 3 is
                // sent as prIdx 2.
                var indexChargeConfig = jsonEEPROMProject.index - 1;

                var endPointIndex = 1;

                var chargeCount = jsonEEPROMProject.totalCharge;
                // Projects without charges produce no command and do not consume a packet id,
                // because continue skips the increment at the end of the loop.
                if (chargeCount == 0)
                {
                    // nothing found.
                    continue;
                }

                // Up to ten charges fit into one request covering 1 to chargeCount; for example, 7
                // charges send start 1 and end 7 with the current packet id.
                if (chargeCount <= isMaxChargeCountBySPlit)
                {
                    var jsonStringCharge03 = "{\"prIdx\":" + indexChargeConfig + ",\"startChargeIndex\":" +
                                             endPointIndex + ",\"endChargeIndex\":" + chargeCount + "}";
                    var commandProject0Charge03 = new HydroCH17Command((byte)EGroup.GROUP_4,
                        (byte)ECommandGroup4.CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD, jsonStringCharge03, packedId: packetId);
                    ret.Add(commandProject0Charge03);
                }
                else
                {
                    // Integer division gives the number of full blocks. With 23 charges there are
                    // 2 blocks (1–10 and 11–20), and the remainder request after the loop covers
                    // 21–23. With 30 charges there are 3 blocks and no remainder.
                    var CHARGE_CONFIG_FOR_LOADBlocs = chargeCount / 10;
                    var startPointPacketIndex = 0;
                    var endPointCalculatedCharge = 0;
                    for (var index = 1; index < CHARGE_CONFIG_FOR_LOADBlocs + 1; index++)
                    {
                        // Split projects advance the packet id before each block, so their first
                        // block never reuses the id held at the start of the project.
                        packetId += 1;
                        startPointPacketIndex = (index - 1) * isMaxChargeCountBySPlit + 1;
                        endPointCalculatedCharge = index * isMaxChargeCountBySPlit;
                        var json = "{\"prIdx\":" + indexChargeConfig + ",\"startChargeIndex\":" +
                                   startPointPacketIndex + ",\"endChargeIndex\":" +
                                   endPointCalculatedCharge + "}";
                        // CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD
                        var hydroCommandCharge =
                            new HydroCH17Command((byte)EGroup.GROUP_4,
                                (byte)ECommandGroup4.CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD,
                                json,
                                packedId: packetId);
                        ret.Add(hydroCommandCharge);
                    }

                    // Sends the partial last block only when the full blocks stopped short of
                    // chargeCount.
                    if (endPointCalculatedCharge < chargeCount)
                    {
                        packetId += 1;
                        var jsonStringCharge03 = "{\"prIdx\":" + indexChargeConfig + ",\"startChargeIndex\":" +
                                                 (endPointCalculatedCharge + 1) + ",\"endChargeIndex\":" +
                                                 chargeCount + "}";
                        var commandMAxCharge =
                            new HydroCH17Command((byte)EGroup.GROUP_4,
                                (byte)ECommandGroup4.CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD,
                                jsonStringCharge03, packedId: packetId);
                        ret.Add(commandMAxCharge);
                    }
                }

                // Advances once more per project with charges. For example, a first project of 23
                // charges uses ids 1, 2 and 3 and leaves 4, so a following small project is sent
                // with 4.
                packetId += 1;
            }

            return ret;
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_4, CommandId = (int)ECommandGroup4.CH17CMD_EP_GET_ALL_MEASURES_0_INDEX,
            CommandName = "CH17CMD_EP_GET_ALL_MEASURES_0_INDEX")]
        /// <summary>
        ///  0x04 0x05
        /// </summary>
        /// <param name="chargeConfig"></param>
        /// <returns></returns>
        public static List<IRecordCmd> GetListeOfEEPROMCharge_CSV_MeasurmentData_Cmd_4_5(JsonEEPROMChargeConfig chargeConfig,
            ref int packetId)
        {
            // Each returned command asks for one measurement part of a single charge, identified
            // by prIdx, cIdx and partid.
            var ret = new List<IRecordCmd>();
            IRecordCmd commandV = null;
            var idxPr = chargeConfig.prIdx;
            var idxC = chargeConfig.cIdx;
            var jsonEEPChargeIndex = 0;
            string strJSonEEPROMCharge;
            // sending only one "prIdx", "cIdx" ,"partid"="part part index" for "CH17CMD_EP_GET_ALL_MEASURES_0_INDEX=0x04 0x05"
            var someMeasurementCount = 10;
            // A charge with indexMeasValue 0 yields no commands and leaves the caller's packetId
            // unchanged.
            if (chargeConfig.indexMeasValue == 0)
            {
                return ret;
            }
            // Any null link in the chain makes the result null rather than false; only a true
            // result switches to the range-based part count.
            var haveToUseNewAlgo = AppDataContext.MainViewModel
                ?.CurrentConnectedDevice?.SwCurrentVersionNo?.IsVersionLater("1.0.6");
            if (haveToUseNewAlgo == true)
            {
                someMeasurementCount = GetIndexOfStartEndMeasurement(chargeConfig);
            }

            // Part ids run from 0 to someMeasurementCount - 1, and packetId is advanced per
            // command so the caller continues from the next free id.
            for (var indexPart = jsonEEPChargeIndex; indexPart < someMeasurementCount; indexPart++)
            {
                strJSonEEPROMCharge =
                    "{\"prIdx\":" + idxPr + ", \"cIdx\":" + idxC + ", \"partid\":" + indexPart + "}";
                commandV = new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_GET_ALL_MEASURES_0_INDEX, strJSonEEPROMCharge, packedId: packetId);
                ret.Add(commandV);
                packetId += 1;
            }

            return ret;
        }

        /// <summary>
        /// Returns one plus the position of the range that holds indexMeasValue. For example, 35
        /// lies in 21–40 at position 1, which gives 2 parts (partid 0 and 1). Values outside 0–100
        /// fall through and keep 5.
        /// </summary>
        private static int GetIndexOfStartEndMeasurement(JsonEEPROMChargeConfig chargeConfig)
        {
            var startEndPointGroups = GetStartAndEndIndexesOfRetrievedData();
            var partIndex = 5;
            for (var index = 0; index < startEndPointGroups.Count; index++)
            {
                var startEndPointIndex = startEndPointGroups[index];
                if (chargeConfig.indexMeasValue >= startEndPointIndex.startIndex
                     && chargeConfig.indexMeasValue <= startEndPointIndex.endIndex)
                {
                    partIndex = index;
                    partIndex += 1;
                    break;
                }

            }

            return partIndex;
        }

        /// <summary>
        /// Five fixed, contiguous ranges of twenty values each, except the first, which spans 0–20
        /// (twenty-one values); the list is rebuilt on every call.
        /// </summary>
        private static List<StartEndPoint> GetStartAndEndIndexesOfRetrievedData()
        {
            var rest = new List<StartEndPoint>
            {
                new StartEndPoint{ startIndex=0,
                                   endIndex =20},
                new StartEndPoint{ startIndex=21,
                                   endIndex=40 },
                new StartEndPoint{ startIndex=41,            endIndex= 60 },
                new StartEndPoint{ startIndex=61,
                                   endIndex =80},
                new StartEndPoint{ startIndex=81,
                                    endIndex =100}
            };
            return rest;
        }

        /// <summary>
        ///    this command is sent just before the export to EEPROM,
        ///    such that we cannot access the ressource on the device.
        /// </summary>
        /// <returns></returns>
        public static List<IRecordCmd> GetCommandInitEEPROMExport_Cmd_4_6()
        {
            // One export-begin command with an empty payload and packet id 0, meant to go out
            // before the project and measurement export commands.
            var liste = new List<IRecordCmd>();
            const int packetId = 0;
            var jsonStringCharge03 = "";
            var command = new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_EXPORT_BEGIN, jsonStringCharge03, packedId: packetId);
            liste.Add(command);
            return liste;
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_4, CommandId = (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT,
            CommandName = "CH17CMD_EP_EXPORT_PROJECT")]
        public static List<IRecordCmd> GetEEPROMProjectExportToCH17Hydromette_Cmd_4_7()
        {
            var ret = new List<IRecordCmd>();
            var appSettings = DialogIoc.Instance.Resolve<IDraveLioProViewModel>()?.BrarerixAppConfigData;

            // Without an EEPROM\CONF folder under the app data root there is nothing to export,
            // and an empty list is returned.
            var sRootDir = Path.Combine(appSettings.AppDataRootDirectory, "EEPROM", "CONF");
            if (!Directory.Exists(sRootDir))
            {
                return ret;
            }

            var projectFiles = Directory.GetFiles(sRootDir, "*.PRJ");
            // Each project file becomes one command, and its position in the file array is used as
            // its packet id.
            for (var index = 0; index < projectFiles.Length; index++)
            {
                var fileContent = File.ReadAllText(projectFiles[index]);
                fileContent = fileContent.Trim();
                try
                {
                    var jsonProject = SerializerUtils.DeserializeJson<JSONEEPROMProject>(fileContent);
                    // A project whose index is -1 or lower gets an index derived from its guid.
                    // The file is rewritten with that index, so later reads of the same file see
                    // it, and the re-serialised text becomes the payload.
                    if (jsonProject != null && jsonProject.index <= -1)
                    {
                        jsonProject.index = jsonProject.GetProjectIndexBaseOnGuid();
                        fileContent = SerializerUtils.JsonSerializer(jsonProject);
                        if (File.Exists(projectFiles[index]))
                        {
                            File.Delete(projectFiles[index]);
                            File.WriteAllText(projectFiles[index], fileContent);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // If parsing or rewriting fails, the error is logged and the trimmed file
                    // text, as read, is still sent.
                    LogBook.LogEntry("GetEEPROMProjectExportToCH17Hydromette_Cmd_4_7(34)", exception, "");
                }

                var command = new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT, fileContent,
                    packedId: index);
                // The description is the relative path APP\EEPROM\CONF\ plus the file name in
                // upper case.
                command.ItemDescription = System.IO.Path.Combine("APP", "EEPROM", "CONF", Path.GetFileName(projectFiles[index]).ToUpper());
                ret.Add(command);
            }

            return ret;
        }


        /// <summary>
        /// 04 08
        /// </summary>
        /// <returns></returns>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_4, CommandId = (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES,
            CommandName = "CH17CMD_EP_EXPORT_PROJECT_MEASURES")]
        public static List<IRecordCmd> GetEEPROMCharge_Messdaten_CONF_CSV_ExportToCH17Hydromette_Cmd_4_8()
        {
            // A single frame counter runs across all projects and charges, so packet ids stay
            // unique within the returned list.
            var frameId = 0;
            var listeCommands = new List<IRecordCmd>();
            var appSetings = DialogIoc.Instance.Resolve<IDraveLioProViewModel>()?.BrarerixAppConfigData;

            var sRootDir = Path.Combine(appSetings.AppDataRootDirectory, "EEPROM", "CONF");
            if (!Directory.Exists(sRootDir))
            {
                return listeCommands;
            }

            var strArray = Directory.GetFiles(sRootDir, "*.PRJ");
            for (var index = 0; index < strArray.Length; ++index)
            {
                try
                {
                    var jsonEEPROMProject =
                        SerializerUtils.DeserializeJson<JSONEEPROMProject>(File.ReadAllText(strArray[index]).Trim());
                    // Looks up the application's project that matches the parsed project file;
                    // FillCommandGetChargeMessdaten uses it to find each charge's CSV data.
                    var project = AppDataContext.BrarerixApp.FindBrarerixProjectByGuid(jsonEEPROMProject);
                    var fileName = Path.GetFileNameWithoutExtension(strArray[index])
                        .ToUpper();
                    // Each project's charge configs live in a CONF folder named after the project
                    // file in upper case; projects without that folder are skipped.
                    var projectCOnfDir = Path.Combine(appSetings.AppDataRootDirectory, "EEPROM", fileName, "CONF");
                    if (!Directory.Exists(projectCOnfDir))
                    {
                        continue;
                    }

                    // Appends this project's charge commands to listeCommands and advances frameId
                    // through the ref parameter.
                    FillCommandGetChargeMessdaten(ref frameId, listeCommands, appSetings, project, fileName, projectCOnfDir);
                }
                catch (Exception ex)
                {
                    // A failure for one project is logged, and the loop moves on to the next file.
                    LogBook.LogEntry("EEPROMChargenExport(303ER)", ex, "");
                }
            }

            return listeCommands;
        }


        /// <summary>
        /// For each *.MES file, this appends up to four commands in a fixed order: the charge
        /// config, the date CSV header if it is non-empty, the CSV data if it is non-empty, and
        /// then an entry for the measurement types. frameId grows by one for each command added.
        /// </summary>
        private static void FillCommandGetChargeMessdaten(ref int frameId, List<IRecordCmd> listeCommands, IAppDBSettings appSetings,
            IBrarerixProject project, string fileName, string projectCOnfDir)
        {
            var projectDirForCSVFiles = Path.Combine(appSetings.AppDataRootDirectory, "EEPROM", fileName, "CSV");
            var strChargeList = Directory.GetFiles(projectCOnfDir, "*.MES").ToList().ToList();
            foreach (var strChargeConfigCharge in strChargeList)
                try
                {
                    // This directory prefix is removed from file paths so that the descriptions
                    // show relative paths; a path outside it stays unchanged.
                    var pathConf = AppDataContext.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory + "\\";
                    var contentChargenConf = SerializerUtils.ReadJsonFileConfigContent(strChargeConfigCharge);
                    var jsonEEPromChargen =
                        SerializerUtils.DeserializeJson<JsonEEPROMChargeConfig>(contentChargenConf);

                    // Each payload starts with the sub-type as two upper-case hex digits and a
                    // '#'; for example, a sub-type value of 10 gives "0A#" followed by the text.
                    var code =string.Format("{0:X2}",  (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_BRARERIX_FORMAT)+ "#"+ contentChargenConf;
                    var command =
                        new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES, requestedJsonFormat: code, packedId: frameId);
                    var relativFilePath = strChargeConfigCharge.Replace(pathConf, "");
                    command.ItemDescription = relativFilePath.ToUpper();
                    listeCommands.Add(command);
                    frameId += 1;
                    // Item1 of the pair provides the CSV file name and Item2 provides the
                    // formatted date and CSV texts; if Item2 is null, both CSV commands are
                    // skipped.
                    var resultPair = project.FindChargeByGuid(jsonEEPromChargen);

                    var dateHeaderCsv = resultPair.Item2?.AllFormattedDateTime;
                    var csvRawData = resultPair.Item2?.AllFormattedCsvData;
                    // If Item1 is null, the path is just "APP\", and the three description
                    // suffixes still tell the entries apart.
                    var pathToBrarerixChargeCsv = @"APP\" + resultPair.Item1
                                                                    ?.GetChargeCSVFileNameRelativ(project);
                    if (!string.IsNullOrEmpty(dateHeaderCsv))
                    {
                        code = string.Format("{0:X2}", (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_DATE_CSV_FORMAT) + "#" + dateHeaderCsv;
                        command =
                               new HydroCH17Command((byte)EGroup.GROUP_4,
                                (byte)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES, requestedJsonFormat: code,
                                packedId: frameId);

                        command.ItemDescription = pathToBrarerixChargeCsv + " (1)";
                        listeCommands.Add(command);
                        frameId += 1;
                    }

                    if (!string.IsNullOrEmpty(csvRawData))
                    {
                        code =string.Format("{0:X2}",  (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_BRARERIX_CSV_FORMAT)+ "#" +csvRawData;
                        command =
                            new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES, requestedJsonFormat: code,
                                packedId: frameId);
                        relativFilePath = projectDirForCSVFiles.Replace(pathConf, "");
                        command.ItemDescription = pathToBrarerixChargeCsv + " (2)";
                        listeCommands.Add(command);
                        frameId += 1;
                        var length = code.Length;
                    }

                    // The measurement-types command carries only the sub-type prefix and '#', with
                    // no text after it.
                    code = string.Format("{0:X2}",  (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_MESSDATEN_TYPEN_CSV_FORMAT)+ "#" ?? "";
                    command =
                        new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_MEASURES,
                            requestedJsonFormat: code,
                            packedId: frameId);

                    frameId += 1;
                    command.ItemDescription = pathToBrarerixChargeCsv + " (3)";
                    listeCommands.Add(command);
                }
                catch (Exception e)
                {
                    // A failure partway through a charge leaves the commands already added for it
                    // in the list, with frameId already advanced past them.
                    LogBook.LogEntry("FillCommandGetChargeMessdaten(303ER)", e, "");
                }
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_4, CommandId = (int)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_CONFIRM,
            CommandName = "CH17CMD_EP_EXPORT_PROJECT_CONFIRM")]
        /// <summary>
        ///     04 09
        /// </summary>
        /// <returns></returns>
        public static List<IRecordCmd> GetCommandLoadEEPromDataToRAM_4_9()
        {
            // One confirm command with an empty payload and packet id 0, closing the export
            // sequence.
            const int packetId = 0;
            var liste = new List<IRecordCmd>();
            var command = new HydroCH17Command((byte)EGroup.GROUP_4, (byte)ECommandGroup4.CH17CMD_EP_EXPORT_PROJECT_CONFIRM, "", packedId: packetId);
            liste.Add(command);
            return liste;
        }
    }
}
