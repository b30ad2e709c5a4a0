// Part of the LibUsbDotNet stand-in: a plain simulated CH17 "Hydromette" meter. It reads each
// request frame the host writes, carries it out on its own state (properties, clock, SD card,
// EEPROM projects; loaded from SimulatedCh17/ and then kept in memory) and answers in the CH17
// reply frame, computing payload, CRC-32 and echoing the packet id. Which request gets which
// answer follows the protocol table of part note 020.
// Firmware (group 6): after 6/4 the meter is in its bootloader and takes the S-record blocks (6/3)
// in packet order, refusing a block out of order or with a record whose checksum fails; 6/2 closes
// the file, whose image must begin with the new version in ASCII (NUL-ended) and hold an end
// record; the reboot (6/6, 6/7) then runs that version, which 3/2 reports as softVersion.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LibUsbDotNet.Simulation
{
    public sealed class SimulatedCh17Device
    {
        private const string DateTimeFormat = "dd.MM.yyyy HH:mm:ss";
        private const int FeatureOffset = 331297;          // the meter stores features offset by this
        private const int MeasurementsPerPart = 20;        // rows per 4/5 part
        private const string FirmwareMode = "FIRMWARE_MODE";
        private const string BootloaderMode = "BOOTLOADER_MODE";

        private static readonly Encoding s_wire = Encoding.GetEncoding(28591); // one char per byte
        private static readonly string[] s_imageExtensions = { ".JPG", ".JPEG", ".JPE", ".BMP", ".GIF", ".PNG" };

        private readonly object m_lock = new object();
        private readonly StringBuilder m_pending = new StringBuilder();
        private readonly JObject m_properties;
        private readonly SdCard m_sdCard;
        private readonly List<JObject> m_projects;
        private readonly List<JObject> m_exportProjects = new List<JObject>();
        private readonly List<JObject> m_exportCharges = new List<JObject>();
        private readonly Dictionary<int, string> m_languageSlots = new Dictionary<int, string>();
        private List<long> m_featurePattern;
        private TimeSpan m_clockOffset;
        private SimulatedFault m_fault;
        private readonly SortedDictionary<uint, byte[]> m_firmwareImage = new SortedDictionary<uint, byte[]>();
        private long m_nextFirmwarePacketId;
        private bool m_hasFirmwareEndRecord;
        private string m_closedFirmwareVersion;

        internal SimulatedCh17Device(int vendorId, int productId, string dataDirectory, string serialNumber)
        {
            DataDirectory = dataDirectory;
            m_properties = JObject.Parse(File.ReadAllText(Path.Combine(dataDirectory, "device.json")));
            var eeprom = JObject.Parse(File.ReadAllText(Path.Combine(dataDirectory, "eeprom.json")));
            m_projects = ((JArray)eeprom["projects"]).Cast<JObject>().ToList();
            m_sdCard = new SdCard(Path.Combine(dataDirectory, "sdcard"));

            SimulatedDevices.TryParseHex((string)m_properties["vendorId"], out var vid);
            SimulatedDevices.TryParseHex((string)m_properties["productId"], out var pid);
            Vid = vendorId >= 0 ? vendorId : vid;
            Pid = productId >= 0 ? productId : pid;
            SerialNumber = serialNumber ?? (string)m_properties["serialNumber"];
            Manufacturer = (string)m_properties["manufacturer"];
            Product = (string)m_properties["product"];
            m_featurePattern = InitialFeaturePattern();
            Status = FirmwareMode;
            IsConnected = true;
        }

        public int Vid { get; internal set; }

        public int Pid { get; internal set; }

        public string SerialNumber { get; }

        public string Manufacturer { get; }

        public string Product { get; }

        public string DataDirectory { get; }

        public bool IsConnected { get; internal set; }

        /// <summary>FIRMWARE_MODE, or BOOTLOADER_MODE after 6/4 until a reboot.</summary>
        public string Status { get; private set; }

        /// <summary>
        /// The firmware group the meter reports (swVersionGroup), from device.json: BASIS_VERSION
        /// unless a test sets another.
        /// </summary>
        public string SwVersionGroup
        {
            get { lock (m_lock) return (string)m_properties["swVersionGroup"]; }
            set { lock (m_lock) m_properties["swVersionGroup"] = value; }
        }

        /// <summary>The firmware version the meter runs (softVersion), from device.json until a flash.</summary>
        public string SoftVersion
        {
            get { lock (m_lock) return (string)m_properties["softVersion"]; }
            set { lock (m_lock) m_properties["softVersion"] = value; }
        }

        /// <summary>Whether an SD card is in the meter; without one, groups 2 and 7 are refused.</summary>
        public bool IsSDCardConnected
        {
            get { lock (m_lock) return (bool)m_properties["isSDCardConnected"]; }
            set { lock (m_lock) m_properties["isSDCardConnected"] = value; }
        }

        /// <summary>The meter's clock (set by 3/14).</summary>
        public DateTime Clock => DateTime.Now + m_clockOffset;

        /// <summary>The next reply shows this fault (one-shot).</summary>
        public void InjectFault(SimulatedFault fault)
        {
            lock (m_lock) m_fault = fault;
        }

        /// <summary>The text of a file on the SD card (e.g. after an upload), or null.</summary>
        public string ReadSdCardFile(string path)
        {
            lock (m_lock)
            {
                var data = m_sdCard.Read(path);
                return data == null ? null : Encoding.ASCII.GetString(data);
            }
        }

        /// <summary>Reboot: back to firmware mode, a half-received request is dropped.</summary>
        internal void Reset()
        {
            lock (m_lock)
            {
                Status = FirmwareMode;
                m_pending.Clear();
            }
        }

        /// <summary>
        /// Takes the bytes the host wrote to the OUT endpoint and returns one reply frame for each
        /// complete request frame in them. Bytes before STX (export NUL padding) are skipped; a frame
        /// without its ETX yet waits for the next write.
        /// </summary>
        internal List<byte[]> Receive(byte[] bytes)
        {
            var replies = new List<byte[]>();
            lock (m_lock)
            {
                m_pending.Append(s_wire.GetString(bytes));
                while (true)
                {
                    var text = m_pending.ToString();
                    var start = text.IndexOf(Ch17Frame.STX);
                    if (start < 0)
                    {
                        m_pending.Clear();
                        break;
                    }
                    var end = text.IndexOf(Ch17Frame.ETX, start);
                    if (end < 0)
                    {
                        m_pending.Remove(0, start);
                        break;
                    }
                    m_pending.Remove(0, end + 1);
                    if (!Ch17Frame.TryParseRequest(text.Substring(start + 1, end - start - 1), out var request)) continue;

                    var reply = Answer(request);
                    if (reply != null) replies.Add(Encoding.ASCII.GetBytes(reply));
                }
            }
            return replies;
        }

        private string Answer(Ch17Request request)
        {
            var fault = m_fault;
            m_fault = SimulatedFault.None;
            if (fault == SimulatedFault.NoReply) return null;

            byte ack = Ch17Frame.ACK;
            string payload;
            if (fault == SimulatedFault.Nak || !request.IsCrcValid)
            {
                ack = Ch17Frame.NAK;
                payload = "";
            }
            else
            {
                try
                {
                    payload = Execute(request);
                }
                catch (Exception)
                {
                    payload = null; // a request payload the meter cannot read is refused, as any other
                }
                if (payload == null)
                {
                    ack = Ch17Frame.NAK;
                    payload = "";
                }
            }
            return Ch17Frame.BuildReply(request.Group, request.Command, ack, request.PacketId, payload, fault == SimulatedFault.WrongCrc);
        }

        /// <summary>Carries the request out; returns the reply payload, or null for NAK.</summary>
        private string Execute(Ch17Request request)
        {
            var inBootloader = Status == BootloaderMode;
            switch (request.Group)
            {
                case 1:
                    return ExecuteGroup1(request);
                case 2:
                    return inBootloader ? null : ExecuteGroup2(request);
                case 3:
                    return ExecuteGroup3(request);
                case 4:
                    return inBootloader ? null : ExecuteGroup4(request);
                case 5:
                    return request.Command == 2 || request.Command == 3 ? "" : null;
                case 6:
                    return ExecuteGroup6(request);
                case 7:
                    return inBootloader ? null : ExecuteGroup7(request);
                default:
                    return null;
            }
        }

        // ---- group 1: exit / reboot

        private string ExecuteGroup1(Ch17Request request)
        {
            if (request.Command != 1) return null;
            Status = FirmwareMode;
            return "";
        }

        // ---- group 2: SD card listing, download, delete

        private string ExecuteGroup2(Ch17Request request)
        {
            if (!(bool)m_properties["isSDCardConnected"]) return null;
            switch (request.Command)
            {
                case 5: // the folders of one project (payload: the project GUID)
                    var projectDirectory = "APP\\PROJECTS\\" + SdCard.Normalize(request.Payload);
                    return m_sdCard.DirectoryExists(projectDirectory)
                        ? PathsReply(new[] { projectDirectory }.Concat(m_sdCard.AllDirectories(projectDirectory)))
                        : PathsReply(Enumerable.Empty<string>(), "ElementNotFound");
                case 7: // delete the project folders, keep APP\PROJECTS\CONF
                    m_sdCard.DeleteFiles("APP\\PROJECTS", path => true);
                    m_sdCard.DeleteDirectories("APP\\PROJECTS", path => path == "APP\\PROJECTS\\CONF");
                    return ErrorsReply();
                case 9: // delete all project and measurement configs
                    m_sdCard.DeleteFiles("APP\\PROJECTS", path => path.EndsWith(".PRJ") || path.EndsWith(".MES"));
                    return ErrorsReply();
                case 10: // every folder on the card
                    return PathsReply(m_sdCard.AllDirectories("APP"));
                case 11: // the files of one folder
                    return FilesReply(ParseJson(request.Payload).Value<string>("Path"), name => true);
                case 12:
                    return ReadFileChunk(ParseJson(request.Payload));
                case 13: // the image files only
                    return FilesReply("APP\\IMAGES", IsImageFile);
                case 15: // EEPROM error codes
                    return "[]";
                case 20:
                case 21:
                case 22:
                case 23: // delete all measurement configs
                    m_sdCard.DeleteFiles("APP\\PROJECTS", path => path.EndsWith(".MES"));
                    return ErrorsReply();
                case 24: // delete the error log files
                    m_sdCard.DeleteFiles("APP", path => path.EndsWith(".LOG"));
                    return ErrorsReply();
                case 25: // the folders below APP
                    return PathsReply(m_sdCard.SubDirectories("APP"));
                case 26: // the folders below a given one
                    var directory = ParseJson(request.Payload).Value<string>("Path");
                    return m_sdCard.DirectoryExists(directory)
                        ? PathsReply(m_sdCard.SubDirectories(directory))
                        : PathsReply(Enumerable.Empty<string>(), "ElementNotFound");
                case 27:
                    return m_sdCard.Delete(ParseJson(request.Payload).Value<string>("File")) ? ErrorsReply() : ErrorsReply("ElementNotFound");
                default:
                    return null;
            }
        }

        /// <summary>
        /// 2/12: reads NReadBytes at Offset (fewer at the end of the file, none past it). Text files
        /// go as text; image files as Base64 of their bytes. Task is echoed.
        /// </summary>
        private string ReadFileChunk(JObject request)
        {
            var fileName = request.Value<string>("File");
            var path = request.Value<string>("Path") + "\\" + SdCard.Normalize(fileName);
            var data = m_sdCard.Read(path);
            if (data == null)
            {
                return Json(new JObject { ["BytesRead"] = 0, ["Content"] = "", ["FileName"] = fileName, ["Task"] = request.Value<string>("task"), ["Errors"] = new JArray("ElementNotFound") });
            }

            var offset = (long)Math.Min(request.Value<ulong>("Offset"), (ulong)data.LongLength);
            var count = (int)Math.Min(request.Value<ulong>("NReadBytes"), (ulong)(data.LongLength - offset));
            var chunk = new byte[count];
            Array.Copy(data, offset, chunk, 0, count);
            return Json(new JObject
            {
                ["BytesRead"] = count,
                ["Content"] = IsImageFile(fileName) ? Convert.ToBase64String(chunk) : Encoding.ASCII.GetString(chunk),
                ["FileName"] = fileName,
                ["Task"] = request.Value<string>("task"),
                ["Errors"] = new JArray()
            });
        }

        private string PathsReply(IEnumerable<string> directories, params string[] errors) =>
            Json(new JObject
            {
                ["Paths"] = new JArray(directories.Select(directory => new JObject { ["Directory"] = directory })),
                ["Errors"] = new JArray(errors)
            });

        private string FilesReply(string directory, Func<string, bool> filter)
        {
            var exists = m_sdCard.DirectoryExists(directory);
            var files = exists ? m_sdCard.Files(directory).Where(file => filter(file.Key)) : Enumerable.Empty<KeyValuePair<string, long>>();
            return Json(new JObject
            {
                ["Path"] = SdCard.Normalize(directory),
                ["Files"] = new JArray(files.Select(file => new JObject { ["Name"] = file.Key, ["Size"] = file.Value })),
                ["Errors"] = exists ? new JArray() : new JArray("ElementNotFound")
            });
        }

        private static string ErrorsReply(params string[] errors) => Json(new JObject { ["Errors"] = new JArray(errors) });

        private static bool IsImageFile(string name) => s_imageExtensions.Contains(Path.GetExtension(name ?? "").ToUpperInvariant());

        // ---- group 3: device properties, status, clock, features, lock

        private string ExecuteGroup3(Ch17Request request)
        {
            switch (request.Command)
            {
                case 2:  // device information
                case 8:  // is the SD card plugged in
                case 9:  // device status
                case 13: // current date and time
                    return PropertiesReply(null);
                case 3:  // feature query: error codes, none
                case 5:  // SD card reset mode
                case 6:  // SD card normal mode
                    return "[]";
                case 4:  // status reset
                    m_exportProjects.Clear();
                    m_exportCharges.Clear();
                    return "";
                case 7:  // SD card standby
                    return "";
                case 10: // set features {"value0":a,"value1":b,...}
                    var values = ParseJson(request.Payload).Properties()
                        .OrderBy(property => int.Parse(property.Name.Substring("value".Length), CultureInfo.InvariantCulture))
                        .Select(property => (long)property.Value).ToList();
                    m_featurePattern = values;
                    return PropertiesReply(Enumerable.Repeat(1, 32));
                case 11: // lock: the features are cleared
                    m_featurePattern = m_featurePattern.Select(value => (long)FeatureOffset).ToList();
                    return PropertiesReply(null);
                case 12: // reset: the features of the data come back
                    m_featurePattern = InitialFeaturePattern();
                    return PropertiesReply(null);
                case 14: // set clock {"day","hour","minute","month","second","year" (2 digits)}
                    var clock = ParseJson(request.Payload);
                    var set = new DateTime(2000 + (int)clock["year"], (int)clock["month"], (int)clock["day"],
                        (int)clock["hour"], (int)clock["minute"], (int)clock["second"]);
                    m_clockOffset = set - DateTime.Now;
                    return PropertiesReply(null);
                default:
                    return null;
            }
        }

        private string PropertiesReply(IEnumerable<int> isWrittenEEprom)
        {
            var reply = new JObject
            {
                ["deviceShortName"] = m_properties["deviceShortName"],
                ["serialNumber"] = SerialNumber,
                ["softVersion"] = m_properties["softVersion"],
                ["usbCommandBufferInSize"] = m_properties["usbCommandBufferInSize"],
                ["usbCommandBufferOutSize"] = m_properties["usbCommandBufferOutSize"],
                ["swVersionGroup"] = m_properties["swVersionGroup"],
                ["isSDCardConnected"] = m_properties["isSDCardConnected"],
                ["deviceStatus"] = Status,
                ["dateTime"] = Clock.ToString(DateTimeFormat, CultureInfo.InvariantCulture),
                ["featurePattern"] = new JArray(m_featurePattern),
                ["Errors"] = new JArray()
            };
            if (isWrittenEEprom != null) reply["isWrittenEEprom"] = new JArray(isWrittenEEprom);
            return Json(reply);
        }

        private List<long> InitialFeaturePattern() =>
            m_properties["features"].Select(value => (long)value + FeatureOffset).ToList();

        // ---- group 4: EEPROM projects (import 4/2, 4/3, 4/5; export 4/6 to 4/9)

        private string ExecuteGroup4(Ch17Request request)
        {
            switch (request.Command)
            {
                case 2:
                    return Json(new JArray(m_projects.Select(ProjectReply)));
                case 3: // {"prIdx":p,"startChargeIndex":a,"endChargeIndex":b}, p 0-based, charges 1-based
                    var range = ParseJson(request.Payload);
                    var project = FindProject((int)range["prIdx"]);
                    if (project == null) return "[]";
                    var charges = Charges(project);
                    var first = Math.Max(1, (int)range["startChargeIndex"]);
                    var last = Math.Min(charges.Count, (int)range["endChargeIndex"]);
                    return Json(new JArray(Enumerable.Range(first, Math.Max(0, last - first + 1))
                        .Select(chargeIndex => ChargeReply(project, charges[chargeIndex - 1], chargeIndex))));
                case 5: // {"prIdx":p,"cIdx":c,"partid":k}: rows 20k .. 20k+19 of the charge
                    return MeasurementsReply(ParseJson(request.Payload));
                case 6: // export begins
                    m_exportProjects.Clear();
                    m_exportCharges.Clear();
                    return "";
                case 7: // one project (.PRJ JSON)
                    var exported = ParseJson(request.Payload.Trim());
                    m_exportProjects.RemoveAll(item => (string)item["GUID"] == (string)exported["GUID"]);
                    m_exportProjects.Add(exported);
                    return "";
                case 8: // "XX#content": a charge config (.MES JSON), its date or value CSV, or the end marker
                    var separator = request.Payload.IndexOf('#');
                    if (separator != 2) return null;
                    var content = request.Payload.Substring(separator + 1).Trim();
                    if (content.StartsWith("{", StringComparison.Ordinal))
                    {
                        var charge = ParseJson(content);
                        m_exportCharges.RemoveAll(item => (string)item["GUID"] == (string)charge["GUID"] && (string)item["pGUID"] == (string)charge["pGUID"]);
                        m_exportCharges.Add(charge);
                    }
                    return "";
                case 9: // confirm: the exported projects and charges replace those with the same GUID
                    foreach (var exportedProject in m_exportProjects)
                    {
                        var guid = (string)exportedProject["GUID"];
                        var stored = (JObject)exportedProject.DeepClone();
                        stored["charges"] = new JArray(m_exportCharges.Where(charge => (string)charge["pGUID"] == guid)
                            .OrderBy(charge => (string)charge["GUID"], StringComparer.Ordinal)
                            .Select(charge => ChargeFromExport(charge)));
                        var at = m_projects.FindIndex(item => (string)item["GUID"] == guid);
                        if (at >= 0)
                        {
                            stored["index"] = m_projects[at]["index"];
                            m_projects[at] = stored;
                        }
                        else
                        {
                            if ((int?)stored["index"] == null || (int)stored["index"] < 1) stored["index"] = m_projects.Count + 1;
                            m_projects.Add(stored);
                        }
                    }
                    m_exportProjects.Clear();
                    m_exportCharges.Clear();
                    return "";
                default:
                    return null;
            }
        }

        /// <summary>A project as 4/2 lists it: its fields and totalCharge (index is 1-based).</summary>
        private static JObject ProjectReply(JObject project)
        {
            var reply = (JObject)project.DeepClone();
            reply.Remove("charges");
            reply["totalCharge"] = Charges(project).Count;
            return reply;
        }

        /// <summary>A charge as 4/3 sends it: its config plus GUID, pGUID, prIdx, cIdx, indexMeasValue.</summary>
        private JObject ChargeReply(JObject project, JObject charge, int chargeIndex)
        {
            var reply = (JObject)charge.DeepClone();
            reply.Remove("measurements");
            reply["GUID"] = (string)charge["GUID"] ?? "CHARGE" + chargeIndex.ToString("00", CultureInfo.InvariantCulture);
            reply["pGUID"] = project["GUID"];
            reply["prIdx"] = (int)project["index"] - 1;
            reply["cIdx"] = chargeIndex;
            reply["indexMeasValue"] = Measurements(charge).Count;
            reply["devSerNum"] = SerialNumber;
            return reply;
        }

        private static JObject ChargeFromExport(JObject charge)
        {
            var stored = (JObject)charge.DeepClone();
            foreach (var generated in new[] { "pGUID", "prIdx", "cIdx", "indexMeasValue" }) stored.Remove(generated);
            stored["measurements"] = new JArray();
            return stored;
        }

        private string MeasurementsReply(JObject request)
        {
            var projectIndex = (int)request["prIdx"];
            var chargeIndex = (int)request["cIdx"];
            var part = (int)request["partid"];
            var project = FindProject(projectIndex);
            var charges = project == null ? new List<JObject>() : Charges(project);
            var rows = chargeIndex >= 1 && chargeIndex <= charges.Count ? Measurements(charges[chargeIndex - 1]) : new List<JObject>();

            var datalist = new JArray();
            foreach (var row in rows.Skip(part * MeasurementsPerPart).Take(MeasurementsPerPart))
            {
                var item = new JObject { ["datetime"] = row["datetime"] };
                AddSideValues(item, "idL", row["L"]);
                AddSideValues(item, "idR", row["R"]);
                datalist.Add(item);
            }
            return Json(new JObject
            {
                ["chargeguid"] = new JObject { ["prIdx"] = projectIndex, ["cIdx"] = chargeIndex },
                ["datalist"] = datalist
            });
        }

        /// <summary>idX0..idX3 from the row's raw values (tenths); a missing value is -32768.</summary>
        private static void AddSideValues(JObject item, string prefix, JToken values)
        {
            var list = values?.Select(value => (int)value).ToList() ?? new List<int>();
            for (var i = 0; i < 4; i++) item[prefix + i] = i < list.Count ? list[i] : short.MinValue;
        }

        private JObject FindProject(int zeroBasedIndex) =>
            m_projects.FirstOrDefault(project => (int)project["index"] - 1 == zeroBasedIndex);

        private static List<JObject> Charges(JObject project) =>
            (project["charges"] as JArray)?.Cast<JObject>().ToList() ?? new List<JObject>();

        private static List<JObject> Measurements(JObject charge) =>
            (charge["measurements"] as JArray)?.Cast<JObject>().ToList() ?? new List<JObject>();

        // ---- group 6: firmware and bootloader

        private string ExecuteGroup6(Ch17Request request)
        {
            switch (request.Command)
            {
                case 2: // close the firmware file: the image's version is taken for the reboot
                    if (Status != BootloaderMode || !m_hasFirmwareEndRecord) return null;
                    var version = Encoding.ASCII.GetString(m_firmwareImage.Values.SelectMany(data => data).TakeWhile(b => b != 0).ToArray());
                    if (!System.Text.RegularExpressions.Regex.IsMatch(version, @"^\d+(\.\d+)*$")) return null;
                    m_closedFirmwareVersion = version;
                    return Json(new JObject { ["state"] = "fileTransClosed", ["firmwareSymLink"] = version });
                case 3: // firmware S-record block, in packet order
                    return Status == BootloaderMode && request.PacketId == m_nextFirmwarePacketId && TakeFirmwareBlock(request.Payload) ? "" : null;
                case 4: // switch to bootloader mode: a new firmware file begins
                    Status = BootloaderMode;
                    m_firmwareImage.Clear();
                    m_nextFirmwarePacketId = 0;
                    m_hasFirmwareEndRecord = false;
                    m_closedFirmwareVersion = null;
                    return "";
                case 5: // is the device in bootloader mode
                    return Status == BootloaderMode ? "guid_device_bootloader" : "guid_device_firmware";
                case 6:
                case 7: // reboot: a closed firmware file becomes the running firmware
                    if (m_closedFirmwareVersion != null) m_properties["softVersion"] = m_closedFirmwareVersion;
                    m_closedFirmwareVersion = null;
                    Status = FirmwareMode;
                    return "";
                case 8: // power off: answers, then leaves the bus
                    SimulatedDevices.Disconnect(this);
                    return "";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Takes the S-records of one block ("\n" between them) when each is well formed with its
        /// checksum: data records (S1 to S3) go into the image by address, an end record (S7 to S9)
        /// ends it, header and count records are passed over. A bad block leaves the image as it was.
        /// </summary>
        private bool TakeFirmwareBlock(string payload)
        {
            var records = new List<KeyValuePair<uint, byte[]>>();
            var hasEndRecord = false;
            foreach (var line in payload.Split('\n'))
            {
                var record = line.Trim();
                if (record.Length < 4 || record.Length % 2 != 0 || record[0] != 'S' || record[1] < '0' || record[1] > '9') return false;
                var bytes = new byte[(record.Length - 2) / 2];
                for (var i = 0; i < bytes.Length; i++)
                {
                    if (!byte.TryParse(record.Substring(2 + 2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i])) return false;
                }
                // count = address, data and checksum bytes; the checksum is the one's complement of
                // the low byte of the sum of count, address and data
                if (bytes[0] != bytes.Length - 1 || (byte)~bytes.Take(bytes.Length - 1).Sum(b => b) != bytes[bytes.Length - 1]) return false;

                var type = record[1] - '0';
                var addressLength = type == 1 || type == 9 ? 2 : type == 2 || type == 8 ? 3 : type == 3 || type == 7 ? 4 : 0;
                if (addressLength == 0) continue; // S0 header, S5/S6 count
                if (bytes.Length < addressLength + 2) return false;
                if (type >= 7)
                {
                    hasEndRecord = true;
                    continue;
                }
                var address = bytes.Skip(1).Take(addressLength).Aggregate(0u, (sum, b) => (sum << 8) | b);
                records.Add(new KeyValuePair<uint, byte[]>(address, bytes.Skip(1 + addressLength).Take(bytes.Length - addressLength - 2).ToArray()));
            }

            records.ForEach(record => m_firmwareImage[record.Key] = record.Value);
            m_hasFirmwareEndRecord |= hasEndRecord;
            m_nextFirmwarePacketId++;
            return true;
        }

        // ---- group 7: folders, upload, reboot, languages

        private string ExecuteGroup7(Ch17Request request)
        {
            if (!(bool)m_properties["isSDCardConnected"]) return null;
            switch (request.Command)
            {
                case 2: // make a folder {"Path":"0:<APP<..."}
                    m_sdCard.CreateDirectory(ParseJson(request.Payload).Value<string>("Path"));
                    return ErrorsReply();
                case 3: // upload {"File":f,"Path":p,"task":0 new / 1 append,"NReadBytes":n} \u0004 data
                    var split = request.Payload.IndexOf('\u0004');
                    if (split < 0) return null;
                    var header = ParseJson(request.Payload.Substring(0, split));
                    var data = Encoding.ASCII.GetBytes(request.Payload.Substring(split + 1));
                    m_sdCard.Write(header.Value<string>("File"), data, header.Value<int>("task") != 0);
                    return ErrorsReply();
                case 4: // reboot after the transfer
                    Status = FirmwareMode;
                    return Json(new JObject { ["isDeviceRebooted"] = true });
                case 5: // the export task begins
                    return ErrorsReply();
                case 7: // delete the uploaded project files
                    m_sdCard.DeleteFiles("APP\\PROJECTS", path => true);
                    return ErrorsReply();
                case 10: // language pack {"memSlot","language","fileIndex"} \u0004 data
                    var separator = request.Payload.IndexOf('\u0004');
                    if (separator < 0) return null;
                    var slot = ParseJson(request.Payload.Substring(0, separator));
                    m_languageSlots[(int)slot["memSlot"]] = request.Payload.Substring(separator + 1);
                    return ErrorsReply();
                default:
                    return null;
            }
        }

        private static string Json(JToken token) => token.ToString(Formatting.None);

        /// <summary>
        /// Reads a request's JSON. Paths may come with bare '\' (e.g. "APP\PIC" written into the
        /// JSON as it stands); the meter then reads each '\' as a plain character.
        /// </summary>
        private static JObject ParseJson(string json)
        {
            try
            {
                return JObject.Parse(json);
            }
            catch (JsonReaderException)
            {
                return JObject.Parse(json.Replace("\\", "\\\\"));
            }
        }
    }
}
