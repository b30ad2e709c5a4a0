/*
 * Event data for a text message received over USB, stamped with the local time at which the args
 * object was created.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class BrarerixUsbDataReceivedEventArgs : EventArgs
    {
        public BrarerixUsbDataReceivedEventArgs(string message)
        {
            Message = message;
            Datetime = DateTime.Now;
        }

        public string Message { get; }

        public DateTime? Datetime { get; }
    }
}
