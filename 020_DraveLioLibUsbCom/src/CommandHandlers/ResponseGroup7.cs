/*
 * Interprets group-7 device replies. The constructor stores the sent command and the parsed
 * handler, copies the header fields, and then calls ExtractResponseMessage, which dispatches on
 * CmdId. Reply 7/2 logs a NACCMD entry and any error codes found in its JSON payload. Reply 7/3
 * counts failed device-guid sends on the sent command and forces ACKCmd to 6 once that count
 * passes 10. Reply 7/4 copies a reboot flag into a static on CommandFactoryGroup2Handler. Each
 * parser catches and logs its own exceptions.
 */
using System;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom.Entities;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class ResponseGroup7 : AResponse
    {
        /// <summary>
        /// This may be null. Only the 7/3 handler reads it, and that handler checks for null first.
        /// </summary>
        private IRecordCmd SentCommand;

        public ResponseGroup7(string strReceivedCmd, ReceivedCmdHandler devicecmd, IRecordCmd actualCommand,
            string importdirectory, string exportdirectory)
        {
            SentCommand = actualCommand;
            m_ReceivedCommandHandler = devicecmd;
            SetImportCurrentDirectory(importdirectory);
            SetExportCurrentDirectory(exportdirectory);
            m_GroupCmdID = devicecmd.GroupCmdID;
            m_cmdId = devicecmd.CommandID;
            Crc32 = devicecmd.Crc32;
            ReceivedCmd = strReceivedCmd;
            PacketId = devicecmd.PacketId;
            ACKCmd = devicecmd.ACKCmd;
            // Extraction comes last because it reads CmdId and ACKCmd and may overwrite ACKCmd.
            ExtractResponseMessage(strReceivedCmd);
        }

        protected override void ExtractResponseMessage(string strReceivedCmd)
        {
            // Ids 1 and 6, and any id outside 1–7, do nothing, and ids 5 and 7 call empty methods.
            switch (CmdId)
            {
                case 1:
                    break;
                case 2:
                    ExtractIncomingCommand_7_2(strReceivedCmd);
                    break;
                case 3:
                    ExtractIncomingCommand_7_3(strReceivedCmd);
                    break;
                case 4:
                    ExtractIncomingCommand_7_4(strReceivedCmd);
                    break;
                case 5:
                    ExtractIncomingCommand_7_5(strReceivedCmd);
                    break;
                case 6:
                    break;
                case 7:
                    ExtractIncomingCommand_7_7(strReceivedCmd);
                    break;
            }
        }

        private void ExtractIncomingCommand_7_7(string strReceivedCmd)
        {
            
        }


        private void ExtractIncomingCommand_7_5(string strReceivedCmd)
        {
        }

        private void ExtractIncomingCommand_7_2(string strReceivedCmd)
        {
            // An ACK value of 21 is logged under the NACCMD tag, but the payload is parsed either
            // way.
            if (ACKCmd == 21)
            {
                AppDraveLioComLogger.LogEntry("NACCMD", strReceivedCmd, 7, 2);
            }
            try
            {
                var idxetb = strReceivedCmd.IndexOf('\u0003'.ToString());
                var len = idxetb - 27;
                var error_strReceivedCmd = strReceivedCmd.Substring(27, len);
                // Backslashes are doubled before deserialising. For example, a payload containing
                // C:\x becomes C:\\x, so the JSON reads a literal backslash instead of the start
                // of an escape.
                error_strReceivedCmd = error_strReceivedCmd.Replace("\\", "\\\\");
                var jsonresponse = SerializerUtils.DeserializeJsonData<ResponseCmd216>(error_strReceivedCmd);
                if (jsonresponse.Errors.Count > 0)
                {
                    AppDraveLioComLogger.LogEntry("RECEIVED-ERROR-CODES", error_strReceivedCmd, 7, 2);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Command_7_2(3005QA)", ex);
            }
        }

        private void ExtractIncomingCommand_7_3(string strReceivedCmd)
        {
            try
            {
                if (SentCommand != null)
                {
                    // The counter lives on the sent command, so it keeps growing across replies.
                    // Going from 10 to 11 is the first step that forces ACKCmd to 6.
                    SentCommand.CountFailedDevicGuidsAlreadySent++;
                    if (SentCommand.CountFailedDevicGuidsAlreadySent > 10)
                    {
                        ACKCmd = 6;
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("command_7_3(999XAX40)", ex);
            }
        }

        private void ExtractIncomingCommand_7_4(string strReceivedCmd)
        {
            try
            {
                int idxetb = strReceivedCmd.IndexOf('\u0003'.ToString());
                int len = idxetb - 27;
                var json = strReceivedCmd.Substring(27, len);

                var rebootfeedback = SerializerUtils.DeserializeJsonData<DeviceReboot>(json);
                // A null result leaves the static flag unchanged.
                if (rebootfeedback != null)
                {
                    
                    // The flag is static, so it is shared by all instances and keeps the last
                    // reported value until the next 7/4 reply.
                    CommandFactoryGroup2Handler.IsCh17DeviceRebootedAfterImportOrExport =
                        rebootfeedback.isDeviceRebooted;
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("command_7_4(999XAX40)", ex);
            }
        }


        /// <summary>
        /// Matches a 7/7 reply with any ACK value.
        /// </summary>
        internal static bool IsValidCommandGroup7_7(ReceivedCmdHandler cmdReceived)
        {
            var isvalidCmd = false;
            if (cmdReceived.GroupCmdID == 7 && cmdReceived.CommandID == 7)
            {
                isvalidCmd = true;
            }

            return isvalidCmd;
        }

        /// <summary>
        /// This is the private target shape for the 7/4 JSON payload, and it holds only the reboot
        /// flag.
        /// </summary>
        private class DeviceReboot
        {
            public bool isDeviceRebooted { get; set; }
        }
    }
}
