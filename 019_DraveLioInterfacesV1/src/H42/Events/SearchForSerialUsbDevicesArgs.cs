/*
 * Event data for a search for serial USB devices, carrying only the local time of its creation.
 */
using System;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class SearchForSerialUsbDevicesArgs : EventArgs
    {
        public SearchForSerialUsbDevicesArgs()
        {
           this.DateTime = System.DateTime.Now;
        }

        public DateTime DateTime { get; }
    }
}
