/*
 * Event data reporting whether a report is available, with a caller-supplied timestamp. Both
 * properties can only be set inside the class.
 */
using System;

namespace DraveLio.Interfaces.V1.Reports
{
    public class ReportFunctionCheckedEventArgs : EventArgs
    {
        public ReportFunctionCheckedEventArgs(DateTime dateTime, bool isReportAvailable)
        {
            Datetime = dateTime;
            IsReportAvailable = isReportAvailable;
        }

        public DateTime? Datetime { get; private set; }

        public bool IsReportAvailable { get; private set; }
    }
}
