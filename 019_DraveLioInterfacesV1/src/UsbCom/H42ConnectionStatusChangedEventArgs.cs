/*
 * Event arguments carrying the serial USB device for an H42 connection status change; Device is
 * assigned only in the constructor.
 */
using System;
using DraveLio.Interfaces.V1.SerialPorts;

namespace DraveLio.Interfaces.V1.UsbCom
{

    public class H42ConnectionStatusChangedEventArgs : EventArgs
    {
        public ICoreSerialUsbDevice Device { get; private set; }

        public H42ConnectionStatusChangedEventArgs(ICoreSerialUsbDevice device)
        {
            Device = device;
        }

    }
}
