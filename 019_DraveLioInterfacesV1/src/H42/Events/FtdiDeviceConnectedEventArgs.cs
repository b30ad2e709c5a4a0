/*
 * Event data for a connected FTDI device: it carries the device passed in and stamps the local
 * time when constructed.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class FtdiDeviceConnectedEventArgs:EventArgs
    {
        public FtdiDeviceConnectedEventArgs(BrarerixFdtiDevice fdtiDevice)
        {
            Device      = fdtiDevice;
            Datetime    = DateTime.Now;
        }

        public DateTime? Datetime { get; private set; }
        public BrarerixFdtiDevice Device { get; private set; }
    }
}
