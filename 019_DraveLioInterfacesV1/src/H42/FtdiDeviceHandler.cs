/*
 * Finds FTDI USB devices through the FTD2XX driver, tracks which are connected and reports changes
 * through events. ScanAllFtdiDevices is the entry point: it rescans the bus up to ten times until
 * the filtered device list matches the driver's count, then polls each device for its COM port and
 * sets IsDeviceConnected. That setter syncs the shared serial port and raises the status event,
 * plus the single-device or multi-device event. Read, Write and GetCOMPort each open the last
 * found device by serial number, act, and close again, so they need a scan to have set Device
 * first. One FTDI handle serves all these calls.
 */
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.ComUSB;

namespace DraveLio.Interfaces.V1.H42
{
    public class FtdiDeviceHandler : BindableBase
    {
        private bool                                _IsDeviceConnected;
        private string                              _TextStatusBar;
        /// <summary>
        /// Filtered driver list from the latest scan round; each round replaces it rather than
        /// merging.
        /// </summary>
        private List<FTDI.FT_DEVICE_INFO_NODE>      _devices = new List<FTDI.FT_DEVICE_INFO_NODE>();

        public FtdiDeviceHandler(BrarerixSerialPort serialPort)
        {
            serialPort.ValidateArgumentNullException();
            SerialPort = serialPort;
        }
        /// <summary>
        /// Resolved from the container on every access, not cached; here it is only read for
        /// whether a serial USB device was connected before a scan.
        /// </summary>
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
        public List<FTDI.FT_DEVICE_INFO_NODE> Devices
        {
            get => _devices;
            private set => _devices = value;
        }

        public List<BrarerixFdtiDevice> DeviceConnectedList { get; private set; } = new List<BrarerixFdtiDevice>();

        
        public bool IsDeviceConnected
        {
            get => _IsDeviceConnected;
            set
            {
                // Events fire only on a real change of value; assigning true again does not
                // republish.
                if (SetProperty(ref _IsDeviceConnected, value))
                {
                    SerialPort.IsFdtiUsbSerialConnected = _IsDeviceConnected;
                    H42ConnectionStatusChanged?.Invoke(this, new SerialUsbDeviceStatusChangedEventArgs(SerialPort));
                    // Devices counts driver entries, but the publish methods check
                    // DeviceConnectedList, so for example one driver entry with no matched device
                    // raises nothing here.
                    if (Devices.Count == 1 && _IsDeviceConnected) { PublishFdtiDeviceConnect(); }
                    else
                    if (Devices.Count > 1 && _IsDeviceConnected) { PublishMultipleDevicesConnected(); }
                }

                // Runs on every assignment of false, even an unchanged one, so the port's device
                // type is reset to NO_DEVICE each time.
                if (!_IsDeviceConnected) { SerialPort.SetSerialDeviceType(EBlueDeviceType.NO_DEVICE); }
            }
        }

        public bool IsMultiFdtiDevicesConnected       => DeviceConnectedList.Count > 1;

        public bool IsOpen => UsbDevice.IsOpen;

        public BrarerixSerialPort SerialPort { get; }

        protected FTDI UsbDevice { get; private set; } = new FTDI();

        public string TextStatusBar
        {
            get => _TextStatusBar;
            set => SetProperty(ref _TextStatusBar , value);
        }

        public List<string> TextMessages { get; set; } = new List<string>();

        /// <summary>
        /// Set by AddDevice to each found device in Devices order, so after a scan it is the last
        /// one processed; Read, Write, GetCOMPort and the connect and disconnect events use it.
        /// </summary>
        private BrarerixFdtiDevice Device { get; set; }


        public event EventHandler<NotResponsibleCommandEventArgs>              CommandsNotReceived;
        public event EventHandler<FdtiDeviceClosedEventArgs>                   FdtiDeviceClosed;
        public event EventHandler<FtdiDeviceConnectedEventArgs>                FdtiDeviceConnected;
        public event EventHandler<FdtiDisConnectedEventArgs>                   FdtiDeviceDisConnected;
        public event EventHandler<SerialUsbDeviceStatusChangedEventArgs>       H42ConnectionStatusChanged;
        public event EventHandler<FdtiMultiDevicesConnectedEventArgs>          MultipleDeviceConnected;
        public event EventHandler<SerialUsbUartDetectedEventArgs>              UartSerialUsDetected;


        public FTDI.FT_STATUS Close()
        {
            var status = FTDI.FT_STATUS.FT_OTHER_ERROR;
            // Falls back to FT_OTHER_ERROR when there is no handle object.
            if (UsbDevice != null) { status = UsbDevice.Close(); }
            return status;
        }
        
        /// <summary>
        /// A failed COM port query's status is returned, else Close's.
        /// </summary>
        public FTDI.FT_STATUS GetCOMPort(out string comPortName)
        {
            // The open status is not checked; only the query's and the close's statuses reach the
            // caller.
            OpenBySerialNumber();
            var status = UsbDevice.GetCOMPort(out comPortName);
            var closeStatus = Close();
            // A failed query wins; for example an FT_OK query followed by a failing close returns
            // the close status.
            return status != FTDI.FT_STATUS.FT_OK ? status : closeStatus;
        }
        

