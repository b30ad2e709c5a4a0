/*
 * Carries a message, an IBrarerixDevice and a time. The time comes from the caller rather than
 * DateTime.Now, and although stored as nullable, it is never null because the constructor takes a
 * plain DateTime.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    /// <summary>
    /// Brarerix device manually self detected
    /// </summary>
    public class BrarerixUsbManualSearchEventArgs : EventArgs
    {
        public BrarerixUsbManualSearchEventArgs(string message, IBrarerixDevice device, DateTime dateTime)
        {
            Message = message;
            BrarerixDevice = device;
            Datetime = dateTime;
        }

        public DateTime? Datetime { get; private set; }

        public IBrarerixDevice BrarerixDevice { get; private set; }

        public string Message { get; private set; }
    }
}
