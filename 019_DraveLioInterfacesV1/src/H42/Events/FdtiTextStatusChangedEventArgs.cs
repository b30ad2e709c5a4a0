/*
 * Event data that carries only a status text message and has no timestamp.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class FdtiTextStatusChangedEventArgs : EventArgs
    {
        public FdtiTextStatusChangedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
