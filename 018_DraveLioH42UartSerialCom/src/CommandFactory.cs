/*
 * Builds host-to-device command frames for a serial protocol and wraps each one in a command
 * record that holds both its fields and the text ready to send. Each frame starts with STARTTEXT
 * and has uppercase hex fields separated by SHARPSIGN: group (2 digits), code (2 digits), CRC32 of
 * the payload (8 digits), packet id (8 digits), then the payload and ENDTEXT. The two S-record
 * builders work differently in several ways. They add a 2-digit record count before the payload,
 * strip line breaks from it, leave out the trailing '\0' the other builders append, and record the
 * longest frame built so far in a static field they share.
 */
using System;

using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Core.Resources;

namespace DraveLio.H42UartSerialCom
{
    public class CommandFactory
    {

        /// <summary>
        /// Length in characters of the longest S-record frame built by either S-record method since
        /// the type was loaded. It only grows and is shared by all callers, so it covers every
        /// frame built in the process.
        /// </summary>
        private static int currentMaxBufferSize = 0;

        /// <summary>
        /// Request with group 1, code 1 and an empty payload. The CRC is still computed, over the
        /// empty string, and written as eight hex digits, and the packet id is fixed at 1, so it
        /// appears as 00000001.
        /// </summary>
        public static IRecordCmd GetListValidChargeCommand_1_1()
        {
            byte CmdGroup = 0x01; // 1
            byte CmdCode = 0x01; // 1
            var packetId = 1U; // always set to 1
            var content = "";
            uint crc = new Crc32Calc().CalculateCrcCode(content);
            // The '\0' comes after ENDTEXT, so the text sent is one character longer than the
            // frame.
            var commandToBeSend =  ProtocolVars.STARTTEXT.ToString()
                + $"{CmdGroup:X2}" + ProtocolVars.SHARPSIGN
                + $"{CmdCode:X2}" + ProtocolVars.SHARPSIGN
                + $"{crc:X8}" + ProtocolVars.SHARPSIGN
                + $"{packetId:X8}" + ProtocolVars.SHARPSIGN
                + content + ProtocolVars.ENDTEXT
                + '\0';
                
            var command = new CommandH42Device
            {
                GroupCmdID = CmdGroup,
                CommandID = CmdCode,
                PayLoad = content,
                CRC32 = crc,
                PacketId = packetId,
                TransmitCommandFromHost = commandToBeSend
            };

            return command;
        }

        /// <summary>
        /// Builds the same layout as the 1/1 request with code 3, so the frame differs only in the
        /// code field, which reads "03".
        /// </summary>
        public static IRecordCmd GetSerialUsbDeviceIdCommand_1_3()
        {
            var cmdGroup = (byte) 0x01;
            var cmdCode = (byte) 0x03;
            var packetId = (uint) 1;
            var content = "";
            
            var crc = new Crc32Calc().CalculateCrcCode(content);
            var commandToBeSend = ProtocolVars.STARTTEXT.ToString()
                                  + $"{cmdGroup:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{cmdCode:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{crc:X8}" + ProtocolVars.SHARPSIGN
                                  + $"{packetId:X8}" + ProtocolVars.SHARPSIGN
                                  + content + ProtocolVars.ENDTEXT
                                  + '\0';
            var command = new CommandH42Device
            {
                GroupCmdID = cmdGroup,
                CommandID = cmdCode,
                PayLoad = content,
                CRC32 = crc,
                PacketId = packetId,
                TransmitCommandFromHost = commandToBeSend
            };

            return command;
        }
               
        /// <summary>
        /// The caller supplies the packet id and payload. The CRC covers the payload exactly as
        /// given, with no trimming or line-break removal, and the payload goes into the frame
        /// unchanged. Example: packetId 26 is written as 0000001A.
        /// </summary>
        public static IRecordCmd GetCommand_1_2(uint packetId, string payload)
        {
            byte CmdGroup = 0x01; // 1
            byte CmdCode = 0x02; // 2
            uint crc = new Crc32Calc().CalculateCrcCode(payload);
            var commandToBeSend = ProtocolVars.STARTTEXT.ToString()
                                  + $"{CmdGroup:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{CmdCode:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{crc:X8}" + ProtocolVars.SHARPSIGN
                                  + $"{packetId:X8}" + ProtocolVars.SHARPSIGN
                                  + payload + ProtocolVars.ENDTEXT
                                  +'\0';

            var command = new CommandH42Device
            {
                GroupCmdID = CmdGroup,
                CommandID = CmdCode,
                PayLoad = payload,
                CRC32 = crc,
                PacketId = packetId,
                TransmitCommandFromHost = commandToBeSend,
            };

            return command;
        }

