using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Core.UserControls.Library.Reports
{
    /// <summary>
    /// Edits a copy of the report header's fields; the header itself changes only when the changes
    /// are accepted, and is then saved by the report service.
    /// </summary>
    public class WindowsReportsHeaderViewModel : BindableBase
    {
        private readonly ReportHeader reportHeader;

        public WindowsReportsHeaderViewModel(ReportHeader reportHeader)
        {
            this.reportHeader = reportHeader ?? new ReportHeader();
            Author = this.reportHeader.Author;
            DeviceSerialNumber = this.reportHeader.DeviceSerialNumber;
            FirmaName = this.reportHeader.FirmaName;
            FirmaAddresse = this.reportHeader.FirmaAddresse;
            KundenNamen = this.reportHeader.KundenNamen;
            KundenAdresse = this.reportHeader.KundenAdresse;
        }

        public string Author { get; set; }

        public string DeviceSerialNumber { get; set; }

        public string FirmaName { get; set; }

        public string FirmaAddresse { get; set; }

        public string KundenNamen { get; set; }

        public string KundenAdresse { get; set; }

        /// <summary>
        /// Header of the charge reports.
        /// </summary>
        public void AcceptChargeReportHeaderChanges() => SaveReportHeader();

        /// <summary>
        /// Header of the grid-measurement (raster) report.
        /// </summary>
        public void AcceptRasterReportHeaderChanges() => SaveReportHeader();

        private void SaveReportHeader()
        {
            reportHeader.Author = Author;
            reportHeader.DeviceSerialNumber = DeviceSerialNumber;
            reportHeader.FirmaName = FirmaName;
            reportHeader.FirmaAddresse = FirmaAddresse;
            reportHeader.KundenNamen = KundenNamen;
            reportHeader.KundenAdresse = KundenAdresse;
            DialogIoc.Instance.Resolve<IReportService>().SaveReportConfigHeader(reportHeader);
        }
    }
}
