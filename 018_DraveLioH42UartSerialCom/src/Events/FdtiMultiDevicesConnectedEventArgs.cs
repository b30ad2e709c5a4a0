/*
 * Event data carrying a list of connected FTDI devices, held as the caller's own list reference
 * rather than a copy, plus the local creation time.
 */
using DraveLio.H42UartSerialCom.Models;
using System;
using System.Collections.Generic;

namespace DraveLio.H42UartSerialCom.Events
{
    public class FdtiMultiDevicesConnectedEventArgs : EventArgs
    {
        public FdtiMultiDevicesConnectedEventArgs(List<BrarerixFdtiDevice> fdtiDevice)
        {
            Device = fdtiDevice;
            Datetime = DateTime.Now;
        }

        public List<BrarerixFdtiDevice> Device { get; private set; }

        public DateTime? Datetime { get; private set; }
    }
}
