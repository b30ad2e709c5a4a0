/*
 * Finds FTDI USB-serial adapters through the FTD2XX_NET driver, records each adapter and its COM
 * port, and reports the result through UsbState and events. A scan, started by ScanAllFtdiDevices
 * or the blocking InitializeFtdiDevices, resets the driver and lists its devices again until the
 * filtered list matches the driver's count. It then opens each adapter to read its port. Setting
 * IsDeviceConnected after the scan drives the events: a change raises H42ConnectionStatusChanged
 * and then either the single-device or the multiple-device event. The FTDI handle, _devices and
 * DeviceConnectedList are shared by these steps and rebuilt on every scan.
 */
using FTD2XX_NET;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace DraveLio.H42UartSerialCom.Models
{
    /// <summary>
    ///     Provides communication services for h42 series device.
    /// </summary>
    public class FtdiDeviceHandler : BindableBase, ISerialDeviceHandler
    {
        private bool _IsDeviceConnected;
        private string _TextStatusBar;
        /// <summary>
        /// Adapters of known type from the latest enumeration pass; null until the first scan. Its
        /// count picks which event is raised when IsDeviceConnected changes.
        /// </summary>
        private List<FTDI.FT_DEVICE_INFO_NODE> _devices;
        /// <summary>
        /// Device last announced by PublishFdtiDeviceConnect, which FdtiDeviceDisConnected then
        /// reports; stays null if no single device was ever announced.
        /// </summary>
        private IBrarerixFdtiDevice device { get; set; }
        /// <summary>
        /// One driver handle reused for every reset, open and close during a scan.
        /// </summary>
        private FTDI usbDevice = new FTDI();
        public List<IBrarerixFdtiDevice> DeviceConnectedList { get; private set; } = new List<IBrarerixFdtiDevice>();

        public FtdiDeviceHandler(IBrarerixSerialPort serialPort)
        {
            Guards.AgainstNull(serialPort); SerialPort = serialPort;
        }
        /// <summary>
        /// Resolved from the container on every access instead of being cached.
        /// </summary>
        public IUsbState UsbState => DialogIoc.Instance.Resolve<IUsbState>();

        public bool IsDeviceConnected
        {
            get => _IsDeviceConnected;
            private set
            {
                // SetProperty reports whether the value changed, and the connection events are
                // raised only on a change, so a repeat scan with the same outcome raises none of
                // them.
                var b = SetProperty(ref _IsDeviceConnected, value);
                UpdateUsbDeviceConnectionStatus(b);
            }
        }

        public IBrarerixSerialPort SerialPort { get; }

        public string TextStatusBar
        {
            get => _TextStatusBar;
            set => SetProperty(ref _TextStatusBar, value);
        }
        private FTDI.FT_STATUS Close()
        {
            // The result stays FT_OTHER_ERROR only when there is no handle to close.
            var ftResult = FTDI.FT_STATUS.FT_OTHER_ERROR;
            if (null != usbDevice)
            {
                ftResult = usbDevice.Close();
            }
            return ftResult;
        }
        public event EventHandler<FdtiDeviceClosedEventArgs> FdtiDeviceClosed;

        public event EventHandler<SerialDeviceConnectedEventArgs> FdtiDeviceConnected;

        public event EventHandler<SerialDeviceConnectedEventArgs> MicroChipDeviceConnected;

        public event EventHandler<FdtiDisConnectedEventArgs> FdtiDeviceDisConnected;
        public event EventHandler<FdtiDisConnectedEventArgs> MicroChipDeviceDisConnected;

        public event EventHandler<SerialUsbDeviceStatusChangedEventArgs> H42ConnectionStatusChanged;

        public event EventHandler<FdtiMultiDevicesConnectedEventArgs> MultipleDeviceConnected;

        public event EventHandler<SerialUsbUartDetectedEventArgs> UartSerialUsDetected;
        private void PublishDeviceDisConnected(bool wasH42DeviceConnected = false)
        {
            // The single & evaluates both operands. The event fires only when the list is empty
            // and the H42 device was connected before this scan. The scan's no-device branch
            // reaches here right after clearing the list, so there the flag alone decides.
            if (DeviceConnectedList.Count == 0 & wasH42DeviceConnected)
            {
                FdtiDeviceDisConnected?.Invoke(this, new FdtiDisConnectedEventArgs(device));
            }
        }
        private void PublishFdtiDeviceConnect()
        {
            // Set to Other first, so the type stays Other whenever the list does not hold exactly
            // one device.
            UsbState.SetFoundSerialDevice(ESerialDeviceType.Other);
            if (DeviceConnectedList.Count != 1)
            {
                return;
            }
            // The sole device is remembered so that a later disconnect event can name it.
            device = DeviceConnectedList.FirstOrDefault();
            UsbState.SetPortName(device.ComportName);
            UsbState.SetFoundSerialDevice(ESerialDeviceType.Ftdi);
            FdtiDeviceConnected?.Invoke(this, new SerialDeviceConnectedEventArgs(device));
        }

        private void PublishMultipleDevicesConnected()
        {
            if (DeviceConnectedList.Count > 1)
            {
                MultipleDeviceConnected?.Invoke(this, new FdtiMultiDevicesConnectedEventArgs(DeviceConnectedList));
            }
        }

        public void PublishUartSerialUsDetected(string deviceSerialNumber, int firmwareVesion)
        {
            UartSerialUsDetected?.Invoke(this,
                            new SerialUsbUartDetectedEventArgs(SerialPort, deviceSerialNumber, firmwareVesion));
        }

        public async Task<List<SerialDevice>> ScanAllFtdiDevices()
        {
            try
            {
                // Clearing here and again inside the scan leaves no entries from an earlier scan;
                // any exception is logged and turned into an empty result.
                DeviceConnectedList.Clear(); return await ScanFtdiDevicesFcnAsync();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("InitFtdiDevices", ex, "");

            }
            return new List<SerialDevice>();
        }

        /// <summary>
        /// Scans the FTDI adapters and gives the COM port and serial number of the first one that
        /// has a port, or two empty strings.
        /// </summary>
        public Tuple<string, string> InitializeFtdiDevices()
        {
            // Blocks the calling thread until the asynchronous scan completes.
            var first = ScanAllFtdiDevices().GetAwaiter().GetResult().FirstOrDefault();
            return Tuple.Create(first?.ComPort ?? "", first?.SerialNumber ?? "");
        }


        private void AddDevice(BrarerixFdtiDevice device)
        {
            if (device is null) { return; }
            // Contains uses the element type's equality, which decides whether repeated passes
            // re-add an adapter.
            if (!DeviceConnectedList.Contains(device))
            {
                DeviceConnectedList.Add(device);
            }
        }

        private async Task ReadUsbStatusAsync(List<SerialDevice> serialDevices)
        {

            // Runs up to five passes, about 300 ms apart, and stops once the port entries equal
            // the number of detected adapters.
            for (int i = 0; i < 5; i++)
            {
                await Task.Delay(100);
                ReadUsStatusFcn(serialDevices);
                if (serialDevices.Count == _devices.Count && _devices.Count > 0)
                {
                    break;
                }
                await Task.Delay(200);
            }
        }
        private void ReadUsStatusFcn(List<SerialDevice> serialDevices)
        {
            foreach (var devInfo in _devices)
            {
                var portName = "";
                // The record is built with an empty port name because the COM port has not been
                // read yet.
                var ftdiDevice = BrarerixFdtiDevice.GetBrarerixUsbDevice(portName, devInfo);
                AddDevice(ftdiDevice);
                // Reset and close release whatever adapter the handle held from the previous
                // iteration before the next one is opened by its USB location.
                usbDevice.ResetDevice();
                usbDevice.Close();
                var result = usbDevice.OpenByLocation(devInfo.LocId);
                if (result != FTDI.FT_STATUS.FT_OK)
                {
                    // If opening by location fails, the adapter is opened by serial number and
                    // closed again, and it gets no port entry on this pass.
                    _ = usbDevice.OpenBySerialNumber(devInfo.SerialNumber);
                    _ = usbDevice.Close();
                    continue;
                }
                _ = usbDevice.GetCOMPort(out portName);
                // An adapter without a COM port is closed and skipped. One with a port stays open
                // until the next iteration or the final Close.
                if (portName == null || portName == "")
                {
                    _ = usbDevice.Close();
                }
                else if (!string.IsNullOrEmpty(portName))
                {
                    serialDevices.Add(new SerialDevice(portName, devInfo.SerialNumber));
                }
            }
        }
        private async Task<List<SerialDevice>> ScanFtdiDevicesFcnAsync()
        {
            var serialDevices = new List<SerialDevice>();
            UsbState.SetFoundSerialDevice(ESerialDeviceType.Other);
            IHydrometteCH17Service ch17Service = DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
            var wasH42DeviceConnected = ch17Service.DeviceManager.IsFdtiUsbSerialConnected;
            DeviceConnectedList.Clear();
            var result = FTDI.FT_STATUS.FT_OK;
            uint countSerialUsbDevices = 0;
            // Driver's device count before any reset; the loop below waits until the filtered list
            // reaches this number.
            usbDevice.GetNumberOfDevices(ref countSerialUsbDevices);
            // Up to ten passes, each resetting and cycling the port and waiting 600 ms so the
            // driver lists its devices again. With two adapters counted, a pass that finds one
            // keeps looping and a pass that finds two breaks. If no pass matches, the last pass's
            // list is used.
            for (int i = 0; i < 10; i++)
            {
                result = usbDevice.Rescan();
                _ = usbDevice.ResetPort();
                _ = usbDevice.CyclePort();
                _ = usbDevice.ResetDevice();
                await Task.Delay(600);
                // Room for 20 entries; unused slots stay null and SearchForDevices drops them.
                var devicelist = new FTDI.FT_DEVICE_INFO_NODE[20];
                result = usbDevice.GetDeviceList(devicelist);
                _devices = SearchForDevices(devicelist);
                if ((null != _devices) && (_devices.Count == countSerialUsbDevices)) { break; }
            }
            // _devices is assigned on every pass, so it is not null after the loop.
            if ((null != _devices) && (_devices.Count >= 1))
            {
                await ReadUsbStatusAsync(serialDevices);
                // Set after the ports are read so that the events raised from the setter see the
                // final DeviceConnectedList.
                IsDeviceConnected = true;
                UsbState.SetDeviceType("FtdiSerialDeice");
                UsbState.SetFoundSerialDevice(ESerialDeviceType.Ftdi);
            }
            else if (_devices.Count == 0)
            {
                PublishDeviceDisConnected(wasH42DeviceConnected);
                IsDeviceConnected = false;
            }
            // Releases the adapter that ReadUsStatusFcn may have left open.
            _ = Close();
            return serialDevices;
        }
        private List<FTDI.FT_DEVICE_INFO_NODE> SearchForDevices(FTDI.FT_DEVICE_INFO_NODE[] devicelist)
        {
            // Drops empty slots and entries the driver reports as unknown type. The result is a
            // list, possibly empty, and never null.
            return devicelist.Where(elem => elem != null).Where((elem) =>
            {
                return elem.Type != FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;
            }).ToList();
        }

        private void UpdateUsbDeviceConnectionStatus(bool isSet)
        {
            if (isSet)
            {
                H42ConnectionStatusChanged?.Invoke(this,
                    new SerialUsbDeviceStatusChangedEventArgs(SerialPort));
                // With one adapter, that device is announced. With more than one, the whole list
                // is announced.
                if (_devices.Count == 1 && _IsDeviceConnected)
                {
                    PublishFdtiDeviceConnect();
                }
                else if (_devices.Count > 1 && _IsDeviceConnected)
                {
                    PublishMultipleDevicesConnected();
                }
            }
            if (!_IsDeviceConnected)
            {
                // Runs on every false assignment, whether or not the value changed.
                DialogIoc.Instance.Resolve<IUsbState>().SetSerialDeviceType(EBrarerixDeviceType.UnknownSerial);
            }
        }
    }
}
