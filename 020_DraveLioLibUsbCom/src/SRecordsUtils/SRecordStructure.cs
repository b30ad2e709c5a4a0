/*
 * Holds one S-record's type, data length, address, data bytes and checksum; data starts as a
 * 32-byte buffer.
 */
namespace DraveLio.LibUsbCom.SRecordsUtils
{
    public class SRecordStructure
    {
        public int type;
        public int dataLen;
        public uint address;
        public byte[] data = new byte[32];
        public byte checksum;
    }
}
