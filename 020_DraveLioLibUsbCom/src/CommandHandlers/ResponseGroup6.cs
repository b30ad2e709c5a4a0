/*
 * Handles group-6 replies by matching each one against the command that was sent and marking that
 * command as acknowledged. All the work happens in the constructor, and only when the ACK value is
 * 6 and both ids equal those of the sent command. Replies 6/4, 6/6 and 6/7 set the flag from the
 * ACK value. Reply 6/5 checks its payload for a bootloader marker and switches the device to
 * firmware mode. Replies 6/3 and 6/2 set the flag directly, and ExtractResponseMessage is left
 * empty.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using Newtonsoft.Json;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class ResponseGroup6 : AResponse
    {
        public ResponseGroup6(string strReceivedCmd, ReceivedCmdHandler devicecmd, IRecordCmd actualCommand,
            string importdirectory, string exportdirectory)
        {
            m_GroupCmdID = devicecmd.GroupCmdID;
            m_cmdId = devicecmd.CommandID;
            ReceivedCmd = strReceivedCmd;
            PacketId = devicecmd.PacketId;
            Crc32 = devicecmd.Crc32;
            ACKCmd = devicecmd.ACKCmd;
            ReceivedCmd = strReceivedCmd;
            // Both the group id and the command id must match, so a reply to any other command
            // leaves actualCommand untouched.
            var samecommnad = m_GroupCmdID == actualCommand.GroupCmdID && m_cmdId == actualCommand.CommandID;
            if (ACKCmd == 6 && samecommnad)
            {
                if (GroupCmdId == 6 && CmdId == 4)
                {
                    OnHandleIncomingCommand_6_4(devicecmd, actualCommand);
                }
                else if (GroupCmdId == 6 && CmdId == 5)
                {
                    OnHandleIncomingCommand_6_5(strReceivedCmd, actualCommand);
                }
                else if (GroupCmdId == 6 && CmdId == 6)
                {
                    OnHandleIncomingCommand_6_6(devicecmd, actualCommand);
                }
                else if (GroupCmdId == 6 && CmdId == 7)
                {
                    OnHandleIncomingCommand_6_7(devicecmd, actualCommand);
                }
                else if (IsCommandGroup63(actualCommand) || (GroupCmdId == 6 && CmdId == 2))
                {
                    // A firmware block (6/3) and the close of the file (6/2) count once acknowledged.
                    actualCommand.SetIsCmdACKReceived(true);
                }
            }

            SetImportCurrentDirectory(importdirectory);
            SetExportCurrentDirectory(exportdirectory);
        }

        /// <summary>
        /// The service is resolved from DialogIoc on each access and is not cached here.
        /// </summary>
        private IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }

        public static bool IsCommandGroup63(IRecordCmd recordCmd)
        {
            return recordCmd.GroupCmdID == 6 && recordCmd.CommandID == 3;
        }

        protected override void ExtractResponseMessage(string strReceivedCmd)
        {
        }

        private void HelperHandleReceivedCmd(string strReceivedCmd)
        {
            if (ACKCmd == 6)
            {
                ReceivedCmd = strReceivedCmd;
            }
        }

        private void OnHandleIncomingCommand_6_4(ReceivedCmdHandler devicecmd, IRecordCmd actualCommand)
        {
            ACKCmd = devicecmd.ACKCmd;
            // The constructor calls this only when ACK is 6, so on that path the flag is always
            // set to true.
            actualCommand.SetIsCmdACKReceived(devicecmd.ACKCmd == 6);
        }

        private void OnHandleIncomingCommand_6_5(string receivedCmd, IRecordCmd actualCommand)
        {
            var isDeviceFound = "";
            int idxetb = receivedCmd.IndexOf('\u0003');
            int len = idxetb - 27;
            if (len > 0)
            {
                isDeviceFound = receivedCmd.Substring(27, len);
            }

            // The comparison is exact and case-sensitive, so any other payload leaves the command
            // unacknowledged.
            if (!string.IsNullOrEmpty(isDeviceFound) && isDeviceFound.Equals("guid_device_bootloader"))
            {
                // The flag is set before the try, so a failure while looking up the device still
                // leaves the command acknowledged. The exception is logged and not rethrown.
                actualCommand.SetIsCmdACKReceived(true);
                try
                {
                    var device = actualCommand.DeviceAssociated;
                    var ch17Device = Service.FindDeviceBySerialNumber(device.DeviceSerialNumber);
                    // Firmware mode is recorded in three places: the service's device, the
                    // command's own device and AppDataContext.
                    ch17Device.SetDeviceOperationMode(EDeviceStatus.Firmware);
                    device.SetDeviceOperationMode(EDeviceStatus.Firmware);
                    AppDataContext.SetDeviceOperationMode(device, EDeviceStatus.Firmware);
                }
                catch (System.Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("on_handle_cmd_6_5(3005QA)", ex);
                }
            }
        }

        private void OnHandleIncomingCommand_6_6(ReceivedCmdHandler devicecmd, IRecordCmd actualCommand)
        {
            ACKCmd = devicecmd.ACKCmd;
            actualCommand.SetIsCmdACKReceived(devicecmd.ACKCmd == 6);
        }


        private void OnHandleIncomingCommand_6_7(ReceivedCmdHandler devicecmd, IRecordCmd actualCommand)
        {
            ACKCmd = devicecmd.ACKCmd;
            actualCommand.SetIsCmdACKReceived(devicecmd.ACKCmd == 6);
        }
    }
}
