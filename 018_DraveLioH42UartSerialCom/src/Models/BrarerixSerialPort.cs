/*
 * Wraps a single serial port as a device connection that two device handlers can locate over USB,
 * and reports its state to bound views. A scan asks each handler in turn for devices, takes the
 * first port found, closes the port, renames it to that port and records the result in the shared
 * USB state resolved from DialogIoc. Open and Close are then called on that port name. Received
 * text, firmware and bootloader versions and the serial number are pushed in from outside through
 * the public setters and PublishDataReceived. Open, Close, the scans and buffer discards log their
 * errors rather than throwing them.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom.Models
{
    /// <summary>
    /// Uses single PC comport and FTDI or MicroChip 
    /// USB to serial device, either based on 
    /// https://ftdichip.com/wp-content/uploads/2020/07/DS_FT232R.pdf
    /// or (https://www.microchip.com/en-us/development-tool/275000097)
    /// </summary>
    public class BrarerixSerialPort : SerialPort, INotifyPropertyChanged, IBrarerixSerialPort
    {
        /// <summary>
        /// Both handlers are built in the constructor with this port, so they share it and never
        /// change afterwards.
        /// </summary>
        ISerialDeviceHandler _ftdiSerialDeviceHandler;
        ISerialDeviceHandler _microChipDeviceHandler;

        /// <summary>
        /// Set while a combined scan runs, so a second call that arrives meanwhile returns at once.
        /// </summary>
        bool _isLoading;
        bool _isReadingSerialUsbProperties;

        string _statusMessage = null;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<BrarerixUsbDataReceivedEventArgs> SerialDataReceived;

        /// <summary>
        /// Fixed line settings of 19200 baud, no parity, 8 data bits and one stop bit. The default
        /// port name applies only when the caller gives none.
        /// </summary>
        public BrarerixSerialPort(string portName = "COM1") : base(portName, 19200, Parity.None, 8, StopBits.One)
        {
            _ftdiSerialDeviceHandler = new FtdiDeviceHandler(this);
            _microChipDeviceHandler = new MicroChipUsbDeviceHandler(this);
            // Reads and writes give up after 4000 ms.
            ReadTimeout = 4000;
            WriteTimeout = 4000;
            PortName = portName;

        }

        /// <summary>
        /// The event runs on the caller's thread, and nothing happens when it has no subscribers.
        /// </summary>
        public void PublishDataReceived(string message)
        {
            SerialDataReceived?.Invoke(this, new BrarerixUsbDataReceivedEventArgs(message));
        }

        public ISerialDeviceHandler FdtiSerialDeviceHandler { get { return _ftdiSerialDeviceHandler; } }
        public ISerialDeviceHandler MicroChipSerialDeviceHandler { get { return _microChipDeviceHandler; } }

        /// <summary>
        /// Hides the base property with a plain read of it, so the class and its interface report
        /// the same state.
        /// </summary>
        public bool IsOpen { get { return base.IsOpen; } }

        /// <summary>
        /// Resolved from the IoC container on every read, so it follows whatever the scan or others
        /// last stored there.
        /// </summary>
        public EBrarerixDeviceType DeviceType { get { return DialogIoc.Instance.Resolve<IUsbState>().BrarerixDeviceType; } }

        public string DisplayMessage
        {
            get
            {
                EBrarerixDeviceType deviceType = DialogIoc.Instance.Resolve<IUsbState>().BrarerixDeviceType;
                string deviceName = DeviceWorkspace.GetDeviceShortNameBy(deviceType);
                // A serial number of "0" is shown as blank.
                string deviceSerialNumber = DeviceSerialNumber == "0" ? "" : DeviceSerialNumber.ToString();
                string result = string.Format(DraveLio.Core.Resources.Resources.TextUsbSerialDeviceIsConnectedDescriptionExtended,
                deviceName, deviceSerialNumber, FirmwareVersionAsString, deviceName);
                // Removes every pair of adjacent double quotes, so a quoted placeholder whose
                // value came out empty leaves no empty pair.
                result = result.Replace("\"\"", "");

                // Only this device type gets the extra plug-in note after a blank line.
                if (deviceType == EBrarerixDeviceType.HydrometteUsb)
                {
                    result += "\n\n" + DraveLio.Core.Resources.Resources.TextHydrometteConnectedPlugIn;
                }

                return result;
            }
        }

        public string DisplayTitle
        {
            get
            {
                string deviceName = DeviceWorkspace.GetDeviceShortNameBy(DeviceType);
                string result = string.Format(Core.Resources.Resources.TextUsbSerialDeviceIsConnectedHeaderExtended, deviceName);
                return result.Replace("\"\"", "");
            }

        }

        public int BootloaderVersion { get; private set; }
        public string BootloaderVersionAsString { get { return GetFormattedFirmwareVersion(BootloaderVersion); } }

        public int FirmwareVersion { get; private set; }

        public string FirmwareVersionAsString { get { return GetFormattedFirmwareVersion(FirmwareVersion); } }

        public bool IsFdtiUsbSerialConnected { get { return FdtiSerialDeviceHandler.IsDeviceConnected; } }
        public bool IsMicroChipSerialConnected { get { return MicroChipSerialDeviceHandler.IsDeviceConnected; } }

        public bool IsAnySerialDeviceConnected { get { return IsFdtiUsbSerialConnected || IsMicroChipSerialConnected; } }

        public bool IsReadingSerialUsbProperties
        {
            get { return _isReadingSerialUsbProperties; }
            // Raises PropertyChanged only when the value actually changes.
            private set { SetProperty(ref _isReadingSerialUsbProperties, value, nameof(IsReadingSerialUsbProperties)); }
        }

        public string DeviceSerialNumber { get; private set; } = "";
        public DateTime LastUpdateDatetime { get; private set; }

        public string StatusBarMessage
        {
            get { return _statusMessage; }
            set { SetProperty(ref _statusMessage, value, nameof(StatusBarMessage)); }
        }

        /// <summary>
        /// The last digit becomes the patch part and the digit before it the middle part. Whatever
        /// remains is the major part. For example, 123 gives "1.2.3" and 1234 gives "12.3.4".
        /// Values with fewer than two characters give "-".
        /// </summary>
        public static string GetFormattedFirmwareVersion(int firmwareVersion)
        {
            string result = "-";
            if (firmwareVersion.ToString().Length >= 2)
            {
                result = firmwareVersion.ToString();
                string ss = result;
                int sl = ss.Length - 1;
                char p1 = ss[sl];
                char p2 = '0';
                ss = ss.Substring(0, sl);
                // The string always has at least two characters here, so the second-to-last
                // character is always taken. With 12 the major part is empty, giving ".1.2".
                if (result.Length > 0)
                {
                    sl = ss.Length - 1;
                    p2 = ss[sl];
                    ss = ss.Substring(0, sl);
                }
                result = ss + "." + p2.ToString() + "." + p1.ToString();
            }

            return result;
        }

        /// <summary>
        /// Any failure, from discarding buffers or from closing, is logged and swallowed, so
        /// callers cannot tell from the call whether the port closed.
        /// </summary>
        public void Close(bool isClosingBuffer = false)
        {
            try
            {
                if (isClosingBuffer)
                {
                    DiscardInBuffer();
                    DiscardOutBuffer();
                }
                if (IsOpen)
                {
                    base.Close();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry(" Close-USB(05)", ex);
            }
        }


        public void Open()
        {
            // Returns silently when already open or when no port name is set. Callers must check
            // IsOpen afterwards, because no exception reaches them.
            if (IsOpen) { return; }

            try
            {
                string port = PortName;
                if (string.IsNullOrWhiteSpace(port)) { return; }
                // Makes at most two attempts. Each attempt runs SerialPortFixer on the port before
                // opening it.
                for (int pp = 1; pp <= 2; pp++)
                {
                    try
                    {
                        SerialPortFixer.Execute(port);
                        base.Open();
                        return;
                    }
                    catch (UnauthorizedAccessException ex2)
                    {
                        BrarerixLogger.LogBook.LogEntry($"Open-USB(01): Unauthorized access on attempt {pp}.", ex2);
                    }
                    catch (System.IO.IOException ex2)
                    {
                        BrarerixLogger.LogBook.LogEntry($"Open-USB(02): IO exception on attempt {pp}.", ex2);
                    }
                    catch (InvalidOperationException ex2)
                    {
                        BrarerixLogger.LogBook.LogEntry($"Open-USB(03): Invalid operation on attempt {pp}.", ex2);
                    }
                    catch (Exception ex2)
                    {
                        BrarerixLogger.LogBook.LogEntry($"Open-USB(04): Unexpected error on attempt {pp}.", ex2);
                    }
                    // After a failed attempt the buffers are discarded, with errors logged under a
                    // separate code. The thread is then blocked for 100 ms before the next try.
                    try
                    {
                        DiscardInBuffer();
                        DiscardOutBuffer();
                    }
                    catch (Exception ex)
                    {
                        BrarerixLogger.LogBook.LogEntry("Open-USB(05): Error discarding buffers after failed attempt.", ex);
                    }
                    Task.Delay(100).Wait();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Open-USB(06): Fatal error.", ex);
            }
        }

        /// <summary>
        /// Try to connect with either an FTDI or a Microchip USB serial device
        /// </summary>
        async Task ScanFtdiAndMicroChipUsbDevices()
        {
            bool isFirmwareUpdaterRunning = AppDataContext.MainViewModel.IsFirmwareUpdatesRunning;
            // Skipped while firmware updates run or while another scan is in progress.
            if (_isLoading || isFirmwareUpdaterRunning) { return; }
            _isLoading = true;

            try
            {
                // The device type is set before scanning, whether or not a device is found.
                DialogIoc.Instance.Resolve<IUsbState>().SetSerialDeviceType(EBrarerixDeviceType.HydrometteUsb);
                // The found device type is cleared before both scans and set again by the scan
                // that finds a port.
                UsbState.SetFoundSerialDevice(ESerialDeviceType.None);
                IsReadingSerialUsbProperties = true;
                // The two scans run in sequence. If both find a port, the second scan's port,
                // serial number and device kind overwrite the first's.
                await ScanFdtiDevices();
                await ScanMicroChipDevices();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("H42Device(44ERW)", ex);
            }

            // Reset after the catch, so a failed scan does not block later scans.
            IsReadingSerialUsbProperties = false;
            _isLoading = false;
        }

        async Task ScanMicroChipDevices()
        {
            bool isFirmwareUpdaterRunning = AppDataContext.MainViewModel.IsFirmwareUpdatesRunning;
            if (isFirmwareUpdaterRunning) { return; }

            // Only the first device returned is used. An empty result leaves the port and the
            // state unchanged.
            var devices = await _microChipDeviceHandler.ScanAllFtdiDevices();
            var firstDevice = devices.FirstOrDefault();
            string port = firstDevice?.ComPort;
            if (!string.IsNullOrEmpty(port))
            {
                // The port is closed first because the base SerialPort does not allow PortName to
                // change while open. It stays closed until Open is called again.
                Close();
                SetPortName(port);

                SetDeviceSerialNumber(firstDevice.SerialNumber);

                UsbState.SetPortName(port);
                UsbState.SetFoundSerialDevice(ESerialDeviceType.MicroChip);
            }

        }

        /// <summary>
        /// Get document IoC state manager
        /// </summary>
        public IUsbState UsbState { get { return DialogIoc.Instance.Resolve<IUsbState>(); } }

        /// <summary>
        /// False when the shared state holds a number that no EBrarerixDeviceType member names.
        /// </summary>
        public bool IsDeviceTypeKnown => Enum.IsDefined(typeof(EBrarerixDeviceType), DeviceType);

        /// <summary>
        /// Same steps as the other scan, but it assigns PortName directly. That is safe only
        /// because the port was just checked as not empty.
        /// </summary>
        async Task ScanFdtiDevices()
        {
            bool isFirmwareUpdaterRunning = AppDataContext.MainViewModel.IsFirmwareUpdatesRunning;
            if (isFirmwareUpdaterRunning) { return; }

            var devices = await FdtiSerialDeviceHandler.ScanAllFtdiDevices();
            var firstDevice = devices.FirstOrDefault();
            string port = firstDevice?.ComPort;

            if (!string.IsNullOrEmpty(port))
            {
                Close();
                PortName = firstDevice.ComPort;

                SetDeviceSerialNumber(firstDevice.SerialNumber);

                UsbState.SetPortName(PortName);
                UsbState.SetFoundSerialDevice(ESerialDeviceType.FTDI);
            }

        }


        /// <summary>
        /// When a scan is already running, the returned task completes without scanning again.
        /// </summary>
        public Task ScanAllSerialComportUsbDevicesAsync()
        {
            return ScanFtdiAndMicroChipUsbDevices();
        }

        public void SetDeviceSerialNumber(string serialNumber)
        {
            DeviceSerialNumber = serialNumber;
        }

        public void SetFirmwareVersion(int version)
        {
            FirmwareVersion = version;
            // Only firmware updates stamp the local time. Bootloader and serial number updates do
            // not.
            LastUpdateDatetime = DateTime.Now;
        }

        public void SetBootloaderVersion(int bootloaderVersion)
        {
            BootloaderVersion = bootloaderVersion;
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the stored one under the
        /// default comparer.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnNotifyPropertyChanged(propertyName);
            return true;
        }

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Does nothing when the port is closed. Errors are logged, not thrown.
        /// </summary>
        public void DiscardDataBuffer()
        {
            if (IsOpen)
            {
                try
                {
                    DiscardInBuffer();
                    DiscardOutBuffer();
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("DiscardDataBuffer(44ERW)", ex);
                }
            }
        }

        public void SetPortName(string portName)
        {
            // Null or empty names are ignored and the previous name is kept.
            if (string.IsNullOrEmpty(portName)) { return; }
            PortName = portName;
        }

        /// <summary>
        /// These explicit interface members forward to the base SerialPort, so interface callers
        /// get the base behaviour.
        /// </summary>
        void IBrarerixSerialPort.Write(string text)
        {
            this.Write(text);
        }
        string IBrarerixSerialPort.ReadExisting() { return ReadExisting(); }
        void IBrarerixSerialPort.DiscardOutBuffer() { DiscardOutBuffer(); }
        void IBrarerixSerialPort.DiscardInBuffer() { DiscardInBuffer(); }

        event SerialErrorReceivedEventHandler IBrarerixSerialPort.ErrorReceived
        {
            add { this.ErrorReceived += value; }
            remove { this.ErrorReceived -= value; }
        }

        event SerialPinChangedEventHandler IBrarerixSerialPort.PinChanged
        {
            add { this.PinChanged += value; }
            remove { this.PinChanged -= value; }
        }

        event SerialDataReceivedEventHandler IBrarerixSerialPort.DataReceived
        {
            add { this.DataReceived += value; }
            remove { this.DataReceived -= value; }
        }

        /// <summary>
        /// Calls the base Close directly, skipping the open check and the logging in Close(bool).
        /// Errors from this call therefore reach the interface caller.
        /// </summary>
        void IBrarerixSerialPort.Close() { base.Close(); }
    }
}
