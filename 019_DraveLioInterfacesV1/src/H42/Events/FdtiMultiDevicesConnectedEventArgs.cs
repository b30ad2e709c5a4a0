/*
 * Event data for several FTDI devices connected at once. Device is the caller's list itself, not a
 * copy, so later changes to that list show through, and Datetime is the local creation time.
 */
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class FdtiMultiDevicesConnectedEventArgs : EventArgs
    {
        public FdtiMultiDevicesConnectedEventArgs(List<IBrarerixFdtiDevice> fdtiDevice)  
        {
            this.Device = fdtiDevice;
            Datetime = DateTime.Now;
        }

        public DateTime? Datetime { get; private set; }
        public List<IBrarerixFdtiDevice> Device { get; private set; }
    }
}
