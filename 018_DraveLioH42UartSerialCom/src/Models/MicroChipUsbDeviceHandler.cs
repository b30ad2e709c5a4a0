using DraveLio.H42UartSerialCom.Services.MicroChip;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Interfaces.V1.ViewModels;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom.Models
{
    /// <summary>
    ///     Finds Blue-series devices behind a Microchip USB CDC adapter (VID 0x04D8, PID 0x000A) and
    ///     makes the MicroChip service the one that talks to them.
    /// </summary>
    public class MicroChipUsbDeviceHandler : BindableBase, ISerialDeviceHandler
    {
        private const int MICROCHIP_VENDOR_ID = 1240;
        private const int MICROCHIP_PRODUCT_ID = 10;
        private bool _IsDeviceConnected;
        private string _TextStatusBar;

        public MicroChipUsbDeviceHandler(IBrarerixSerialPort serialPort)
        {
            Guards.AgainstNull(serialPort); SerialPort = serialPort;
        }

        public IUsbState UsbState => DialogIoc.Instance.Resolve<IUsbState>();

        public List<IBrarerixFdtiDevice> DeviceConnectedList { get; private set; } = new List<IBrarerixFdtiDevice>();

        public bool IsDeviceConnected
        {
            get => _IsDeviceConnected;
            private set
            {
                if (SetProperty(ref _IsDeviceConnected, value))
                {
                    H42ConnectionStatusChanged?.Invoke(this, new SerialUsbDeviceStatusChangedEventArgs(SerialPort));
                }
            }
        }

        public IBrarerixSerialPort SerialPort { get; }

        public string TextStatusBar
        {
            get => _TextStatusBar;
            set => SetProperty(ref _TextStatusBar, value);
        }

        public event EventHandler<FdtiDeviceClosedEventArgs> FdtiDeviceClosed;

        public event EventHandler<SerialDeviceConnectedEventArgs> FdtiDeviceConnected;

        public event EventHandler<SerialDeviceConnectedEventArgs> MicroChipDeviceConnected;

        public event EventHandler<FdtiDisConnectedEventArgs> FdtiDeviceDisConnected;

        public event EventHandler<FdtiDisConnectedEventArgs> MicroChipDeviceDisConnected;

        public event EventHandler<SerialUsbDeviceStatusChangedEventArgs> H42ConnectionStatusChanged;

        public event EventHandler<FdtiMultiDevicesConnectedEventArgs> MultipleDeviceConnected;

        public event EventHandler<SerialUsbUartDetectedEventArgs> UartSerialUsDetected;

        public void PublishUartSerialUsDetected(string deviceSerialNumber, int firmwareVesion)
        {
            UartSerialUsDetected?.Invoke(this,
                            new SerialUsbUartDetectedEventArgs(SerialPort, deviceSerialNumber, firmwareVesion));
        }

        /// <summary>
        /// Lists the COM ports of the Microchip adapters. When one is found, the device type in the
        /// shared USB state names the MicroChip service binding, so ResolveByWorkSpaceId picks it.
        /// Errors (e.g. no WMI) are logged and give an empty list.
        /// </summary>
        public Task<List<SerialDevice>> ScanAllFtdiDevices()
        {
            return Task.Run(() =>
            {
                var serialDevices = new List<SerialDevice>();
                var previous = DeviceConnectedList.FirstOrDefault();
                DeviceConnectedList.Clear();
                try
                {
                    foreach (var info in UsbExtensions.ScanUsbDevices(MICROCHIP_VENDOR_ID, MICROCHIP_PRODUCT_ID))
                    {
                        // The USB serial number is the last part of the PnP id: USB\VID_04D8&PID_000A\<serial>.
                        string serialNumber = info.PnpDeviceId?.Split('\\').LastOrDefault() ?? "";
                        serialDevices.Add(new SerialDevice(info.ComPort, serialNumber));
                        DeviceConnectedList.Add(new MicroChipDevice(info.ComPort, info.DeviceName, 0, 0, serialNumber, FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN));
                    }
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("InitMicroChipDevices", ex, "");
                }

                IsDeviceConnected = serialDevices.Count > 0;
                if (IsDeviceConnected)
                {
                    UsbState.SetDeviceType("MicrochipSerialDevice");
                    if (DeviceConnectedList.Count == 1)
                    {
                        MicroChipDeviceConnected?.Invoke(this, new SerialDeviceConnectedEventArgs(DeviceConnectedList[0]));
                    }
                    else
                    {
                        MultipleDeviceConnected?.Invoke(this, new FdtiMultiDevicesConnectedEventArgs(DeviceConnectedList));
                    }
                }
                else if (previous != null)
                {
                    MicroChipDeviceDisConnected?.Invoke(this, new FdtiDisConnectedEventArgs(previous));
                }
                return serialDevices;
            });
        }
    }
}
