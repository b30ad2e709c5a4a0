/*
 * Event data for one connected FTDI device, exposing that device and the local time at which the
 * arguments were built.
 */
using DraveLio.H42UartSerialCom.Models;
using System;

namespace DraveLio.H42UartSerialCom.Events
{
    public class FtdiDeviceConnectedEventArgs : EventArgs
    {
        public FtdiDeviceConnectedEventArgs(BrarerixFdtiDevice fdtiDevice)
        {
            Device = fdtiDevice;
            Datetime = DateTime.Now;
        }

        public BrarerixFdtiDevice Device { get; private set; }

        public DateTime? Datetime { get; private set; }
    }
}
