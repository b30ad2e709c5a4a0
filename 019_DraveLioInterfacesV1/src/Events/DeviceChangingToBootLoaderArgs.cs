/*
 * Bundles an IBrarerixDevice with a get-only Datum taken from local time when the args are built,
 * so it is never null.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class DeviceChangingToBootLoaderArgs : EventArgs
    {
        public DeviceChangingToBootLoaderArgs(IBrarerixDevice device)
        {
            BrarerixDevice = device;
            Datum = DateTime.Now;
        }

        public DateTime? Datum { get; }

        public IBrarerixDevice BrarerixDevice { get; }
    }
}
