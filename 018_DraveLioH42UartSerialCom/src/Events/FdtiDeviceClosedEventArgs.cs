/*
 * Event data for a closed FTDI device; it keeps the device privately and records the local time at
 * construction.
 */
using DraveLio.H42UartSerialCom.Models;
using System;

namespace DraveLio.H42UartSerialCom.Events
{
    public class FdtiDeviceClosedEventArgs : EventArgs
    {
        private BrarerixFdtiDevice _fdtiDevice;
        public FdtiDeviceClosedEventArgs(BrarerixFdtiDevice fdtiDevice)
        {
            _fdtiDevice = fdtiDevice;
            Datetime = DateTime.Now;
        }

        public DateTime? Datetime { get; private set; }
    }
}
