// Stands in for an H42 moisture meter (Blue series) on an FTDI FT232R USB-serial adapter, as the
// FTDI stand-in reaches it. It reads the text frames DraveLio writes,
//   STX GG#CC#CRC#PID#payload ETX   (2/2 and 5/5: STX GG#CC#CRC#PID#COUNT#payload ETX),
// checks the frame CRC (IEEE CRC-32 of the FTDI services, or the one-byte XOR of the Microchip
// services) and answers from its own data:
//   STX GG#CC#ACK#CRC#PID#payload ETX   (ACK 0x06; NAK 0x15 with an empty payload),
// echoing the packet id. Present only while plugged in: SimulatedH42.PlugIn(), or the
// environment variable DRAVELIO_SIMULATED_H42=1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace FTD2XX_NET.Simulated
{
    public sealed class SimulatedH42
    {
        /// <summary>Set to "1" to have an H42 plugged in until a call says otherwise.</summary>
        public const string EnvironmentVariable = "DRAVELIO_SIMULATED_H42";

        private const char STX = '\u0002';
        private const char ETX = '\u0003';
        private const char ACK = '\u0006';
        private const char NAK = '\u0015';

        private static readonly object Bus = new object();
        private static SimulatedH42 s_current;
        private static bool s_setByCall;
        private static uint[] s_crcTable;

        private readonly StringBuilder _input = new StringBuilder();
        private readonly StringBuilder _output = new StringBuilder();
        // Firmware records per packet id, so a frame the host sends again replaces its first copy.
        private readonly SortedDictionary<long, List<string>> _firmware = new SortedDictionary<long, List<string>>();

        /// <summary>The H42 on the bus, or null when none is plugged in.</summary>
        public static SimulatedH42 Current
        {
            get
            {
                lock (Bus)
                {
                    if (s_current == null && !s_setByCall && Environment.GetEnvironmentVariable(EnvironmentVariable) == "1")
                    {
                        s_current = new SimulatedH42();
                    }
                    return s_current;
                }
            }
        }

        /// <summary>Plugs in a new H42 with the default data and returns it.</summary>
        public static SimulatedH42 PlugIn()
        {
            lock (Bus)
            {
                s_setByCall = true;
                s_current = new SimulatedH42();
                return s_current;
            }
        }

        public static void Unplug()
        {
            lock (Bus)
            {
                s_setByCall = true;
                s_current = null;
            }
        }

        // The adapter, as the FTDI device list shows it.
        public string SerialNumber { get; set; } = "FT4H42A7";
        public string Description { get; set; } = "FT232R USB UART";
        public uint LocId { get; set; } = 0x1121;
        /// <summary>USB vendor and product id: 0403:6001.</summary>
        public uint UsbId { get; set; } = 0x04036001;
        public string ComPort { get; set; } = "COM7";

        // The meter, as 1/3 reports it.
        /// <summary>Device type number; 8 is the H42.</summary>
        public int DeviceType { get; set; } = 8;
        /// <summary>Firmware version as digits: 123 is 1.2.3.</summary>
        public int FirmwareVersion { get; set; } = 123;
        public int TransmitBufferSize { get; set; } = 256;
        public int ReceiveBufferSize { get; set; } = 256;
        public int PayloadBufferSize { get; set; } = 200;

        /// <summary>The meter's channels (charges) with their measurements, numbered from 1.</summary>
        public List<SimulatedH42Channel> Channels { get; } = new List<SimulatedH42Channel>
        {
            new SimulatedH42Channel(1, true,
                new SimulatedH42Measurement(15.2, 20.1, 7),
                new SimulatedH42Measurement(15.8, 19.7, 7),
                new SimulatedH42Measurement(16.4, 19.9, 7)),
            new SimulatedH42Channel(2, true,
                new SimulatedH42Measurement(11.9, 21.3, 12),
                new SimulatedH42Measurement(12.3, 21.0, 12)),
            new SimulatedH42Channel(3, false),
            // An empty slot is stored with material id 32767.
            new SimulatedH42Channel(4, true,
                new SimulatedH42Measurement(18.5, 18.2, 3),
                new SimulatedH42Measurement(0, 0, 32767)),
        };

        /// <summary>The S-records taken by 2/2, in packet order, each with a valid checksum.</summary>
        public IReadOnlyList<string> FirmwareRecords
        {
            get { lock (_input) { return _firmware.Values.SelectMany(records => records).ToList(); } }
        }

        /// <summary>The records counted by 5/5 since the meter was plugged in.</summary>
        public int UnitTestRecordCount { get; private set; }

        /// <summary>True while an FTDI handle is open on the adapter.</summary>
        public bool IsOpened { get; internal set; }

        /// <summary>
        /// Takes text from the host. Each complete frame is answered at once; a frame without its
        /// ETX waits for the rest.
        /// </summary>
        public void Write(string text)
        {
            lock (_input)
            {
                _input.Append(text);
                string frame;
                while ((frame = TakeFrame()) != null)
                {
                    _output.Append(Answer(frame));
                }
            }
        }

        /// <summary>Takes up to maxCount characters of what the meter has sent.</summary>
        public string Read(int maxCount)
        {
            lock (_input)
            {
                var count = Math.Min(maxCount, _output.Length);
                var text = _output.ToString(0, count);
                _output.Remove(0, count);
                return text;
            }
        }

        /// <summary>Takes all that the meter has sent.</summary>
        public string ReadExisting()
        {
            return Read(int.MaxValue);
        }

        /// <summary>A restart: input not yet handled and answers not yet read are dropped.</summary>
        public void Reset()
        {
            lock (_input)
            {
                _input.Clear();
                _output.Clear();
            }
        }

        /// <summary>
        /// Cuts the next STX…ETX frame from the input. Text before an STX (such as the NUL after
        /// ETX) is dropped, and a frame broken off by a new STX is dropped too.
        /// </summary>
        private string TakeFrame()
        {
            var text = _input.ToString();
            var start = text.IndexOf(STX);
            if (start < 0)
            {
                _input.Clear();
                return null;
            }
            var end = text.IndexOf(ETX, start);
            var restart = text.IndexOf(STX, start + 1);
            if (restart >= 0 && (end < 0 || restart < end))
            {
                _input.Remove(0, restart);
                return TakeFrame();
            }
            if (end < 0)
            {
                _input.Remove(0, start);
                return null;
            }
            _input.Remove(0, end + 1);
            return text.Substring(start + 1, end - start - 1);
        }

        /// <summary>
        /// Answers one frame body (without STX and ETX). A body whose group, command or packet id
        /// cannot be read gets no answer, as the meter cannot address one.
        /// </summary>
        private string Answer(string body)
        {
            var fields = body.Split(new[] { '#' }, 5);
            if (fields.Length < 5
                || !byte.TryParse(fields[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var group)
                || !byte.TryParse(fields[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var command)
                || !uint.TryParse(fields[3], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var packetId))
            {
                return "";
            }

            var isRecordCommand = (group == 2 && command == 2) || (group == 5 && command == 5);
            string countField = null;
            var payload = fields[4];
            if (isRecordCommand)
            {
                var parts = payload.Split(new[] { '#' }, 2);
                if (parts.Length < 2) { return Nak(group, command, packetId); }
                countField = parts[0];
                payload = parts[1].Trim();
            }

            // The FTDI services send a CRC-32, the Microchip services a one-byte XOR; the meter
            // answers with the kind it was sent.
            if (!uint.TryParse(fields[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var crc))
            {
                return Nak(group, command, packetId);
            }
            bool useCrc32;
            if (crc == Crc32(payload)) { useCrc32 = true; }
            else if (crc == XorCrc(payload)) { useCrc32 = false; }
            else { return Nak(group, command, packetId); }

            string reply = null;
            if (group == 1 && command == 1) { reply = ValidChannels(); }
            else if (group == 1 && command == 2) { reply = ChannelMeasurements(payload); }
            else if (group == 1 && command == 3) { reply = DeviceId(); }
            else if (group == 2 && command == 2) { reply = TakeFirmwareRecords(countField, payload, packetId); }
            else if (group == 5 && command == 5) { reply = CountUnitTestRecords(countField, payload); }

            if (string.IsNullOrEmpty(reply)) { return Nak(group, command, packetId); }
            return Frame(group, command, ACK, useCrc32 ? Crc32(reply) : XorCrc(reply), packetId, reply);
        }

        /// <summary>1/1: "[CHn,status,count]" per channel, status 1 for a valid channel.</summary>
        private string ValidChannels()
        {
            return string.Join(";", Channels.Select(channel =>
                $"[CH{channel.Number},{(channel.IsValid ? 1 : 0)},{channel.Measurements.Count}]"));
        }

        /// <summary>
        /// 1/2 for the channel number in the payload (hex): "{CH:n}" with n counted from 0, then
        /// ";[humidity×10,temperature×10,materialId]" per measurement. An unknown channel is refused.
        /// </summary>
        private string ChannelMeasurements(string payload)
        {
            if (!int.TryParse(payload, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var number)) { return null; }
            var channel = Channels.FirstOrDefault(item => item.Number == number);
            if (channel == null) { return null; }

            var reply = new StringBuilder("{CH:" + (channel.Number - 1) + "}");
            foreach (var measurement in channel.Measurements)
            {
                reply.Append(";[")
                     .Append(((int)Math.Round(measurement.Humidity * 10)).ToString(CultureInfo.InvariantCulture)).Append(',')
                     .Append(((int)Math.Round(measurement.Temperature * 10)).ToString(CultureInfo.InvariantCulture)).Append(',')
                     .Append(measurement.MaterialId.ToString(CultureInfo.InvariantCulture)).Append(']');
            }
            return reply.ToString();
        }

        /// <summary>1/3: "type;firmware;transmit buffer;receive buffer;payload buffer".</summary>
        private string DeviceId()
        {
            return string.Join(";", DeviceType, FirmwareVersion, TransmitBufferSize, ReceiveBufferSize, PayloadBufferSize);
        }

        /// <summary>
        /// 2/2: the payload holds "{record}" groups with their count in a two-digit field (FTDI), or
        /// one bare record with its length in an eight-digit field (Microchip). The answer is
        /// "OK;[announced,received,valid,announced]": records announced, records found, and those
        /// of them whose S-record checksum holds. Only valid records are kept.
        /// </summary>
        private string TakeFirmwareRecords(string countField, string payload, long packetId)
        {
            var records = SplitRecords(payload);
            int announced;
            if (countField.Length == 8)
            {
                if (!int.TryParse(countField, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var length) || length != payload.Length) { return null; }
                announced = 1;
            }
            else if (!int.TryParse(countField, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out announced))
            {
                return null;
            }
            if (records.Count == 0) { return null; }

            var valid = records.Where(IsValidSRecord).ToList();
            _firmware[packetId] = valid;
            return $"OK;[{announced},{records.Count},{valid.Count},{announced}]";
        }

        /// <summary>5/5: "OK;count;total", the "{record}" groups of this frame and of all 5/5 frames.</summary>
        private string CountUnitTestRecords(string countField, string payload)
        {
            if (!int.TryParse(countField, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _)) { return null; }
            var records = SplitRecords(payload);
            if (records.Count == 0) { return null; }
            UnitTestRecordCount += records.Count;
            return $"OK;{records.Count};{UnitTestRecordCount}";
        }

        /// <summary>The "{…}" groups of the payload, or the payload itself when it has none.</summary>
        private static List<string> SplitRecords(string payload)
        {
            var records = new List<string>();
            if (payload.IndexOf('{') < 0)
            {
                if (payload.Length > 0) { records.Add(payload); }
                return records;
            }
            var position = 0;
            while (true)
            {
                var open = payload.IndexOf('{', position);
                if (open < 0) { break; }
                var close = payload.IndexOf('}', open + 1);
                if (close < 0) { break; }
                records.Add(payload.Substring(open + 1, close - open - 1).Trim());
                position = close + 1;
            }
            return records;
        }

        /// <summary>
        /// An S-record "Stcc…": type digit, byte count cc, then cc bytes of address, data and
        /// checksum, all bytes from cc on adding up to 0xFF.
        /// </summary>
        private static bool IsValidSRecord(string record)
        {
            if (record.Length < 10 || record[0] != 'S' || !char.IsDigit(record[1]) || record.Length % 2 != 0) { return false; }
            var sum = 0;
            var bytes = new List<int>();
            for (var index = 2; index < record.Length; index += 2)
            {
                if (!byte.TryParse(record.Substring(index, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value)) { return false; }
                bytes.Add(value);
                sum += value;
            }
            return bytes[0] == bytes.Count - 1 && (sum & 0xFF) == 0xFF;
        }

        private static string Nak(byte group, byte command, uint packetId)
        {
            return Frame(group, command, NAK, 0, packetId, "");
        }

        private static string Frame(byte group, byte command, char ack, uint crc, uint packetId, string payload)
        {
            return STX + $"{group:X2}#{command:X2}#{ack}#{crc:X8}#{packetId:X8}#{payload}" + ETX;
        }

        /// <summary>IEEE CRC-32 (reflected, polynomial 0xEDB88320) of the ASCII text.</summary>
        private static uint Crc32(string text)
        {
            if (s_crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    var c = n;
                    for (var k = 0; k < 8; k++) { c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
                    table[n] = c;
                }
                s_crcTable = table;
            }
            var crc = 0xFFFFFFFF;
            foreach (var b in Encoding.ASCII.GetBytes(text)) { crc = s_crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8); }
            return crc ^ 0xFFFFFFFF;
        }

        /// <summary>The one-byte XOR of the ASCII text.</summary>
        private static uint XorCrc(string text)
        {
            byte crc = 0;
            foreach (var b in Encoding.ASCII.GetBytes(text)) { crc ^= b; }
            return crc;
        }
    }
}
