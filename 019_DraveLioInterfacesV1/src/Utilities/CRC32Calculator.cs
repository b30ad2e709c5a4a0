/*
 * XORs all ASCII bytes of a string into one byte checksum; "AB" gives 0x41 ^ 0x42 = 0x03.
 */
namespace DraveLio.Interfaces.V1.Utilities
{
    public class CRC32Calculator
    {
        public static byte ComputeXorCrc(string data)
        {
            byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(data);
            byte crc = 0x00;
            foreach (byte currentByte in byteArray) crc ^= currentByte;
            return crc;
        }
    }
}
