/*
 * Event data for an edited project report: holds the given IProjectReport and stamps Datetime with
 * local time at construction.
 */
using DraveLio.Interfaces.V1.Reports.Models;
using System;

namespace DraveLio.Interfaces.V1.Reports.Events
{
    public class ReportProjectEditedEventArgs : EventArgs
    {
        public ReportProjectEditedEventArgs(IProjectReport projectReport)
        {
            Datetime = DateTime.Now;
            ProjectReport = projectReport;
        }

        public DateTime? Datetime { get; set; }

        public IProjectReport ProjectReport { get; set; }
    }
}
