/*
 * Builds the group-6 commands for firmware update and device power. These split firmware S-record
 * text into transfer records, close the transferred file, and ask whether the device is already in
 * bootloader mode. They also switch the device into bootloader mode, reboot it and turn it off.
 * Each single-command builder uses packet id 0 and an empty payload through
 * HydroCH17Command.GetCommand. The builders that take an IBrarerixDevice store it on the command's
 * DeviceAssociated. Only the S-record builder returns a list, and its order and packet numbering
 * come from SRecordList.ReadGetSRecords.
 */
using System.Collections.Generic;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.BrarerixDevice;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Resources;
using DraveLio.Interfaces.V1.Resources.Enums;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// Static-only factory; no state is kept between calls.
    /// </summary>
    public class CommandFactoryGroup6
    {
        /// <summary>
        /// //0x06 0x03
        /// This command should be got right a soon as the CH17CMD_SWITCH_TO_BOOTLOADER_MODE (0x04)
        /// has been received and restart of CH17.
        /// </summary>
        /// <returns></returns>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6,
            CommandId = (int)ECommandGroup6.CH17CMD_SWITCH_TO_BOOTLOADER_MODE_ON_SUCCESS_3, CommandName = "CH17CMD_SWITCH_TO_BOOTLOADER_MODE_ON_SUCCESS")]
        public static List<IRecordCmd> ExtractAllFirmwareSRecordsCommand_6_3(List<string> listeofSRecordsRaw)
        {
            var sRecords = new SRecordsUtils.SRecordList(140);

            // The raw S-record lines are handed over as they are, and the returned records are
            // tagged with group 6 and the bootloader-success command id passed here.
            return sRecords.ReadGetSRecords(listeofSRecordsRaw, false,
                (byte)EGroup.GROUP_6, (byte)ECommandGroup6.CH17CMD_SWITCH_TO_BOOTLOADER_MODE_ON_SUCCESS_3);
        }



        //0x06 0x02
        //
        //This command closes the file after files transfer Complete
        //Return Code: OK, call "SecureUsb_ReleaseBootDevice" function
        //TX Example: 0x6 0x02 CRC_L CRC_H PADDING
        //Payload: EMPTY
        //RX ACKOK: 0x06 0x02 CRC_L CRC_H {"state": "fileTransClosed", "firmwareSymLink": "file_name"}
        //"firmwareSymLink": 32 chars + \0
        //=> \x06\x02
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6, CommandId = (int)ECommandGroup6.CH17CMD_CLOSE_SOFTWARE_FILE_2,
            CommandName = "CH17CMD_CLOSE_SOFTWARE_FILE")]
        public static IRecordCmd GetSoftwareFileCloseCommand_6_2()
        {
            const int packetId = 0;
            // Single close-file command with packet id 0 and an empty payload, meant to follow the
            // last firmware record.
            var command = new HydroCH17Command(packetId).GetCommand((byte)EGroup.GROUP_6,
                (byte)ECommandGroup6.CH17CMD_CLOSE_SOFTWARE_FILE_2, "", packetId);
            return command;
        }

        //TX Example: 0x06 0x05 0x0 0x0
        //Payload: EMPTY
        //RX Example:0x06 0x05 0x0 0x0 {"CH17isInBootLoader": true,}
        //=> Command interpretation: 06 05 PCKID PCKID
        //06 05 0 0
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6,
            CommandId = (int)ECommandGroup6.CH17CMD_IS_DEVICE_ALREADY_IN_BOOTLOADER_MODE_5,
            CommandName = "CH17CMD_IS_DEVICE_ALREADY_IN_BOOTLOADER_MODE")]
        public static IRecordCmd GetCommand_IsDeviceAlreadyInBootLoaderMode_6_5(IBrarerixDevice deviceAssociated)
        {
            // The payload is empty and the packet id is fixed at 0, because this query always goes
            // out as a single command.
            const int packedId = 0;
            var commandCh176 = new HydroCH17Command(packedId).GetCommand((byte)EGroup.GROUP_6,
                (byte)ECommandGroup6.CH17CMD_IS_DEVICE_ALREADY_IN_BOOTLOADER_MODE_5, "", packedId);
            // The target device travels with the command, so the code handling the reply can tell
            // which device it concerns.
            commandCh176.DeviceAssociated = deviceAssociated;
            return commandCh176;
        }

        /// <summary>
        /// 06 08
        /// Turn off device
        /// </summary>
        /// <param name="deviceAssociated"></param>
        /// <returns></returns>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6,
            CommandId = (int)ECommandGroup6.CH17CMD_TURN_CURRENT_DEVICE_OFF_8,
            CommandName = "CH17CMD_TURN_CURRENT_DEVICE_OFF")]
        public static IRecordCmd GetCommand_TurnCH17DeviceOff_6_8(IBrarerixDevice deviceAssociated)
        {
            const int packedId = 0;
            // Builds the power-off command for the given device with the same fixed packet id and
            // empty payload as the other single commands.
            var commandCh176 = new HydroCH17Command(packedId).GetCommand((byte)EGroup.GROUP_6,
                (byte)ECommandGroup6.CH17CMD_TURN_CURRENT_DEVICE_OFF_8, "", packedId);
            commandCh176.DeviceAssociated = deviceAssociated;
            return commandCh176;
        }

        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6,
            CommandId = (int)ECommandGroup6.CH17CMD_REBOOT_CURRENT_DEVICE_7,
            CommandName = "CH17CMD_REBOOT_CURRENT_DEVICE")]
        // 0x06 0x07
        public static IRecordCmd GetCommand_RebootCurrentlyConnectedBrarerixDevice_6_7(IBrarerixDevice deviceAssociated)
        {
            // The two reboot builders differ only in their command id (7 here, 6 below), yet both
            // attributes carry the same CommandName.
            const int packedId = 0;
            var commandCh176 = new HydroCH17Command(packedId).GetCommand((byte)EGroup.GROUP_6,
                (byte)ECommandGroup6.CH17CMD_REBOOT_CURRENT_DEVICE_7, "", packedId);
            commandCh176.DeviceAssociated = deviceAssociated;
            return commandCh176;
        }
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6,
            CommandId = (int)ECommandGroup6.CH17CMD_REBOOT_CURRENT_DEVICE_6,
            CommandName = "CH17CMD_REBOOT_CURRENT_DEVICE")]
        //0x06 0x06
        public static IRecordCmd GetCommand_RebootCurrentlyConnectedBrarerixDevice_6_6(IBrarerixDevice deviceAssociated)
        {
            const int packedId = 0;

            // Same construction as the 6/7 reboot builder, but with command id 6.
            var commandCh176 = new HydroCH17Command(packedId).GetCommand((byte)EGroup.GROUP_6, (byte)ECommandGroup6.CH17CMD_REBOOT_CURRENT_DEVICE_6, "", packedId);
            commandCh176.DeviceAssociated = deviceAssociated;
            return commandCh176;
        }


        /// <summary>
        ///     CH17CMD_SWITCH_TO_BOOTLOADER_MODE
        /// </summary>
        /// <returns></returns>
        [ComUSBCommandInfo(GroupId = (int)EGroup.GROUP_6,
            CommandId = (int)ECommandGroup6.CH17CMD_SWITCH_TO_BOOTLOADER_MODE,
            CommandName = "CH17CMD_SWITCH_TO_BOOTLOADER_MODE")]
        // 0x06 0x04
        public static IRecordCmd GetCommand_SwitchToBootLoaderMode_6_4(IBrarerixDevice deviceAssociated)
        {
            const int packedId = 0;

            // The bootloader switch is a single command with an empty payload; the device it
            // targets is attached to it before it is returned.
            var commandCh176 = new HydroCH17Command(packedId).GetCommand((byte)EGroup.GROUP_6,
                (byte)ECommandGroup6.CH17CMD_SWITCH_TO_BOOTLOADER_MODE, "", packedId);

            commandCh176.DeviceAssociated = deviceAssociated;
            return commandCh176;
        }
    }
}
