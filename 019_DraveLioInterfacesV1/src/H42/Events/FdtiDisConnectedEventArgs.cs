/*
 * Event data for a disconnected FTDI device. It exposes that device and a local timestamp taken in
 * the constructor.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class FdtiDisConnectedEventArgs : EventArgs
    {
        public DateTime? Datetime { get; private set; }

        public IBrarerixFdtiDevice Device { get; private set; }
        
        public FdtiDisConnectedEventArgs(IBrarerixFdtiDevice fdtiDevice) 
        {
            this.Device = fdtiDevice;          

            Datetime = DateTime.Now;
        }
    }
}
