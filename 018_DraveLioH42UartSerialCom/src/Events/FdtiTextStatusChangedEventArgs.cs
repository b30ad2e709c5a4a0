/*
 * Event data that carries one text status message to event handlers.
 */
using System;

namespace DraveLio.H42UartSerialCom.Events
{
    public class FdtiTextStatusChangedEventArgs : EventArgs
    {
        public FdtiTextStatusChangedEventArgs(string message)
        {
            Message = message;
        }
        /// <summary>
        /// Assigned only in the constructor; a null message stays null.
        /// </summary>
        public string Message { get; private set; }
    }
}
