/*
 * Event data for an added charge: holds the given IReportCharge, and Datetime is stamped with
 * local time at construction.
 */
using DraveLio.Interfaces.V1.Reports.Models;
using System;

namespace DraveLio.Interfaces.V1.Reports.Events
{
    public class ReportChargeAddedEventArgs : EventArgs
    {
        public ReportChargeAddedEventArgs(IReportCharge reportCharge)
        {
            Datetime = System.DateTime.Now;
            ReportCharge = reportCharge;
        }

        public DateTime? Datetime { get; set; }
        public IReportCharge ReportCharge { get; set; }
    }
}
