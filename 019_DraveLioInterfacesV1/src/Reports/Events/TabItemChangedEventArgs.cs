/*
 * Event data carrying a message string, with Datetime stamped from local time at construction.
 */
using System;

namespace DraveLio.Interfaces.V1.Reports.Events
{
    public class TabItemChangedEventArgs : EventArgs
    {
        public TabItemChangedEventArgs(string message)
        {
            Datetime = DateTime.Now;
            Message = message;
        }

        public DateTime? Datetime { get; set; }

        public string Message { get; set; }
    }
}
