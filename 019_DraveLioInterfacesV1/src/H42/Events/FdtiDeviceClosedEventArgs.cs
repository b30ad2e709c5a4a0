/*
 * Event data for a closed FTDI device. It holds the device in a private field and records the
 * local time at which the args were created.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class FdtiDeviceClosedEventArgs : EventArgs
    {
        IBrarerixFdtiDevice _fdtiDevice;
        public DateTime? Datetime { get; private set; }

        public FdtiDeviceClosedEventArgs(IBrarerixFdtiDevice fdtiDevice)
             
        {
          this._fdtiDevice = fdtiDevice;
          this.Datetime = DateTime.Now;
        }
    }
}
