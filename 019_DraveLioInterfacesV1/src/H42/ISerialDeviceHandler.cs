using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.SerialPorts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.H42
{
    /// <summary>
    /// FDTO ,Microchip,
    /// MicroChip, Fdti
    /// </summary>
    public interface ISerialDeviceHandler
    {
        /// <summary>
        /// Is any Device connected -ready for transfer command
        /// </summary>

        bool IsDeviceConnected { get; }

        /// <summary>
        /// Status Text in Gui
        /// </summary>
        string TextStatusBar { get; set; }

        /// <summary>
        /// The closed and disconnected events are separate events with different argument types.
        /// </summary>
        event EventHandler<FdtiDeviceClosedEventArgs> FdtiDeviceClosed;
        event EventHandler<SerialDeviceConnectedEventArgs> FdtiDeviceConnected;
        /// <summary>
        /// Microchip devices reuse the connect and disconnect argument types of the Fdti events.
        /// </summary>
        event EventHandler<SerialDeviceConnectedEventArgs> MicroChipDeviceConnected;
        event EventHandler<FdtiDisConnectedEventArgs> FdtiDeviceDisConnected;
        event EventHandler<FdtiDisConnectedEventArgs> MicroChipDeviceDisConnected;
        event EventHandler<SerialUsbDeviceStatusChangedEventArgs> H42ConnectionStatusChanged;
        event EventHandler<FdtiMultiDevicesConnectedEventArgs> MultipleDeviceConnected;
        event EventHandler<SerialUsbUartDetectedEventArgs> UartSerialUsDetected;

        void PublishUartSerialUsDetected(string deviceSerialNumber, int firmwareVesion);

        /// <summary>
        /// Returns SerialDevice items, not the IBrarerixFdtiDevice list in DeviceConnectedList.
        /// </summary>
        Task<List<SerialDevice>> ScanAllFtdiDevices();

        /// <summary>
        /// The property has no setter, but the returned List can still be changed by callers.
        /// </summary>
        List<IBrarerixFdtiDevice> DeviceConnectedList { get; }
        IBrarerixSerialPort SerialPort { get; }
    }
}
