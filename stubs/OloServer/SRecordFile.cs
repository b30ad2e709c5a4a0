// Stands in for the firmware files (Motorola S-record, .mot) that the vendor's firmware server hands out:
// builds a small, well-formed file (S0 header, S3 data records, S7 end record, each with its checksum).
// The image begins with the firmware version in ASCII, NUL-ended: the simulated CH17 runs that version
// after the file is flashed (the S0 header is not sent to the meter).
using System;
using System.Security.Cryptography;
using System.Text;

namespace DraveLio.Stubs.Olo
{
    public static class SRecordFile
    {
        private const uint StartAddress = 0x00010000;
        private const int BytesPerRecord = 16;
        private const int RecordCount = 8;

        /// <summary>
        /// The name is "article version" (or "device version"); the image starts with the version
        /// and its other bytes come from a hash of the name, so each file is distinct and stable.
        /// </summary>
        public static string Build(string name)
        {
            var text = new StringBuilder();
            text.Append(Record("S0", new byte[] { 0, 0 }, Encoding.ASCII.GetBytes(name))).Append('\n');

            byte[] data;
            using (var sha = SHA256.Create())
            {
                data = new byte[BytesPerRecord * RecordCount];
                var block = Encoding.UTF8.GetBytes(name);
                for (int offset = 0; offset < data.Length; offset += 32)
                {
                    block = sha.ComputeHash(block);
                    Array.Copy(block, 0, data, offset, Math.Min(32, data.Length - offset));
                }
            }
            var version = Encoding.ASCII.GetBytes(name.Substring(name.LastIndexOf(' ') + 1) + "\0");
            Array.Copy(version, data, Math.Min(version.Length, data.Length));

            for (int i = 0; i < RecordCount; i++)
            {
                var chunk = new byte[BytesPerRecord];
                Array.Copy(data, i * BytesPerRecord, chunk, 0, BytesPerRecord);
                text.Append(Record("S3", Address32(StartAddress + (uint)(i * BytesPerRecord)), chunk)).Append('\n');
            }

            text.Append(Record("S7", Address32(StartAddress), new byte[0])).Append('\n');
            return text.ToString();
        }

        private static byte[] Address32(uint address)
        {
            return new[] { (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address };
        }

        private static string Record(string type, byte[] address, byte[] data)
        {
            int count = address.Length + data.Length + 1;
            int sum = count;
            var line = new StringBuilder(type).Append(count.ToString("X2"));
            foreach (var b in address) { sum += b; line.Append(b.ToString("X2")); }
            foreach (var b in data) { sum += b; line.Append(b.ToString("X2")); }
            line.Append(((byte)~sum).ToString("X2"));
            return line.ToString();
        }
    }
}
