/*
 * Event data with no payload beyond Datetime, which is set to local time at construction.
 */
using System;

namespace DraveLio.Interfaces.V1.Reports.Events
{
    public class ReportColorMapChangedEventArgs : EventArgs
    {
        public ReportColorMapChangedEventArgs()
        {
            Datetime = DateTime.Now;
        }

        public DateTime? Datetime { get; set; }
    }
}
