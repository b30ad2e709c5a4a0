// Part of the simulated CH17 meter behind the LibUsbDotNet stand-in: the CH17 text framing.
// Request: STX GG '#' CC '#' CRC8 '#' PID8 '#' payload ETX (trailing NULs ignored; a one-byte
// ACK field after CC is tolerated). Reply: STX GG '#' CC '#' A '#' CRC8 '#' PID8 '#' payload ETX,
// a 27-character header; GG, CC hex, A one raw byte (0x06 ACK, 0x15 NAK), CRC-32 (IEEE) of the
// payload's ASCII bytes, PID the request's packet id.
using System.Globalization;
using System.Text;

namespace LibUsbDotNet.Simulation
{
    internal sealed class Ch17Request
    {
        public byte Group;
        public byte Command;
        public uint Crc;
        public long PacketId;
        public string Payload;
        public bool IsCrcValid => Ch17Frame.Crc32(Payload) == Crc;
    }

    internal static class Ch17Frame
    {
        public const char STX = '\u0002';
        public const char ETX = '\u0003';
        public const byte ACK = 0x06;
        public const byte NAK = 0x15;

        private static readonly uint[] s_table = BuildTable();

        /// <summary>CRC-32 (IEEE, reflected 0xEDB88320, init and final XOR 0xFFFFFFFF) of the ASCII bytes.</summary>
        public static uint Crc32(string text)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in Encoding.ASCII.GetBytes(text ?? ""))
            {
                crc = s_table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }

        /// <summary>Parses the text between STX and ETX; false for a frame that does not follow the form.</summary>
        public static bool TryParseRequest(string body, out Ch17Request request)
        {
            request = null;
            var fields = body.Split(new[] { '#' }, 6);
            // A one-character field after the command is an ACK byte (the reply form); skip it.
            var next = fields.Length > 2 && fields[2].Length == 1 ? 3 : 2;
            if (fields.Length < next + 3) return false;
            if (!byte.TryParse(fields[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var group)
                || !byte.TryParse(fields[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var command)
                || !uint.TryParse(fields[next], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var crc)
                || !long.TryParse(fields[next + 1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var packetId))
            {
                return false;
            }

            // The payload is everything after the packet id's '#', '#' characters included.
            var payloadStart = 0;
            for (var i = 0; i < next + 2; i++) payloadStart = body.IndexOf('#', payloadStart) + 1;
            request = new Ch17Request
            {
                Group = group,
                Command = command,
                Crc = crc,
                PacketId = packetId,
                Payload = payloadStart > 0 && payloadStart <= body.Length ? body.Substring(payloadStart) : ""
            };
            return true;
        }

        public static string BuildReply(byte group, byte command, byte ack, long packetId, string payload, bool corruptCrc)
        {
            payload = payload ?? "";
            var crc = Crc32(payload);
            if (corruptCrc) crc ^= 0x5A5A5A5Au;
            return STX + group.ToString("X2") + "#" + command.ToString("X2") + "#" + (char)ack + "#"
                   + crc.ToString("X8") + "#" + ((uint)packetId).ToString("X8") + "#" + payload + ETX;
        }

        private static uint[] BuildTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                var c = n;
                for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
