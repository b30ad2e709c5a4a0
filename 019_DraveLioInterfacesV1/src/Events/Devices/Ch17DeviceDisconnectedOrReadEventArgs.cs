/*
 * Has the same shape and constructor order as the disconnected args: time, then message, then
 * device. All three are fixed after construction through private setters.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    public class Ch17DeviceDisconnectedOrReadEventArgs : EventArgs
    {
        public Ch17DeviceDisconnectedOrReadEventArgs(DateTime dateTime, string messsage,
                                                    IBrarerixDevice device)
        {
            Datetime = dateTime;
            Message = messsage;
            BrarerixDevice = device;
        }

        public DateTime? Datetime { get; private set; }

        public IBrarerixDevice BrarerixDevice { get; private set; }

        public string Message { get; private set; }
    }
}
