/*
 * Builds the group-3 device commands as IRecordCmd objects. They set and read the device clock,
 * switch the SD card between reset, normal and standby modes, and reset status flags. They also
 * lock or reset the device, read device information, features and status, and write features. Most
 * builders pass the group and command ids with an empty payload to HydroCH17Command.GetCommand.
 * The information, feature and status builders instead assemble an SRecordData themselves from
 * MainCommandFactory.GetCommand and a CRC-32 of the payload. The list-returning builders fix the
 * send order, and the status and information builders clear a static flag on
 * CommandFactoryGroup2Handler each time they run.
 */
using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Resources;
using DraveLio.Interfaces.V1.Resources.Enums;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// Static-only factory with no fields of its own; its only shared state lives on
    /// CommandFactoryGroup2Handler, which GetDevicePropertiesCmd_3_2,
    /// GetDevicePropertiesSingleCmd_3_2 and GetDevicePropertiesSingleCmd_3_9 write to.
    /// </summary>
    public class CommandFactoryGroup3
    {
        /// <summary>
        /// Returns a one-element list holding the set-date-time command, whose JSON payload carries
        /// the host's local clock at the moment of the call.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3, CommandId = (int)ECommandGroup3.CH17CMD_SET_DATETIME,
            CommandName = "CH17CMD_SET_DATETIME")]
        // 3 14
        public static List<IRecordCmd> GetCommandDeviceDateTimeSynchronization_3_14()
        {
            // DateTime.Now is read once so that all six fields come from the same instant; reading
            // it per field could let a second or minute roll over between reads and send a mixed
            // time.
            var now = DateTime.Now;
            // The "yy" format keeps only the last two digits of the year, and int.Parse drops a
            // leading zero, so a year ending in 07 is sent as 7.
            var yearTwoDigits = int.Parse(now.ToString("yy"));
            
            var ch17DatTimeCommandList = new Ch17DatTime
            {
                day = now.Day,
                month = now.Month,
                year = yearTwoDigits,
                hour = now.Hour,
                minute = now.Minute,
                second = now.Second
            };
            
            // The object is turned into JSON text by SerializerUtils.JsonSerializer; that text is
            // the command's payload.
            var serializedCommand = SerializerUtils.JsonSerializer<Ch17DatTime>(ch17DatTimeCommandList);
           
            // A single-packet command, so the packet id is 0 both for the constructor and for
            // GetCommand.
            var packetId = 0; 

            var command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_3, (byte)ECommandGroup3.CH17CMD_SET_DATETIME, serializedCommand,packetId);
            return new List<IRecordCmd> { command };
        }

        /// <summary>
        /// Payload shape for the set-date-time command; all six values are plain ints and year
        /// holds only the two-digit form computed above.
        /// </summary>
        public class Ch17DatTime
        {
            public int day { get; set; }
            public int hour { get; set; }
            public int minute { get; set; }
            public int month { get; set; }
            public int second { get; set; }
            public int year { get; set; }
        }

        /// <summary>
        /// Builds the SD-card reset-mode command with an empty payload and the caller's packet id;
        /// IsCommandForResettingSDCard recognises it by its group and command numbers.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3, CommandId = (int)ECommandGroup3.CH17CMD_SDCARD_RESET_MODE,
            CommandName = "CH17CMD_SDCARD_RESET_MODE")]
        // \x17\x05
        public static IRecordCmd GetCommandDisableAndEnableSDCARD_3_5(int packetId)
        {
            IRecordCmd command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_3, (byte)ECommandGroup3.CH17CMD_SDCARD_RESET_MODE, "",packetId);
            return command;
        }

        /// <summary>
        /// Builds the SD-card normal-mode command with an empty payload; the caller picks the
        /// packet id so it can slot into a sequence.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3, CommandId = (int)ECommandGroup3.CH17CMD_SDCARD_NORMAL_MODE,
            CommandName = "CH17CMD_SDCARD_NORMAL_MODE")]
        // \x17\x06
        public static IRecordCmd GetCommandEnableSDCARD_3_6(int packetId)
        {
            IRecordCmd command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_3, (byte)ECommandGroup3.CH17CMD_SDCARD_NORMAL_MODE, "",packetId);
            return command;
        }

        /// <summary>
        /// Builds the status-reset command; GetCommandsResetSDCARDCmds_3_4_3_5,
        /// GetDevicePropertiesCmd_3_2 and GetDevicePropertiesCmd_3_4 all reuse it.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3, CommandId = (int)ECommandGroup3.CH17CMD_STATUS_RESET,
            CommandName = "CH17CMD_STATUS_RESET")]
        // \x17\x04
        public static IRecordCmd GetCommandInitGlobalFlags_3_4(int packetId)
        {
            IRecordCmd command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_3, (byte)ECommandGroup3.CH17CMD_STATUS_RESET, "",packetId);
            return command;
        }


        /// <summary>
        /// Builds the SD-card plugged-in query with an empty payload and the given packet id.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3,
            CommandId = (int)ECommandGroup3.CH17CMD_IS_SDCARD_PLUGGED_IN, CommandName = "CH17CMD_IS_SDCARD_PLUGGED_IN")]
        // "\x17\x08"
        public static IRecordCmd GetCommandIsSDCardConnectedSDCARD_3_8(int packetId)
        {
            IRecordCmd command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_3,
                (byte)ECommandGroup3.CH17CMD_IS_SDCARD_PLUGGED_IN,
                "", packetId);
            return command;
        }

        /// <summary>
        /// Returns two commands in send order: the lock command with packet id 0, then a device
        /// status query (3/9) with packet id 1.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3, CommandId = (int)ECommandGroup3.CH17CMD_LOCK_DEVICE,
            CommandName = "CH17CMD_LOCK_DEVICE")]
        public static List<IRecordCmd> GetCommandLocckDevice_3_11()
        {
            var packedId = 0;

            var listsToReturn = new List<IRecordCmd>();
            var locKDeviceCmd = new HydroCH17Command(packedId)
                .GetCommand((byte)EGroup.GROUP_3, (byte)ECommandGroup3.CH17CMD_LOCK_DEVICE, "", packedId);
            listsToReturn.Add(locKDeviceCmd);
            //-> We invoke another command to validate that the lock has been
            // executed well.
            packedId += 1;
            // Besides building the status query, GetDevicePropertiesSingleCmd_3_9 clears
            // CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved.
            var cmd = GetDevicePropertiesSingleCmd_3_9(packedId);
            listsToReturn.Add(cmd);
            return listsToReturn;
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3,
            CommandId = (int)ECommandGroup3.CH17CMD_SDCARD_STANDBY_MODE,
            CommandName = "CH17CMD_SDCARD_STANDBY_MODE")]
        // " CH17CMD_SDCARD_STANDBY_MODE
        public static IRecordCmd GetCommandPutSDCardStandByModus_3_7(int packetId)
        {
            IRecordCmd command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_3,
                (byte)ECommandGroup3.CH17CMD_SDCARD_STANDBY_MODE, "", packedId: packetId);
            return command;
        }

        /// <summary>
        /// Same pattern as the lock builder: the reset command goes out with packet id 0, followed
        /// by a device status query with packet id 1.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3, CommandId = (int)ECommandGroup3.CH17CMD_RESET_DEVICE,
            CommandName = "CH17CMD_RESET_DEVICE")]
        public static List<IRecordCmd> GetCommandResetDevicePassword_3_12()
        {
            var packedId = 0;

            var listsToReturn = new List<IRecordCmd>();
            var resetCmdArgCmd = new HydroCH17Command(packedId).
                                GetCommand(
                                    (byte)EGroup.GROUP_3,
                                    (byte)ECommandGroup3.CH17CMD_RESET_DEVICE,
                                    "",
                                    packedId);
            listsToReturn.Add(resetCmdArgCmd); // \x17\x0C\x03\r
            // Set to 1 directly rather than incremented; the result is the same because the reset
            // command always uses 0.
            packedId = 1;
            var cmd = GetDevicePropertiesSingleCmd_3_9(packedId);
            listsToReturn.Add(cmd); // \x17\t
            return listsToReturn;
        }

        /// <summary>
        /// Pairs the status reset (3/4) with the SD-card reset mode (3/5) on consecutive packet
        /// ids; the default 0 gives ids 0 and 1. These are the two command numbers that
        /// IsCommandForResettingSDCard matches.
        /// </summary>
        public static List<IRecordCmd> GetCommandsResetSDCARDCmds_3_4_3_5(int packetId = 0)
        {
            var lsToReturn = new List<IRecordCmd>();
            var cmd314 = GetCommandInitGlobalFlags_3_4(packetId);
            lsToReturn.Add(cmd314);
            cmd314 = GetCommandDisableAndEnableSDCARD_3_5(packetId + 1);
            lsToReturn.Add(cmd314);
            return lsToReturn;
        }

        //\x17\x0D
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3,
            CommandId = (int)ECommandGroup3.CH17CMD_GET_CURRENT_DATETIME, CommandName = "CH17CMD_GET_CURRENT_DATETIME")]
        public static IRecordCmd GetDeviceCurrentDateTime_3_13(int packetId = 0)
        {
            var cmd313 = new HydroCH17Command(packetId).
                GetCommand(
                    (byte)EGroup.GROUP_3,
                            (byte)ECommandGroup3.CH17CMD_GET_CURRENT_DATETIME,
                            "",packetId);
            return cmd313;
        }

        /// <summary>
        /// Stores eArgs in the static CommandFactoryGroup2Handler.DoWorkEventArgs before building,
        /// so whichever worker called last is the one recorded there.
        /// </summary>
        public static List<IRecordCmd> GetDevicePropertiesCmd_3_2(System.ComponentModel.DoWorkEventArgs eArgs)
        {
            CommandFactoryGroup2Handler.DoWorkEventArgs = eArgs;
            // The enum values are cast to int, and the const byte declaration then requires them
            // to fit into a byte at compile time.
            const byte GROUP_ID = (int)EGroup.GROUP_3;
            const byte CMD_ID = (int)ECommandGroup3.CH17CMD_GET_DEVICE_INFORMATION;
            const int packetId = 0;
            var lsToReturn = new List<IRecordCmd>();
            const string transmittCmdLocFromHost = "";
            // The CRC is computed over the payload string, here the empty string, and travels with
            // the record alongside the transmit text.
            var crc32 = new DraveLio.Interfaces.V1.Utilities.Crc32Calc()
                .CalculateCrcCode(transmittCmdLocFromHost);
            // MainCommandFactory.GetCommand produces the transmit text from the ids, the packet id
            // and the payload; SRecordData wraps it with the ids and the CRC.
            var commandToSend = MainCommandFactory.GetCommand(GROUP_ID, CMD_ID, packetId, transmittCmdLocFromHost);
            var sRecordData0 = new SRecordsUtils.SRecordData(packetId)
            {
                GroupCmdID = GROUP_ID,
                CommandID = CMD_ID,
                TransmitCommandFromHost = commandToSend,
                CRC32 = crc32
            };
            // The status reset with packet id 1 is added before the information record with packet
            // id 0, so list order and packet numbering run opposite to each other here.
            var cmd314Reset = GetCommandInitGlobalFlags_3_4(1);
            lsToReturn.Add(cmd314Reset);

            lsToReturn.Add(sRecordData0);
            return lsToReturn;
        }



        /// <summary>
        ///     0x17 0x03  -> Command to retrieve all device features
        /// </summary>
        /// <returns></returns>
        public static List<IRecordCmd> GetDevicePropertiesCmd_3_3()
        {
            // Same construction as GetDevicePropertiesCmd_3_2 but for the feature command: no
            // status reset is prepended, the handler state is not touched, and PacketId is also
            // set in the initializer.
            const byte GROUP_ID = (int)EGroup.GROUP_3;
            const byte CMD_ID = (int)ECommandGroup3.CH17CMD_GET_FEATURE;
            const int packetId = 0;
            var lsToReturn = new List<IRecordCmd>();
            const string transmittCmdLocFromHost = "";
            var crc32 = new DraveLio.Interfaces.V1.Utilities.Crc32Calc()
                .CalculateCrcCode(transmittCmdLocFromHost);
            var commandToSend = MainCommandFactory.GetCommand(GROUP_ID, CMD_ID, packetId, transmittCmdLocFromHost);
            var sRecordData0 = new SRecordsUtils.SRecordData(packetId)
            {
                CommandID = CMD_ID,
                GroupCmdID = GROUP_ID,
                TransmitCommandFromHost = commandToSend,
                CRC32 = crc32,
                PacketId = packetId
            };


            lsToReturn.Add(sRecordData0);

            return lsToReturn;
        }

        /// <summary>
        /// Despite the attribute naming the device-information command, this returns only the
        /// status-reset command (3/4) with packet id 0.
        /// </summary>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3,
            CommandId = (int)ECommandGroup3.CH17CMD_GET_DEVICE_INFORMATION,
            CommandName = "CH17CMD_GET_DEVICE_INFORMATION")]
        public static IRecordCmd GetDevicePropertiesCmd_3_4()
        {
            var cmd314 = GetCommandInitGlobalFlags_3_4(0);
            return cmd314;
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_3,
            CommandId = (int)ECommandGroup3.CH17CMD_GET_DEVICE_INFORMATION,
            CommandName = "CH17CMD_GET_DEVICE_INFORMATION")]
        /// <summary>
        ///     Comand SCH17CommandRecordType.CMD_17H ->Device Commands
        ///     Group ID 3
        ///     Command ID= 2  -> Get All Device features
        ///     ->This command can be invoked, when device is already detected .
        /// </summary>
        public static IRecordCmd GetDevicePropertiesSingleCmd_3_2(int packetId = 0)
        {
            const byte GROUP_ID = (int)EGroup.GROUP_3;
            const byte CMD_ID = (int)ECommandGroup3.CH17CMD_GET_DEVICE_INFORMATION;
            // The static flag is cleared whenever the command is built, whether or not the record
            // is ever sent.
            CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;
            const string transmittCmdLocFromHost = "";
            var crc32 = new DraveLio.Interfaces.V1.Utilities.Crc32Calc()
                .CalculateCrcCode(transmittCmdLocFromHost);
            var commandToSend = MainCommandFactory.GetCommand(GROUP_ID, CMD_ID, packetId, transmittCmdLocFromHost);
            var record = new SRecordsUtils.SRecordData(packetId)
            {
                GroupCmdID = GROUP_ID,
                CommandID = CMD_ID,
                TransmitCommandFromHost = commandToSend,
                CRC32 = crc32
            };
            return record;
        }

        /// <summary>
        ///     Comand SCH17CommandRecordType.CMD_17H ->Device Commands
        ///     Group ID 3
        ///     Command ID= 9  -> Get device status
        ///     ->This command can be invoked, when device is already detected .
        /// </summary>
        public static IRecordCmd GetDevicePropertiesSingleCmd_3_9(int packetId = 0)
        {
            const byte GROUP_ID = (int)EGroup.GROUP_3;
            const byte CMD_ID = (int)ECommandGroup3.CH17CMD_DEVICE_STATUS;
            // Clears the same static flag as GetDevicePropertiesSingleCmd_3_2, so any builder that
            // appends a status query resets it too.
            CommandFactoryGroup2Handler.IsConnectedDevicePropertiesAlreadyRetrieved = false;
            const string transmittCmdLocFromHost = "";
            var crc32 = new DraveLio.Interfaces.V1.Utilities.Crc32Calc()
                .CalculateCrcCode(transmittCmdLocFromHost);
            var commandToSend = MainCommandFactory.GetCommand(GROUP_ID, CMD_ID, packetId, transmittCmdLocFromHost);
            var record = new SRecordsUtils.SRecordData(packetId)
            {
                GroupCmdID = GROUP_ID,
                CommandID = CMD_ID,
                TransmitCommandFromHost = commandToSend,
                CRC32 = crc32,
                PacketId= packetId
            };
            return record;
        }

        /// <summary>
        /// Sets the properities of the device.
        /// const beware of the order of the variables.
        /// </summary>
        /// <param name="features"></param>
        public static IRecordCmd GetWriteCurrentDeviceFeaturesCommand_3_10(List<int> features)
        {
            // Accumulates the JSON members as text; the braces are added after the loop.
            var formattedStringCmdValues = "";
            const byte GROUP_ID = (int)EGroup.GROUP_3;
            const byte CMD_ID = (int)ECommandGroup3.CH17CMD_SET_FEATURE;
            // A null list throws NullReferenceException here; an empty list skips the loop and
            // yields "{}".
            var featuresCount = features.Count;
            // Keys are value0, value1 and so on in list order, so position alone identifies each
            // feature; for example, [3, 7, 1] becomes {"value0":3,"value1":7,"value2":1}.
            for (var index = 0; index < featuresCount; index++)
                if (index != features.Count - 1)
                {
                    formattedStringCmdValues += "\"value" + index + "\"" + ":" + features[index] + ",";
                }
                else
                {
                    formattedStringCmdValues += "\"value" + index + "\"" + ":" + features[index];
                }

            formattedStringCmdValues = "{" + formattedStringCmdValues + "}";
            // Uses the four-argument HydroCH17Command constructor directly instead of GetCommand,
            // with packet id 0.
            var hydroCh17CmdCmd = new HydroCH17Command(GROUP_ID, CMD_ID, formattedStringCmdValues, 0);

            return hydroCh17CmdCmd;
        }

        internal static bool IsCommandForResettingSDCard(IRecordCmd cmdRecord)
        {
            // A null record is treated as not being an SD-card reset command.
            if (null == cmdRecord) return false;
            // Compares raw numbers rather than the enums: group 3 with command 4 (status reset) or
            // 5 (SD-card reset mode).
            return cmdRecord.GroupCmdID == 3 && (cmdRecord.CommandID == 4 || cmdRecord.CommandID == 5);
        }
    }
}