        /// <summary>
        /// Frames one S-record line as group 2, code 2. countSRecord is written as two hex digits
        /// after the packet id, so 10 becomes 0A. totalSteps is used only in the progress text.
        /// </summary>
        public static CommandSRecord GetSRecordCommand_2_2(uint packetId, byte countSRecord, int totalSteps, string payload)
        {
            byte CmdGroup = 0x02; // 2
            byte CmdCode = 0x02; // 2
            // Environment.NewLine is removed first, then any lone "\n" or "\r", so CRLF, LF and CR
            // breaks are all removed whatever the host platform.
            var srecord = payload.Replace(Environment.NewLine, "");
            srecord = srecord.Replace("\n", "");
            srecord = srecord.Replace("\r", "");
            // The CRC is computed over the line-break-free text after Trim, which drops leading
            // and trailing whitespace.
            uint crc = new Crc32Calc().CalculateCrcCode(srecord.Trim());
            var commandToBeSend = ProtocolVars.STARTTEXT.ToString()
                                  + $"{CmdGroup:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{CmdCode:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{crc:X8}" + ProtocolVars.SHARPSIGN
                                  + $"{packetId:X8}" + ProtocolVars.SHARPSIGN
                                  + $"{countSRecord:X2}" + ProtocolVars.SHARPSIGN
                                  + srecord
                                  + ProtocolVars.ENDTEXT;

            // The length counted is the whole frame, control characters included. For example, a
            // 60-character frame built after a 52-character one raises the shared maximum to 60,
            // and nothing lowers it again.
            if (commandToBeSend.Length > currentMaxBufferSize)
                currentMaxBufferSize = commandToBeSend.Length;

            var command = new CommandSRecord
            {
                GroupCmdID = CmdGroup,
                CommandID = CmdCode,
                PayLoad = srecord,
                CRC32 = crc,
                CountSentSRecord = countSRecord,
                PacketId = packetId,
                ItemDescription = $@"Firmware update progress: {packetId}/{totalSteps}, Maximum Length is ""{currentMaxBufferSize}"" Please wait...",
                TransmitCommandFromHost = commandToBeSend,
            };

            // Replaces the description set in the initializer with the localized wait text from
            // Resources, followed by the packet id, total steps and current maximum frame length.
            command.ItemDescription = Core.Resources.Resources.TextFirmwareUpdateWait + $@". {packetId}/{totalSteps}, Maximum Length is ""{currentMaxBufferSize}""" ;



            return command;
        }

        /// <summary>
        /// Builds the same S-record frame as the 2/2 builder under group 5, code 5. It keeps the
        /// English progress text instead of the resource text and raises the same shared maximum
        /// length.
        /// </summary>
        public static CommandSRecord GetSRecordCommand_For_UnitTesting_5_5(uint packetId, byte countSRecord, int totalSteps, string payload)
        {
            byte CmdGroup = 0x05; // 5
            byte CmdCode = 0x05; // 5
            var srecord = payload.Replace(Environment.NewLine, "");
            srecord = srecord.Replace("\n", "");
            srecord = srecord.Replace("\r", "");
            uint crc = new Crc32Calc().CalculateCrcCode(srecord.Trim());
            var commandToBeSend = ProtocolVars.STARTTEXT.ToString()
                                  + $"{CmdGroup:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{CmdCode:X2}" + ProtocolVars.SHARPSIGN
                                  + $"{crc:X8}" + ProtocolVars.SHARPSIGN
                                  + $"{packetId:X8}" + ProtocolVars.SHARPSIGN
                                  + $"{countSRecord:X2}" + ProtocolVars.SHARPSIGN
                                  + srecord
                                  + ProtocolVars.ENDTEXT;

            if (commandToBeSend.Length > currentMaxBufferSize)
                currentMaxBufferSize = commandToBeSend.Length;

            var command = new CommandSRecord
            {
                GroupCmdID = CmdGroup,
                CommandID = CmdCode,
                PayLoad = srecord,
                CRC32 = crc,
                CountSentSRecord = countSRecord,
                PacketId = packetId,
                ItemDescription = $@"Firmware update progress: {packetId}/{totalSteps}, Maximum Length is ""{currentMaxBufferSize}"" Please wait...",
                TransmitCommandFromHost = commandToBeSend
            };

            return command;
        }
    }
}
