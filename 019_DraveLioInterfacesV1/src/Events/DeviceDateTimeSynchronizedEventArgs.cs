/*
 * Carries an IBrarerixDevice under the name ResponseCommandDevice; unlike the boot-loader args, it
 * has no timestamp.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class DeviceDateTimeSynchronizedEventArgs : EventArgs
    {
        public DeviceDateTimeSynchronizedEventArgs(IBrarerixDevice currentDevice)
        {
            ResponseCommandDevice = currentDevice;
        }

        public IBrarerixDevice ResponseCommandDevice { get; private set; }
    }
}
