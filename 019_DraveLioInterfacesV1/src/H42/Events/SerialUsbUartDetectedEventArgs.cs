/*
 * Event data for a detected serial USB UART. It carries the port, the device serial number and
 * firmware version passed in, and the local creation time. The first three are get-only and set
 * once in the constructor.
 */
using DraveLio.Interfaces.V1.SerialPorts;
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
   public class SerialUsbUartDetectedEventArgs : EventArgs
    {
        public IBrarerixSerialPort SerialUsbDevice { get; } 

        public string DeviceSerialNumber { get; } 

        public int FirmwareVersion { get; } 

        public DateTime? Datetime { get; private set; }

        public SerialUsbUartDetectedEventArgs(IBrarerixSerialPort serialDevice,string deviceSerialNumber, int firmwareVesion)
        {
            SerialUsbDevice = serialDevice;
            DeviceSerialNumber = deviceSerialNumber;
            FirmwareVersion = firmwareVesion;
            Datetime = DateTime.Now;
        }
    }
}
