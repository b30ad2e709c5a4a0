/*
 * Event hub for report views: events for a selected measurement series and for opening standard or
 * raster-measurement reports by keys, matching Publish methods, and a report-functions
 * availability flag.
 */
using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.Reports
{
    public interface IDraveLioReportService
    {
        event EventHandler<MessReiheSelectedEventArgs> MessReiheSelected;

        /// <summary>
        /// Three events share one args type, so a single handler method can subscribe to each of
        /// them.
        /// </summary>
        event EventHandler<ReportFunctionCheckedEventArgs> ReportFunctionChecked;

        event EventHandler<ReportFunctionCheckedEventArgs> StandardReportOpenThroughKeys;
        event EventHandler<ReportFunctionCheckedEventArgs> RasterMessungReportOpenThroughKeys;

        bool IsReportFunctionsAvailabe { get; }

        void CheckReportFunctionsAvailable(bool isReportFunctionFound);

        void PublishMessReiheSelecte(IMessReihe messReihe);
        void PublishOpenStandardReportThroughKeys();
        void PublishOpenRasterMessungReportThroughKeys();
    }
}