        public FTDI.FT_STATUS OpenBySerialNumber()
        {
            // Device is assigned when a device is found during a scan, so this returns
            // FT_OTHER_ERROR until then.
            if (string.IsNullOrEmpty(Device?.SerialNumber)) { return FTDI.FT_STATUS.FT_OTHER_ERROR; }

            return UsbDevice.OpenBySerialNumber(Device.SerialNumber);
        }

        
        public void PublishCommandNotReceived(List<IRecordCmd> allItems , float percentage)
        {
            CommandsNotReceived?.Invoke(this , new NotResponsibleCommandEventArgs(allItems , percentage));
        }

        
        public void PublishDeviceClosed(BrarerixFdtiDevice fdtiDevice)
        {
            FdtiDeviceClosed?.Invoke(this , new FdtiDeviceClosedEventArgs(fdtiDevice));
        }

        
        public void PublishDeviceDisConnected(bool wasH42DeviceConnected = false)
        {
            // Both operands are plain bools, so the non-short-circuit & gives the same result as
            // &&: the event fires only when no devices remain and the caller reports that one was
            // connected before.
            if (DeviceConnectedList.Count == 0 & wasH42DeviceConnected) { FdtiDeviceDisConnected?.Invoke(this , new FdtiDisConnectedEventArgs(Device)); }
        }

        public void PublishFdtiDeviceConnect()
        {
            if (DeviceConnectedList.Count == 1) { FdtiDeviceConnected?.Invoke(this , new FtdiDeviceConnectedEventArgs(Device)); }
        }

        public void PublishMultipleDevicesConnected()
        {
            if (DeviceConnectedList.Count > 1) { MultipleDeviceConnected?.Invoke(this , new FdtiMultiDevicesConnectedEventArgs(DeviceConnectedList)); }
        }

        public void PublishUartSerialUsDetected(string deviceSerialNumber , int firmwareVesion)
        {
            UartSerialUsDetected?.Invoke(this , new SerialUsbUartDetectedEventArgs(SerialPort , deviceSerialNumber , firmwareVesion));
        }


        /// <summary>
        /// Opens, reads and closes per call; a failed read's status is returned, else Close's.
        /// </summary>
        public FTDI.FT_STATUS Read(out string dataBuffer , uint numBytesToRead , ref uint numBytesRead)
        {
            OpenBySerialNumber();
            var status = UsbDevice.Read(out dataBuffer , numBytesToRead , ref numBytesRead);
            var closeStatus = Close();
            return status != FTDI.FT_STATUS.FT_OK ? status : closeStatus;
        }

        /// <summary>
        /// Each publish method checks its own count, so at most one of the connect and multi-device
        /// events fires.
        /// </summary>
        public void RefreshConnectionStatus()
        {
            PublishMultipleDevicesConnected();
            PublishFdtiDeviceConnect();
            // Uses the default false, so this call never raises the disconnect event.
            PublishDeviceDisConnected();
        }

        public async Task<List<SerialDevice>> ScanAllFtdiDevices()
        {
            try
            {
                DeviceConnectedList.Clear();
                return await ScanFtdiDevicesFcnAsync();
            }
            catch (Exception e)
            {
                // Any exception is logged and becomes an empty list, so a failed scan looks the
                // same to callers as finding nothing.
                BrarerixLogger.LogBook.LogEntry("InitFtdiDevices" , e , "");
            }

            return new List<SerialDevice>();
        }

        public FTDI.FT_STATUS Write(string dataBuffer , uint numBytesToWrite , ref uint numBytesWritten)
        {
            OpenBySerialNumber();
            var status = UsbDevice.Write(dataBuffer , numBytesToWrite , ref numBytesWritten);
            var closeStatus = Close();
            return status != FTDI.FT_STATUS.FT_OK ? status : closeStatus;
        }

        private void AddDevice(BrarerixFdtiDevice device)
        {
            // Null means the factory matched nothing; returning keeps Device at its previous
            // value.
            if (device == null) return;
            // Updated even for a device already listed, so Device always ends as the most recent
            // one passed in.
            Device = device;
            // Ich muss ständig in einer liste aktualisieren, des dem schon angeschlossene
            // Geräte verwenden kann -> DeviceList
            if (!DeviceConnectedList.Contains(device)) { DeviceConnectedList.Add(device); }
        }

        private async Task ReadUsbStatusAsync(List<SerialDevice> serialDevices)
        {
            // Up to three polls, with 100 ms before each and 200 ms after each that does not stop
            // the loop, so at most about 900 ms; it stops once serialDevices holds as many entries
            // as the non-empty Devices list.
            for (var i = 0; i < 3; i++)
            {
                await Task.Delay(100);
                ReadUsStatusFcn(serialDevices);
                if (serialDevices.Count == Devices.Count && Devices.Count > 0) break;

                await Task.Delay(200);
            }
        }

