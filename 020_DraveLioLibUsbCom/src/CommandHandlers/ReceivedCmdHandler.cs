using System.Globalization;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// The header of one reply frame from a CH17:
    /// STX GG '#' CC '#' A '#' CRC8 '#' PID8 '#' payload ETX, 27 characters before the payload.
    /// GG and CC are group and command in hex, A the raw acknowledge byte (0x06 ACK, 0x15 NAK),
    /// CRC the CRC-32 of the payload and PID the packet id of the request it answers.
    /// </summary>
    public class ReceivedCmdHandler
    {
        public const int HEADER_LENGTH = 27;

        public ReceivedCmdHandler(string receivedCommand)
        {
            ReceivedCommand = receivedCommand;
            RetrieveHeaderData(receivedCommand);
        }

        public string ReceivedCommand { get; }

        /// <summary>
        /// False when the frame does not follow the form; the fields then keep their defaults.
        /// </summary>
        public bool IsValidFrame { get; private set; }

        public byte GroupCmdID { get; private set; }

        public byte CommandID { get; private set; }

        public long PacketId { get; private set; } = -1;

        public uint Crc32 { get; private set; }

        public byte ACKCmd { get; set; }

        /// <summary>
        /// The text between the header and ETX.
        /// </summary>
        public string PayLoad { get; private set; } = "";

        /// <summary>
        /// What the reply produced, e.g. the device path of a file it wrote.
        /// </summary>
        public string ItemTagMessageReceived { get; private set; }

        public void SetReceivedMessage(string message)
        {
            ItemTagMessageReceived = message;
        }

        private void RetrieveHeaderData(string command)
        {
            if (string.IsNullOrEmpty(command) || command.Length < HEADER_LENGTH || command[0] != CommandProvider.STXASCII)
                return;
            var etx = command.IndexOf(CommandProvider.ETXASCII);
            if (etx < HEADER_LENGTH || command[3] != '#' || command[6] != '#' || command[8] != '#' || command[17] != '#' || command[26] != '#')
                return;

            if (!byte.TryParse(command.Substring(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var group)
                || !byte.TryParse(command.Substring(4, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var cmd)
                || !uint.TryParse(command.Substring(9, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var crc)
                || !long.TryParse(command.Substring(18, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var packetId))
                return;

            GroupCmdID = group;
            CommandID = cmd;
            ACKCmd = (byte)command[7];
            Crc32 = crc;
            PacketId = packetId;
            PayLoad = command.Substring(HEADER_LENGTH, etx - HEADER_LENGTH);
            IsValidFrame = true;
        }
    }
}
