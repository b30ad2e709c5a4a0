/*
 * A serial port for one USB-attached device, opened at 19200 baud, 8 data bits, no parity and one
 * stop bit, with 4-second read and write timeouts. It exposes the device type, serial number and
 * firmware version as properties that raise PropertyChanged when set values change.
 * ScanAllFtdiDevices asks the FtdiDeviceHandler for attached devices and takes the first one that
 * has a COM port. It then closes this port, points PortName at that port and records the device's
 * serial number. DisplayTitle and DisplayMessage build user text from resource format strings, and
 * Open and Close swallow all exceptions.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.H42;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Interfaces.V1.SerialPorts
{
    public class BrarerixSerialPort : SerialPort, INotifyPropertyChanged
    {
        //---------------------------------
        //-- PRIVATE MEMBERS
        //---------------------------------
        private FtdiDeviceHandler deviceHandler;
        /// <summary>
        /// Re-entry guard for ScanAllFtdiDevices: a second call made while a scan is awaiting
        /// returns at once instead of starting another scan.
        /// </summary>
        private bool m_isLoading;
        private bool m_IsReadingSerialUsbProperties;

        private bool _IsFdtiUsbSerialConnected;
        private EBlueDeviceType m_SerialDeviceType;
        private string m_statusMessage;

        //---------------------------------
        //-- PUBLIC EVENT HANDLERS
        //---------------------------------
        public new event PropertyChangedEventHandler PropertyChanged;

        //---------------------------------
        //-- CONSTRUCTOR
        //---------------------------------
        public BrarerixSerialPort(string portName = "COM1") : base(portName, 19200, Parity.None, 8, StopBits.One)
        {
            // The handler is given this port, so it can report back through it.
            this.deviceHandler = new FtdiDeviceHandler(this);
            base.ReadTimeout = 4000;
            base.WriteTimeout = 4000;
            base.PortName = portName;
        }

        //---------------------------------
        //-- PUBLIC GET INTERFACE
        //---------------------------------
        public FtdiDeviceHandler DeviceHandler
        {
            get { return this.deviceHandler; }
        }

        public string DeviceSerialNumber { get; private set; }

        public EBlueDeviceType DeviceType
        {
            get { return this.m_SerialDeviceType; }
            private set
            {
                // Raises the change event only when the value actually differs, so setting the
                // same type twice notifies once.
                if (value != this.m_SerialDeviceType)
                {
                    this.m_SerialDeviceType = value;
                    OnNotifyPropertyChanged("DeviceType");
                }
            }
        }

        public string DisplayMessage
        {
            get
            {
                var deviceShortName = DeviceWorkspace.GetDeviceShortNameBy(this.DeviceType);
                var deviceSerial = "";
                // A serial number of "0" is shown as empty text.
                deviceSerial = this.DeviceSerialNumber == "0" ? "" : this.DeviceSerialNumber.ToString();

                var message = string.Format(Resources.TextUsbSerialDeviceIsConnectedDescriptionExtended,
                    deviceShortName, deviceSerial, this.FirmwareVersionAsString, deviceShortName);

                // Removes every pair of adjacent double quotes, such as a quoted placeholder whose
                // argument came out empty.
                message = message.Replace("\"\"", "");

                if (this.DeviceType == EBlueDeviceType.Hydromette)
                {
                    message = message + "\n\n" + Resources.TextHydrometteConnectedPlugIn;
                }

                return message;
            }
        }

        public string DisplayTitle
        {
            get
            {
                var deviceShortName = DeviceWorkspace.GetDeviceShortNameBy(this.DeviceType);
                return string.Format(Resources.TextUsbSerialDeviceIsConnectedHeaderExtended, deviceShortName).Replace("\"\"", "");
            }
        }

        public int FirmwareVersion { get; private set; }

        public string FirmwareVersionAsString
        {
            get { return GetFormattedFirmwareVersion(this.FirmwareVersion); }
        }

        public bool IsFdtiUsbSerialConnected
        {
            get { return this._IsFdtiUsbSerialConnected; }
            set
            {
                if (this._IsFdtiUsbSerialConnected != value)
                {
                    this._IsFdtiUsbSerialConnected = value;
                    OnNotifyPropertyChanged("IsFdtiUsbSerialConnected");
                }
            }
        }

        public bool IsReadingSerialUsbProperties
        {
            get { return this.m_IsReadingSerialUsbProperties; }
            set
            {
                if (this.m_IsReadingSerialUsbProperties != value)
                {
                    this.m_IsReadingSerialUsbProperties = value;
                    OnNotifyPropertyChanged("IsReadingSerialUsbProperties");
                }
            }
        }

        public DateTime LastUpdateDatetime { get; private set; }

        public string StatusBarMessage
        {
            get { return this.m_statusMessage; }
            set
            {
                if (this.m_statusMessage != value)
                {
                    this.m_statusMessage = value;
                    OnNotifyPropertyChanged("StatusBarMessage");
                }
            }
        }

        //---------------------------------
        //-- PUBLIC OUTPUT INTERFACE
        //---------------------------------

        public static string GetFormattedFirmwareVersion(int firmwareVersion)
        {
            string sFirmwareVersion = "-";
            // Values whose text has fewer than two characters, such as 0 to 9, are returned as
            // "-".
            if (firmwareVersion.ToString().Length >= 2)
            {
                sFirmwareVersion = firmwareVersion.ToString();
                var sLast = sFirmwareVersion;
                var iLast = sLast.Length - 1;
                var tmpLast = sLast[iLast];
                var tmpFirst = '0';
                sLast = sLast.Substring(0, iLast);
                if (sFirmwareVersion.Length > 0)
                {
                    iLast = sLast.Length - 1;
                    tmpFirst = sLast[iLast];
                    sLast = sLast.Substring(0, iLast);
                }
                // The last digit becomes the third part, the one before it the second, and any
                // rest the first. For example, 123 gives "1.2.3" and 45 gives ".4.5".
                sFirmwareVersion = sLast + "." + tmpFirst.ToString() + "." + tmpLast.ToString();
            }
            return sFirmwareVersion;
        }

        /// <summary>
        /// Hides SerialPort.Close, so it runs only through a reference of this type. It closes the
        /// port only if it is open, and any exception is ignored.
        /// </summary>
        public new void Close()
        {
            try
            {
                if (base.IsOpen)
                {
                    base.Close();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Failures while fixing or opening the port are swallowed, so callers must check IsOpen to
        /// learn whether the port opened.
        /// </summary>
        public new void Open()
        {
            try
            {
                if (!base.IsOpen)
                {
                    // windows port fix before connection.
                    SerialPortFixer.Execute(base.PortName);

                    base.Open();
                }    
            }
            catch (Exception)
            {
            }
        }

        public async Task ScanAllFtdiDevices()
        {
            if (this.m_isLoading)
            {
                return;
            }
            this.m_isLoading = true;
            
            
            try
            {
                // Resets the device type through the handler's SerialPort before scanning, so a
                // stale type is not shown while the scan runs.
                DeviceHandler.SerialPort.SetSerialDeviceType(EBlueDeviceType.NO_DEVICE);

                this.IsReadingSerialUsbProperties = true;
                // Only the first device found is used. FirstOrDefault yields null when none is
                // found, and the null-conditional check below covers that case.
                var serialDevice = (await DeviceHandler.ScanAllFtdiDevices()).FirstOrDefault();

                if (!string.IsNullOrEmpty(serialDevice?.ComPort))
                {
                    // The port is closed first because SerialPort does not allow PortName to
                    // change while the port is open.
                    Close();
                    this.PortName = serialDevice.ComPort;
                    SetDeviceSerialNumber(serialDevice.SerialNumber);
                }
            }
            catch (Exception exception)
            {
                // Scan failures are logged rather than passed on to the caller.
                BrarerixLogger.LogBook.LogEntry("H42Device(44ERW)", exception);
            }

            // Both flags are cleared after the try/catch, so they reset even when the scan throws.
            this.IsReadingSerialUsbProperties = false;
            this.m_isLoading = false;
        }

        /// <summary>
        /// Returns the same task as ScanAllFtdiDevices, including its re-entry guard.
        /// </summary>
        public Task ScanAllFtdiDevicesAsync()
        {
            return this.ScanAllFtdiDevices();
        }

        public void SetDeviceSerialNumber(string serialNumber)
        {
            this.DeviceSerialNumber = serialNumber;
        }

        public void SetFirmwareVersion(int version)
        {
            this.FirmwareVersion = version;
            // The update time is stamped only when the firmware version is set.
            this.LastUpdateDatetime = DateTime.Now;
        }

        public void SetSerialDeviceType(EBlueDeviceType deviceType)
        {
            DeviceType = deviceType;
        }

        //-------------------------------------
        //-- PRIVATE HANDLERS
        //-------------------------------------
        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call means raising a change with no subscribers does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
