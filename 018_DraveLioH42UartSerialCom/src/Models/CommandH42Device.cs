using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.ComUSB;

namespace DraveLio.H42UartSerialCom.Models
{
    /// <summary>
    /// One command frame for a Blue-series device (group, command, CRC, packet id and payload), with
    /// the state of its acknowledgement. The receive thread sets the acknowledgement while the
    /// sending thread waits for it.
    /// </summary>
    public class CommandH42Device : IRecordCmd
    {
        private volatile bool _isCmdACKReceived;

        public byte GroupCmdID { get; set; }

        public byte CommandID { get; set; }

        /// <summary>
        /// The payload as written into the frame, without framing.
        /// </summary>
        public string PayLoad { get; set; }

        /// <summary>
        /// IEEE CRC-32 (FTDI) or one-byte XOR (MicroChip) of the payload, as written into the frame.
        /// </summary>
        public uint CRC32 { get; set; }

        public long PacketId { get; set; }

        public string TransmitCommandFromHost { get; set; }

        public string ReceivedCommandFromHost { get; set; }

        public string ItemDescription { get; set; }

        public IBrarerixDevice DeviceAssociated { get; set; }

        public bool IsCmdACKReceived => _isCmdACKReceived;

        public void SetIsCmdACKReceived(bool isReceived)
        {
            _isCmdACKReceived = isReceived;
        }

        public int CounterWaitingForCommand { get; set; }

        public bool NotResponseWasReceived { get; set; }

        public int CountFailedDevicGuidsAlreadySent { get; set; }
    }
}
