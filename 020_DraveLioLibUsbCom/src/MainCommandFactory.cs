using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom.CommandHandlers;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// Builds the request frame for the CH17, the form the H42 uses too:
    /// STX GG '#' CC '#' CRC8 '#' PID8 '#' payload ETX, group and command in two hex digits, the
    /// CRC-32 of the payload and the packet id in eight. The reply echoes the packet id.
    /// </summary>
    public static class MainCommandFactory
    {
        public static string GetCommand(byte groupId, byte commandId, long packetId, string payload)
        {
            payload = payload ?? "";
            var crc = new Crc32Calc().CalculateCrcCode(payload);
            return CommandProvider.STXASCII.ToString()
                   + $"{groupId:X2}" + CommandProvider.SHARPSIGN
                   + $"{commandId:X2}" + CommandProvider.SHARPSIGN
                   + $"{crc:X8}" + CommandProvider.SHARPSIGN
                   + $"{(uint)packetId:X8}" + CommandProvider.SHARPSIGN
                   + payload + CommandProvider.ETXASCII;
        }
    }
}
