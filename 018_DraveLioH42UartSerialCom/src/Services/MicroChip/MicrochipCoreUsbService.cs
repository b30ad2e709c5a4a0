/*
 * Gives request/response access to a System.IO.Ports serial port and lists the COM ports present
 * on the system. Open makes a new port, Send writes bytes, and Receive or ReceiveAsync poll
 * ReadExisting until UsbUtils reports a complete frame, the line goes idle, a size cap is reached
 * or the overall timeout passes. Every port operation runs under one lock, so a send and a receive
 * from different threads never overlap. COM port names are matched to friendly names through a WMI
 * query on Win32_PnPEntity, and UsbExtensions searches for devices by vendor and product id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom.Services.MicroChip
{
    public sealed class MicrochipCoreUsbService : IMicrochipCoreUsbSerialService
    {
        /// <summary>
        /// Null until Open, and set back to null by Close.
        /// </summary>
        private SerialPort _port;

        /// <summary>
        /// The defaults are 1500 ms for the whole receive, 60 ms of silence to end it, and a cap of
        /// 262144 characters.
        /// </summary>
        private readonly int _receiveTimeoutMs;
        private readonly int _idleGapMs;
        private readonly int _maxResponseBytes;
        private readonly object _sync = new object();

        public MicrochipCoreUsbService(int receiveTimeoutMs = 1500, int idleGapMs = 60, int maxResponseBytes = 262144)
        {
            _receiveTimeoutMs = receiveTimeoutMs;
            _idleGapMs = idleGapMs;
            _maxResponseBytes = maxResponseBytes;
        }
        /// <summary>
        /// Ports are sorted without regard to case. A port with no WMI match gets null DeviceName
        /// and PnpDeviceId. VendorId and ProductId are the fixed values 1240 and 10 for every entry
        /// and are not read from the device.
        /// </summary>
        public ObservableCollection<UsbDeviceInfo> GetUsbDeviceInfos()
        {
            var portNames = SerialPort.GetPortNames();
            var portNameCollection = portNames
                .OrderBy(p => p, StringComparer.OrdinalIgnoreCase)
                .ToArray();


            var winPortInfos = QueryComPortFriendlyNames();

            var list = new ObservableCollection<UsbDeviceInfo>(
                portNameCollection.Select(p =>
                {

                    winPortInfos.TryGetValue(p, out var info);

                    return new UsbDeviceInfo
                    {
                        ComPort = p,
                        DeviceName = info?.Name,
                        PnpDeviceId = info?.PnpDeviceId,
                        VendorId = 1240,
                        ProductId = 10,
                    };
                })
            );

            return list;
        }

        /// <summary>
        /// Closes any existing port first, so calling Open again replaces the port. Both buffers
        /// are emptied right after opening, so bytes left from before are not read as the reply.
        /// </summary>
        public void Open(string comport, int baudRate = 19200,
                         byte dataBits = 8, StopBits stopBits = StopBits.One, Parity parity = Parity.None)
        {
            lock (_sync)
            {
                Close();

                _port = new SerialPort(comport, baudRate, parity, dataBits, stopBits)
                {
                    ReadTimeout = 2500,
                    WriteTimeout = 2500,
                    DtrEnable = true,
                    RtsEnable = true
                };

                _port.Open();
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
            }
        }

        public void Send(byte[] buffer)
        {
            if (buffer == null) throw new ArgumentNullException(nameof(buffer));
            lock (_sync)
            {
                EnsureOpen();
                _port.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// The lock is held for the whole wait, up to _receiveTimeoutMs, so a Send from another
        /// thread blocks until the receive ends.
        /// </summary>
        public byte[] Receive()
        {
            lock (_sync)
            {
                EnsureOpen();
                return ReceiveInternal();
            }
        }

        /// <summary>
        /// Runs the same receive on a thread-pool thread. EnsureOpen throws there, and the
        /// exception comes out through the returned task.
        /// </summary>
        public Task<byte[]> ReceiveAsync()
        {
            return Task.Run(() =>
            {
                lock (_sync)
                {
                    EnsureOpen();
                    return ReceiveInternal() ?? Array.Empty<byte>();
                }
            });
        }

        /// <summary>
        /// The finally block disposes the port and clears it even if Close throws. A second call
        /// does nothing, because _port is null by then.
        /// </summary>
        public void Close()
        {
            lock (_sync)
            {
                if (_port == null) return;
                try
                {
                    if (_port.IsOpen) _port.Close();
                }
                finally
                {
                    _port.Dispose();
                    _port = null;
                }
            }
        }

        public bool IsConnection()
        {
            lock (_sync)
            {
                return _port != null && _port.IsOpen;
            }
        }

        // ---------------- Internals ----------------

        private byte[] ReceiveInternal()
        {
            // overall caps the total time, and idle restarts each time data arrives. With the
            // default values, a reply that is not a complete frame returns about 60 ms after its
            // last chunk, and no data at all returns an empty array after about 1500 ms.
            var overall = Stopwatch.StartNew();
            var idle = Stopwatch.StartNew();

            var responseBase = new StringBuilder(Math.Min(_maxResponseBytes, 4096));
            var result = new ReadResponseResult();

            while (overall.ElapsedMilliseconds < _receiveTimeoutMs)
            {
                try
                {
                    // Pull all currently-buffered data
                    var existing = _port.ReadExisting();
                    if (!string.IsNullOrEmpty(existing))
                    {
                        responseBase.Append(existing);
                        idle.Restart();

                        // The whole text gathered so far is checked on every pass, so a frame
                        // split across reads is still found.
                        result = UsbUtils.IsFullResponseExtracted(responseBase.ToString());
                        if (result.IsFullResponse)
                            break;

                        // The cap is counted in characters, not bytes.
                        if (responseBase.Length >= _maxResponseBytes)
                            break;
                    }
                }
                catch (TimeoutException) { /* ignore */ }

                // If we have something and we've been idle a bit, finish
                if (responseBase.Length > 0 && idle.ElapsedMilliseconds >= _idleGapMs)
                    break;

                // tiny sleep to avoid busy loop
                Thread.Sleep(5);
            }

            // For a complete frame only the extracted command is returned. Otherwise the raw text
            // is returned, even if it is partial. ASCII encoding turns any non-ASCII character
            // into '?'.
            var final = result.IsFullResponse ? result.ExtractedCommand : responseBase.ToString();
            return Encoding.ASCII.GetBytes(final);
        }

        private void EnsureOpen()
        {
            if (_port == null || !_port.IsOpen)
                throw new InvalidOperationException("Serial port not open. Call Open() first.");
        }

        /// <summary>
        /// Takes the port name from between the last "(COM" and the last ")" in the friendly name,
        /// so "USB Serial Device (COM3)" maps to "COM3". Keys ignore case, and a later duplicate
        /// overwrites an earlier one. An exception midway leaves the map holding whatever was read
        /// before it.
        /// </summary>
        private static Dictionary<string, WmiPortInfo> QueryComPortFriendlyNames()
        {
            var map = new Dictionary<string, WmiPortInfo>(StringComparer.OrdinalIgnoreCase);

            try
            {
                using (var searcher = new ManagementObjectSearcher(
                    "SELECT Name, PNPDeviceID FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
                {
                    foreach (ManagementObject mo in searcher.Get().OfType<ManagementObject>())
                    {
                        var name = mo["Name"]?.ToString();
                        var pnp = mo["PNPDeviceID"]?.ToString();
                        if (string.IsNullOrWhiteSpace(name)) continue;

                        var start = name.LastIndexOf("(COM", StringComparison.OrdinalIgnoreCase);
                        var end = name.LastIndexOf(")", StringComparison.OrdinalIgnoreCase);

                        if (start >= 0 && end >= 0 && end > start)
                        {
                            var port = name.Substring(start + 1, end - start - 1); // "COMx"
                            map[port] = new WmiPortInfo()
                            {
                                Port = port,
                                Name = name,
                                PnpDeviceId = pnp,
                            };
                        }
                    }
                }
            }
            catch
            {
                // ignore; fall back to empty map if WMI isn't available/permitted
            }

            return map;
        }

        private sealed class WmiPortInfo
        {
            public string Port { get; set; }
            public string Name { get; set; }
            public string PnpDeviceId { get; set; }
        }
    }

    internal class UsbExtensions
    {
        /// <summary>
        /// The ids are formatted as four hex digits, so 1240 and 10 become "04D8" and "000A".
        /// Unlike QueryComPortFriendlyNames, WMI errors here are not caught and go back to the
        /// caller.
        /// </summary>
        public static List<UsbDeviceInfo> ScanUsbDevices(int vendorId, int productId)
        {
            var devicesWithComPort = new List<UsbDeviceInfo>();

            string vid = vendorId.ToString("X4");
            string pid = productId.ToString("X4");

            // WMI stores IDs with double backslashes
            string deviceIdPattern = $"USB\\\\VID_{vid}&PID_{pid}%";   // for USB\VID_xxxx&PID_yyyy...
            // This pattern has no leading wildcard, so it only matches DeviceIDs that begin with
            // "VID_".
            string vidPidShort = $"VID_{vid}&PID_{pid}%";              // for ...\VID_xxxx&PID_yyyy...

            using (var searcher = new ManagementObjectSearcher(
                "SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '" + deviceIdPattern + "'" +
                " OR DeviceID LIKE '" + vidPidShort + "'"))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    var name = mo["Name"]?.ToString();
                    var deviceId = mo["DeviceID"]?.ToString();
                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(deviceId)) continue;

                    // Friendly name usually includes "(COMx)"
                    var match = System.Text.RegularExpressions.Regex.Match(name, @"\((COM\d+)\)");

                    // Only for the 1240/10 pair are devices without "(COMn)" in their name
                    // skipped. For other ids they are added with an empty ComPort, because a
                    // failed match's group value is an empty string.
                    if (vendorId == 1240 && productId == 10)
                    {
                        if (!match.Success) continue;
                    }

                    devicesWithComPort.Add(new UsbDeviceInfo()
                    {
                        ComPort = match.Groups[1].Value,
                        DeviceName = name,
                        PnpDeviceId = deviceId,
                        ProductId = productId,
                        VendorId = vendorId,
                    });
                }
            }

            return devicesWithComPort;
        }
    }

}
