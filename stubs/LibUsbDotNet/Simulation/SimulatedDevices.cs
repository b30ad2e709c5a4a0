// Part of the LibUsbDotNet stand-in: the switch that plugs simulated CH17 meters in. With none
// plugged in, UsbDevice.AllDevices is empty and the program sees no device, as on a machine
// without a meter. Turn one on either
//  - from code (tests): SimulatedDevices.Connect(vendorId, productId), or
//  - by the environment: DRAVELIO_SIMULATED_CH17="VVVV:PPPP" (hex vendor and product id), or
//    "on" for the ids in SimulatedCh17/device.json; DRAVELIO_SIMULATED_CH17_DATA may name another
//    data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LibUsbDotNet.Simulation
{
    public static class SimulatedDevices
    {
        public const string EnvironmentSetting = "DRAVELIO_SIMULATED_CH17";
        public const string EnvironmentDataSetting = "DRAVELIO_SIMULATED_CH17_DATA";

        private static readonly List<SimulatedCh17Device> s_devices = new List<SimulatedCh17Device>();
        private static bool s_environmentRead;

        /// <summary>
        /// The data folder shipped next to this assembly (looked up by its original location too,
        /// as a test runner may load a shadow copy).
        /// </summary>
        public static string DefaultDataDirectory
        {
            get
            {
                var assembly = typeof(SimulatedDevices).Assembly;
                var candidates = new[]
                {
                    Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath),
                    Path.GetDirectoryName(assembly.Location),
                    AppDomain.CurrentDomain.BaseDirectory
                }.Select(directory => Path.Combine(directory ?? "", "SimulatedCh17")).ToList();
                return candidates.FirstOrDefault(directory => File.Exists(Path.Combine(directory, "device.json"))) ?? candidates[0];
            }
        }

        /// <summary>The devices plugged in now.</summary>
        public static IList<SimulatedCh17Device> Connected
        {
            get
            {
                lock (s_devices)
                {
                    ReadEnvironment();
                    return s_devices.Where(device => device.IsConnected).ToList();
                }
            }
        }

        /// <summary>
        /// Plugs in a meter with the given USB ids, loaded from the data folder (default:
        /// DefaultDataDirectory). serialNumber overrides the one in device.json, so two meters can
        /// be told apart.
        /// </summary>
        public static SimulatedCh17Device Connect(int vendorId, int productId, string dataDirectory = null, string serialNumber = null)
        {
            var device = new SimulatedCh17Device(vendorId, productId, dataDirectory ?? DefaultDataDirectory, serialNumber);
            lock (s_devices)
            {
                s_environmentRead = true;
                s_devices.Add(device);
            }
            return device;
        }

        /// <summary>Unplugs a meter: it leaves AllDevices and its open handles fail.</summary>
        public static void Disconnect(SimulatedCh17Device device)
        {
            if (device == null) return;
            device.IsConnected = false;
            lock (s_devices) s_devices.Remove(device);
        }

        public static void DisconnectAll()
        {
            lock (s_devices)
            {
                s_environmentRead = true;
                s_devices.ForEach(device => device.IsConnected = false);
                s_devices.Clear();
            }
        }

        private static void ReadEnvironment()
        {
            if (s_environmentRead) return;
            s_environmentRead = true;
            var setting = Environment.GetEnvironmentVariable(EnvironmentSetting);
            if (string.IsNullOrWhiteSpace(setting) || setting.Trim() == "0" || setting.Trim().Equals("off", StringComparison.OrdinalIgnoreCase)) return;

            var dataDirectory = Environment.GetEnvironmentVariable(EnvironmentDataSetting);
            if (string.IsNullOrWhiteSpace(dataDirectory)) dataDirectory = DefaultDataDirectory;
            var device = new SimulatedCh17Device(-1, -1, dataDirectory, null);
            var ids = setting.Split(':');
            if (ids.Length == 2 && TryParseHex(ids[0], out var vid) && TryParseHex(ids[1], out var pid))
            {
                device.Vid = vid;
                device.Pid = pid;
            }
            s_devices.Add(device);
        }

        internal static bool TryParseHex(string text, out int value)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) text = text.Substring(2);
            return int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
        }
    }

    /// <summary>A fault the next reply of a simulated meter shows (one-shot).</summary>
    public enum SimulatedFault
    {
        None,
        /// <summary>The reply is sent with a CRC that does not match its payload.</summary>
        WrongCrc,
        /// <summary>The request is refused with NAK (0x15) and not carried out.</summary>
        Nak,
        /// <summary>The request is lost: no reply comes.</summary>
        NoReply
    }
}
