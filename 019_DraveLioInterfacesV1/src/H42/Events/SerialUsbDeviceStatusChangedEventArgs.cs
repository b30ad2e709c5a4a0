/*
 * Event data for a status change of a serial USB port, carrying only the IBrarerixSerialPort
 * instance and no timestamp.
 */
using DraveLio.Interfaces.V1.SerialPorts;
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class SerialUsbDeviceStatusChangedEventArgs : EventArgs
    {
        public SerialUsbDeviceStatusChangedEventArgs(IBrarerixSerialPort device)
        {
            Device = device;
        }

        public IBrarerixSerialPort Device
        {
            get;
            private set;
        }
    }
}
