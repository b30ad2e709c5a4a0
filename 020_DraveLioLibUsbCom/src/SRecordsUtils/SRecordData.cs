using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.ComUSB;

namespace DraveLio.LibUsbCom.SRecordsUtils
{
    /// <summary>
    /// One request record for the CH17: group, command, packet id, the CRC of its payload and the
    /// frame written to the device, with the state of its answer. The transport sets the answer
    /// from the reply thread while the sending thread waits for it.
    /// </summary>
    public class SRecordData : IRecordCmd
    {
        private volatile bool m_isCmdACKReceived;

        public SRecordData(long packetId)
        {
            PacketId = packetId;
        }

        public byte GroupCmdID { get; set; }

        public byte CommandID { get; set; }

        public long PacketId { get; set; }

        /// <summary>
        /// CRC-32 of the payload, as written into the frame.
        /// </summary>
        public uint CRC32 { get; set; }

        public string TransmitCommandFromHost { get; set; }

        public string ReceivedCommandFromHost { get; set; }

        public string ItemDescription { get; set; }

        public string ItemDescriptionAdd { get; set; }

        public IBrarerixDevice DeviceAssociated { get; set; }

        public bool IsCmdACKReceived => m_isCmdACKReceived;

        public void SetIsCmdACKReceived(bool isReceived)
        {
            m_isCmdACKReceived = isReceived;
        }

        public int CounterWaitingForCommand { get; set; }

        public bool NotResponseWasReceived { get; set; }

        public int CountFailedDevicGuidsAlreadySent { get; set; }
    }
}
