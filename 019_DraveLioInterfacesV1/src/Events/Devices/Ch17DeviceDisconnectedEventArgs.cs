/*
 * Carries a time, a message and an IBrarerixDevice. The constructor takes the time first, unlike
 * the manual-search and new-device args, so argument order matters at call sites.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    public class Ch17DeviceDisconnectedEventArgs : EventArgs
    {
        public Ch17DeviceDisconnectedEventArgs(DateTime dateTime, string message,
                                                    IBrarerixDevice device)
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
