/*
 * Carries a message, the added IBrarerixDevice and the caller's time, in that constructor order.
 * The time is stored as nullable but is never null after construction.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    public class NewBrarerixUsbDeviceAddedArgs : EventArgs
    {
        public NewBrarerixUsbDeviceAddedArgs(string message, IBrarerixDevice device, DateTime dateTime)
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
