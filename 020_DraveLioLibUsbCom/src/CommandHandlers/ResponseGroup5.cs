/*
 * Parses a group-5 device reply into the shared AResponse fields. The constructor copies the
 * directory paths and the header values from the parsed ReceivedCmdHandler, then dispatches on the
 * command id. Command ids 2 and 3 are handled, and both end in the same helper, which keeps the
 * raw string only when the ACK value is 6. The static checks let callers recognise an acknowledged
 * 5/2 reply, or a 5/3 reply with any ACK value.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.LibUsbCom.Entities;
using Newtonsoft.Json;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class ResponseGroup5 : AResponse
    {
        public ResponseGroup5(string strReceivedCmd, ReceivedCmdHandler devicecmd, string importdirectory,
            string exportdirectory)
        {
            SetImportCurrentDirectory(importdirectory);
            SetExportCurrentDirectory(exportdirectory);
            m_GroupCmdID = devicecmd.GroupCmdID;
            m_cmdId = devicecmd.CommandID;
            Crc32 = devicecmd.Crc32;
            ReceivedCmd = strReceivedCmd;
            PacketId = devicecmd.PacketId;
            ACKCmd = devicecmd.ACKCmd;
            // This runs last because the dispatch reads m_cmdId and the helper reads ACKCmd, and
            // both are set above.
            ExtractResponseMessage(strReceivedCmd);
        }

        internal static bool IsValidCommandGroup(ReceivedCmdHandler cmdReceived)
        {
            var isvalidCmd = false;
            // A 5/2 reply with any ACK value other than 6 returns false here.
            if (cmdReceived.GroupCmdID == 5 && cmdReceived.CommandID == 2 && cmdReceived.ACKCmd == 6)
            {
                isvalidCmd = true;
            }

            return isvalidCmd;
        }

        internal static bool IsValidCommandId3(ReceivedCmdHandler cmdReceived)
        {
            var isvalidCmd = false;
            // Unlike the 5/2 check, the ACK value is not tested, so a 5/3 reply with any ACK
            // passes.
            if (cmdReceived.GroupCmdID == 5 && cmdReceived.CommandID == 3)
            {
                isvalidCmd = true;
            }

            return isvalidCmd;
        }

        protected override void ExtractResponseMessage(string strReceivedCmd)
        {
            // Command ids other than 2 and 3 fall through, and ReceivedCmd keeps the value the
            // constructor gave it.
            switch (m_cmdId)
            {
                case 2:
                    DecipherCommand_5_2(strReceivedCmd);
                    break;
                case 3:
                    DecipherCommand_ChargeConfData_5_3(strReceivedCmd);
                    break;
            }
        }

        private void DecipherCommand_5_2(string strReceivedCmd)
        {
            HelperHandleReceivedCmd(strReceivedCmd);
        }

        private void DecipherCommand_ChargeConfData_5_3(string strReceivedCmd)
        {
            HelperHandleReceivedCmd(strReceivedCmd);
        }


        private void HelperHandleReceivedCmd(string strReceivedCmd)
        {
            // For an ACK value other than 6 nothing is assigned, so ReceivedCmd keeps the value
            // set in the constructor.
            if (ACKCmd == 6)
            {
                ReceivedCmd = strReceivedCmd;
            }
        }
    }
}
