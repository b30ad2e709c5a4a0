using LibUsbDotNet.Main;
using System;
using System.Collections.Generic;

namespace DraveLio.Model.Devices
{
    /// <summary>
    /// Raised when more than one CH17 device is plugged in at the same time.
    /// </summary>
    public class MultiUsbDeviceConnectedEventArgs : EventArgs
    {
        public MultiUsbDeviceConnectedEventArgs(DateTime dateTime, string message, List<UsbRegistry> connectedDevices)
        {
            DateTime = dateTime;
            Message = message;
            ConnectedDevices = connectedDevices ?? new List<UsbRegistry>();
        }

        public List<UsbRegistry> ConnectedDevices { get; }

        public DateTime DateTime { get; }

        public string Message { get; }
    }
}
