using DraveLio.Interfaces.V1.BrarerixDevice;

namespace DraveLio.Interfaces.V1.ComUSB
{
    /// <summary>
    /// One command frame sent from the host to a device, with the state of its acknowledgement.
    /// </summary>
    public interface IRecordCmd
    {
        /// <summary>
        /// Command group of the frame.
        /// </summary>
        byte GroupCmdID { get; }

        /// <summary>
        /// Command code inside the group.
        /// </summary>
        byte CommandID { get; }

        /// <summary>
        /// Packet identifier written into the frame; the reply carries the same one.
        /// </summary>
        long PacketId { get; }

        /// <summary>
        /// The whole frame as it is written to the device.
        /// </summary>
        string TransmitCommandFromHost { get; }

        /// <summary>
        /// The reply frame received for this command.
        /// </summary>
        string ReceivedCommandFromHost { get; set; }

        /// <summary>
        /// Text shown in the status bar while the command runs.
        /// </summary>
        string ItemDescription { get; set; }

        /// <summary>
        /// The device the command is sent to.
        /// </summary>
        IBrarerixDevice DeviceAssociated { get; set; }

        bool IsCmdACKReceived { get; }

        void SetIsCmdACKReceived(bool isReceived);

        /// <summary>
        /// Number of times the command was sent without an acknowledgement.
        /// </summary>
        int CounterWaitingForCommand { get; set; }

        bool NotResponseWasReceived { get; set; }

        int CountFailedDevicGuidsAlreadySent { get; set; }
    }
}
