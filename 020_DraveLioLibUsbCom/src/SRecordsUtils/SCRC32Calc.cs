/*
 * Computes a 32-bit CRC over a string one character at a time, starting from zero with no final
 * XOR. Each character's low 8 bits are mixed into the running value, and CRC32Value computes the
 * per-byte term with eight shift-and-XOR rounds instead of a lookup table.
 */
namespace DraveLio.LibUsbCom.SRecordsUtils
{
    public class SCRC32Calc
    {
        private static readonly uint CRC32_POLYNOMIAL = 0x04c11db7;

        public static uint CalculateBlockCRC32
            (uint ulCount, /* Number of bytes in the data block */
                string ucBuffer) /* Data block */
        {
            uint data;
            uint lTmp;
            uint ulCRC = 0;
            int i = 0;

            // ulCount must not exceed the string length; a count of 0 returns 0.
            while (ulCount-- != 0)
            {
                lTmp = (ulCRC >> 8) & 0x00FFFFFF;
                data = CRC32Value((ulCRC ^ ucBuffer[i]) & 0xFF);
                ulCRC = lTmp ^ data;
                i++;
            }

            return ulCRC;
        }

        private static uint CRC32Value(uint i)
        {
            int j;
            uint ulCRC;

            ulCRC = i;
            for (j = 8; j > 0; j--)
            {
                if ((ulCRC & 1) == 1)
                    ulCRC = (ulCRC >> 1) ^ CRC32_POLYNOMIAL;
                else
                    ulCRC >>= 1;
            }

            return ulCRC;
        }
    }
}
