/*
 * Wraps a serial connection behind two ISerialDeviceHandler instances and reports the identified
 * device's type, serial number and firmware version. It mirrors System.IO.Ports.SerialPort
 * members: Open, Close, Write, ReadExisting, the buffer discards, and the ErrorReceived,
 * PinChanged and DataReceived events. It adds its own SerialDataReceived event and PropertyChanged
 * notifications for the status and display text.
 */
using DraveLio.Interfaces.V1.H42;
using System;
using System.IO.Ports;
using System.Threading.Tasks;
using System.ComponentModel;
using DraveLio.Interfaces.V1.H42.Events;

namespace DraveLio.Interfaces.V1.SerialPorts
{
    public interface IBrarerixSerialPort
    {
        ISerialDeviceHandler FdtiSerialDeviceHandler { get; }

        ISerialDeviceHandler MicroChipSerialDeviceHandler { get; }



        string DeviceSerialNumber { get; }

        EBrarerixDeviceType DeviceType { get; }

        #region PROPERTIES

        bool IsDeviceTypeKnown { get; }

        string DisplayMessage { get; }

        string DisplayTitle { get; }

        int FirmwareVersion { get; }

        string FirmwareVersionAsString { get; }

        bool IsFdtiUsbSerialConnected { get; }

        bool IsMicroChipSerialConnected { get; }

        bool IsAnySerialDeviceConnected { get; }

        bool IsReadingSerialUsbProperties { get; }

        DateTime LastUpdateDatetime { get; }

        string StatusBarMessage { get; set; }

        #endregion

        #region METHODS

        void Write(string text);

        string ReadExisting();

        void DiscardOutBuffer();

        void DiscardInBuffer();

        void DiscardDataBuffer();


        void PublishDataReceived(string message);
        #endregion

        #region METHODS

        void Dispose();

        /// <summary>
        /// Close is declared twice, as Close(bool isClosingBuffer = false) and as a parameterless
        /// Close. A call written Close() binds to the parameterless one, because C# prefers the
        /// overload that needs no default argument. The bool version runs only when an argument is
        /// passed explicitly.
        /// </summary>
        void Close(bool isClosingBuffer = false);


        event PropertyChangedEventHandler PropertyChanged;

        event EventHandler<BrarerixUsbDataReceivedEventArgs> SerialDataReceived;

        #endregion

        #region PROPERTIES

        Boolean IsOpen { get; }



        #endregion

        #region METHODS

        /// <summary>
        /// Closes the port's connection.
        /// </summary>
        void Close();

        /// <summary>
        /// Opens the serial connection.
        /// </summary>
        void Open();

        Task ScanAllSerialComportUsbDevicesAsync();

        /// <summary>
        /// SetDeviceSerialNumber and SetFirmwareVersion are the only writers this interface
        /// declares for DeviceSerialNumber and FirmwareVersion, which are get-only here.
        /// </summary>
        void SetDeviceSerialNumber(string serialNumber);

        void SetFirmwareVersion(int version);

        #endregion METHODS
        #region EVENTS

        event SerialErrorReceivedEventHandler ErrorReceived;

        event SerialPinChangedEventHandler PinChanged;

        event SerialDataReceivedEventHandler DataReceived;

        #endregion EVENTS
    }
}
