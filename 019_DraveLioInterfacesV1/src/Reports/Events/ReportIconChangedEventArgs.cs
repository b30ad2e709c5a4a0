/*
 * Event data carrying a message string, with Datetime set to the local time at which the args were
 * constructed.
 */
using DraveLio.Interfaces.V1.Reports.Models;
using System;

namespace DraveLio.Interfaces.V1.Reports.Events
{
    public class ReportIconChangedEventArgs : EventArgs
    {
        public ReportIconChangedEventArgs(string message)
        {
            Datetime = DateTime.Now;
            Message = message;
        }

        public DateTime? Datetime { get; set; }
        public string Message { get; set; }
    }
}
