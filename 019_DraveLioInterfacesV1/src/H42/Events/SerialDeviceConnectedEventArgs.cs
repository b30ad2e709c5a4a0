/*
 * Event data for a connected serial device, exposing the IBrarerixFdtiDevice and the local time
 * captured when the args were constructed.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class SerialDeviceConnectedEventArgs : EventArgs
    {
        public SerialDeviceConnectedEventArgs(IBrarerixFdtiDevice fdtiDevice)
        {
            this.Device = fdtiDevice;
            Datetime = DateTime.Now;
        }

        public DateTime? Datetime { get; private set; }
        public IBrarerixFdtiDevice Device { get; private set; }
    }
}
