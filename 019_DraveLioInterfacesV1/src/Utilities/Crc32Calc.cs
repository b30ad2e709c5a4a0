/*
 * Computes the reflected CRC-32 (polynomial 0xEDB88320, initial and final value 0xFFFFFFFF) over
 * the ASCII bytes of a string. CalculateCrcCode goes through Crc32 and update_crc, which use a
 * 256-entry table built on first use and shared by all instances through static fields.
 * Crc32Bitwise gets the same value by shifting bit by bit. For "123456789" the result is
 * 0xCBF43926.
 */
namespace DraveLio.Interfaces.V1.Utilities
{
    public sealed class Crc32Calc
    {
        const uint Polynomial = 0xEDB88320;

        /* Fast CRC-32 algorithm implementation */
        static uint[] crc_table = new uint[256];
        static bool crc_table_computed = false;

        public uint CalculateCrcCode(string payloaddata)
        {
            // Encoding.ASCII turns any non-ASCII character into '?', so such strings hash as if
            // they contained question marks.
            byte[] buf = System.Text.Encoding.ASCII.GetBytes(payloaddata);
            return Crc32(buf, buf.Length);
        }

        public ulong Crc32Bitwise(byte[] buf, uint length)
        {
            int i = 0;
            int index = 0;
            uint crc = unchecked((uint)(~i));/* Initial content */
            // Consumes length bytes from the start of buf; length must not exceed buf.Length or
            // the index runs past the array.
            while ((length--) != 0)
            {
                crc ^= buf[index];
                index++;
                for (uint j = 0; j < 8; j++)/*8bits/byte,In fact, the data needs to be shifted 8 times*/
                {
                    if ((crc & 1) != 0)//If odd, divide by 2 with a polynomial
                    {
                        crc = (crc >> 1) ^ Polynomial;
                    }
                    else//If even, divide by 2 (not divide)
                    {
                        crc >>= 1;//Normal shift
                    }
                }
            }
            return ~crc;//Return the negation of the remainder
        }
        private byte CalculateChecksum(string dataToCalculate)
        {
            byte[] byteToCalculate = System.Text.Encoding.ASCII.GetBytes(dataToCalculate);
            byte checksum = 0;
            foreach (byte b in byteToCalculate)
            {
                if (b >= 0 && b <= 127)
                {
                    checksum ^= b;
                }
            }
            checksum &= 255;
            return checksum;
        }

        /* * The realization of fast CRC-32 */
        private uint Crc32(byte[] buffer, int len)
        {
            // Presetting with 0xFFFFFFFF and inverting at the end makes leading zero bytes change
            // the result; an empty buffer gives 0.
            return (update_crc(0xffffffff, buffer, len) ^ 0xffffffff);
        }

        private void make_crc_table()
        {
            uint c;
            for (int n = 0; n < 256; n++)
            {
                c = (uint)n;
                for (int k = 0; k < 8; k++)
                {
                    if ((c & 0x1) == 1)
                    {
                        c = Polynomial ^ (c >> 1);
                    }
                    else
                    {
                        c >>= 1;
                    }
                }
                // Entry n is the remainder of the single byte n after eight reflected shift steps.
                crc_table[n] = (c);
            }
            crc_table_computed = true;
        }

        private uint update_crc(uint crc, byte[] buf, int len)
        {
            uint c = crc;
            // The table is filled on the first call; the flag is set only after all 256 entries
            // are written.
            if (!crc_table_computed)
            {
                make_crc_table();
            }
            for (int i = 0; i < len; i++)
            {
                // Indexes the table with the low byte of the running CRC XORed with the next input
                // byte, then combines that entry with the CRC shifted right by 8. This handles a
                // whole byte per step instead of eight single-bit steps.
                c = crc_table[((int)c ^ buf[i]) & 0xff] ^ (c >> 8);
            }
            return c;
        }
    }
}
