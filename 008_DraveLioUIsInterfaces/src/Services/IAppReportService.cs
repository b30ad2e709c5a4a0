/*
 * Declares the report-window services: the charge in use, adding snapshot images to a report or
 * removing the default ones, image metadata, the report header and explorer windows, and an
 * asynchronous call for when a charge is added to the selected report.
 */
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;

namespace DraveLio.UIs.Interfaces.Services
{
    /// <summary>
    /// ownServices for ReportWindows
    /// </summary>
    public interface IAppReportService
    {
        IBrarerixCharge Charge { get; }
        /// <summary>
        /// Every parameter is optional, so a caller can pass no control, leave image metadata
        /// locked and still show the dialog.
        /// </summary>
        string AddSnapShotToReport(FrameworkElement? selectedControl = null, bool canEditImageMetaData = false, bool isDisplayDialogBox = true);
        void RemoveDefaultSnapShotReportImages();
        bool AddImageReportMetadata(ReportImage reportImage);
        void OpenReportHeader();
        void OpenBerichtsExplorerFürRastermessungen();
        Task OnAddedChargeToSelectedReport(IBrarerixCharge charge);
        IReportProjectFolder? ReportProjectFolder { get; }
        Window ReportWindows { get; }
    }
}
