/*
 * Holds only a caller-supplied, get-only time; it does not name a device or a state.
 */
using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class UsbCH17DeviceConnectivityChangedEventArgs : EventArgs
    {
        public UsbCH17DeviceConnectivityChangedEventArgs(DateTime dateTime)
        {
            DateTime = dateTime;
        }

        public DateTime DateTime { get; }
    }
}
