/*
 * Holds the ResponseCmd32 handed to the constructor, exposed as ResponseCommandDevice behind a
 * private setter and never changed afterwards.
 */
using DraveLio.Interfaces.V1.UsbCom;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class DeviceDateTimeSynchronisationRequestedEventArgs : EventArgs
    {
        public DeviceDateTimeSynchronisationRequestedEventArgs(ResponseCmd32 currentDevice)
        {
            ResponseCommandDevice = currentDevice;
        }

        public ResponseCmd32 ResponseCommandDevice { get; private set; }
    }
}
