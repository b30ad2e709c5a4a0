using System.Collections.Generic;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.UsbCom;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Base of the reply parsers of one command group: the header of the reply (ids, CRC,
    /// acknowledge), what was read from its payload, and the requests already handled, shared by
    /// all parsers so a reply that comes twice is written once.
    /// </summary>
    public abstract class AResponse : AUsbCommand, IResponseCmd
    {
        protected static readonly List<RequestCmd> m_AlreadyReceivedCommandIds = new List<RequestCmd>();

        protected int m_GroupCmdID;
        protected int m_cmdId;
        protected ReceivedCmdHandler m_ReceivedCommandHandler;

        public int GroupCmdId => m_GroupCmdID;

        public int CmdId
        {
            get => m_cmdId;
            set => m_cmdId = value;
        }

        public string ReceivedCmd { get; set; }

        public long PacketId { get; set; }

        public uint Crc32 { get; set; }

        public byte ACKCmd { get; set; }

        /// <summary>
        /// The object read from the reply's payload.
        /// </summary>
        public AUsbCommand DecipherRespCmd { get; set; }

        public List<EnErrorCode> ListeOfResponseCode { get; set; } = new List<EnErrorCode>();

        public EErrorSeverity MessageSeverity { get; set; }

        protected static void AddReceivedCommandPacketId(RequestCmd command)
        {
            lock (m_AlreadyReceivedCommandIds)
            {
                if (!m_AlreadyReceivedCommandIds.Contains(command))
                {
                    m_AlreadyReceivedCommandIds.Add(command);
                }
            }
        }

        protected abstract void ExtractResponseMessage(string strReceivedCmd);
    }
}