        private void ReadUsStatusFcn(List<SerialDevice> serialDevices)
        {
            foreach (var device in Devices)
            {
                // Still empty when passed to the factory; the real port is read only later in this
                // iteration.
                var comPort = "";
                // Erstlelle ein Haldder Object für Brarerix H42
                var foundDevice = BrarerixFdtiDevice.GetBrarerixUsbDevice(comPort , device);
                AddDevice(foundDevice);

                // Um Fehlerfrei ein neues Gerät hinzufügen zu können auf dem vohemrigen
                // Gerät wird erst mal die com-Port auf null gesetzt, anwschließend 
                // werden dem angeschlossene Geräten die Com-Port neu vergeben.

                UsbDevice.ResetDevice();
                UsbDevice.Close();

                // Opening by location is the main path; if it fails, the serial-number open is
                // only tried and closed again, and no port is recorded for that device.
                if (UsbDevice.OpenByLocation(device.LocId) != FTDI.FT_STATUS.FT_OK)
                {
                    UsbDevice.OpenBySerialNumber(device.SerialNumber);
                    UsbDevice.Close();
                }
                else
                {
                    UsbDevice.GetCOMPort(out comPort);

                    // An empty port closes the handle; a non-empty one is recorded, but the handle
                    // stays open until the next iteration's ResetDevice and Close or the Close
                    // after the scan.
                    if (comPort == null || comPort == "") { UsbDevice.Close(); }
                    // Setze als Default IS_AVAILABLE = TRUE
                    else if (!string.IsNullOrEmpty(comPort)) { serialDevices.Add(new SerialDevice {IsAvailable = true , ComPort = comPort , SerialNumber = device.SerialNumber}); }
                }
            }
        }

        private async Task<List<SerialDevice>> ScanFtdiDevicesFcnAsync()
        {
            var serialDevices       = new List<SerialDevice>();
            // Read before scanning so a later disconnect event fires only if a device was present
            // beforehand.
            var wasH42DeviceConnected = Service.DeviceManager.IsSerialUsbDeviceConnected;
            DeviceConnectedList.Clear();

            uint countSerialUsbDevices = 0;
            // The driver's count is the target the rescan loop waits for; its status is ignored,
            // so if the call does not set it, it stays 0 and an empty filtered list ends the loop.
            UsbDevice.GetNumberOfDevices(ref countSerialUsbDevices);

            // Initialise the Gerätelist.
            for (var i = 0; i < 10; i++)
            {
                // Each round resets the bus and waits 600 ms, so ten rounds take about six seconds
                // plus driver time.
                UsbDevice.Rescan();
                UsbDevice.ResetPort();
                UsbDevice.CyclePort();
                UsbDevice.ResetDevice();
                await Task.Delay(600);
                // Slots the driver does not fill stay null, and SearchForDevices drops them.
                var devicelist = new FTDI.FT_DEVICE_INFO_NODE[20];
                UsbDevice.GetDeviceList(devicelist); // hole dir die Geräte - ich bekomme die Liste sortierit zurück...
                Devices = SearchForDevices(devicelist);
                // For example, if the driver reports 2 but one entry is of unknown type, the
                // filtered count of 1 never matches and all ten rounds run.
                if (Devices?.Count == countSerialUsbDevices) break;
            }

            // FTDI Liste mit Geräten wurde ermittelt - auch wenn kein einziger H42 an ist. ok.
            // es wurde ein FT_DEVICE_INFO_NODE erstellt, dort müsste dann der COM-Port
            // Status auf eine USB-SERIA Gerät hindeuten, so dass auch die Anzeige bei den
            // vertreteten Geräten angezeigt werden kann. Aber wir sind noch nicht ready.
            // 
            // Wir haben jedoch ermittelt, dass auch ein anderes FTDi Chip Gerät angeschlossen sein
            // könnte bzw. die anzeige für den Client nicht anzuzeigen ist.
            if (Devices != null && Devices.Count >= 1)
            {
                // Ports are polled first, then the flag is set, whose setter raises the connection
                // events.
                await ReadUsbStatusAsync(serialDevices);
                IsDeviceConnected = true;
            }
            else if (Devices.Count == 0)
            {
                // The disconnect is published before the flag drops, and only if a device was
                // connected before the scan.
                PublishDeviceDisConnected(wasH42DeviceConnected);
                IsDeviceConnected = false;
            }

            // Releases a handle the last polling iteration may have left open.
            Close();

            return serialDevices;
        }
        
        /// <summary>
        /// Drops empty slots and entries of unknown device type and keeps the driver's order.
        /// </summary>
        private List<FTDI.FT_DEVICE_INFO_NODE> SearchForDevices(FTDI.FT_DEVICE_INFO_NODE[] devicelist)
        {
            return (from elem in
                   (from elem in devicelist where elem != null select elem)
                    where !(elem.Type == FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN)
                    select elem).ToList();
        }
    }
}
