/*
 * Pairs an IBrarerixDevice with a Datum stamped from the local clock at construction, not when
 * handlers run; both are get-only.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class DeviceBootLoaderModeAutoDetectedArgs : EventArgs
    {
        public DeviceBootLoaderModeAutoDetectedArgs(IBrarerixDevice device)
        {
            BrarerixDevice = device;
            Datum = DateTime.Now;
        }

        public DateTime? Datum { get; }

        public IBrarerixDevice BrarerixDevice { get; }
    }
}
