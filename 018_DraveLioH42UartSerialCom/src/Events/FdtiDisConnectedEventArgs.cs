/*
 * Event data for a disconnected FTDI device, exposing that device and the local time the arguments
 * were created.
 */
using DraveLio.H42UartSerialCom.Models;
using System;

namespace DraveLio.H42UartSerialCom.Events
{
    public class FdtiDisConnectedEventArgs : EventArgs
    {
        public FdtiDisConnectedEventArgs(BrarerixFdtiDevice fdtiDevice)
        {
            Device = fdtiDevice;
            Datetime = DateTime.Now;
        }

        public BrarerixFdtiDevice Device { get; private set; }

        public DateTime? Datetime { get; private set; }
    }
}
