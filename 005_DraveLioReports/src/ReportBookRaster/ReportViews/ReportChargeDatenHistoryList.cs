/*
 * Builds a Telerik report whose layout binds header and footer text to report parameters and each
 * detail block to an object data source of imported images; construction lays out the report, then
 * resolves services, registers parameters, borders and the logo.
 */
namespace DraveLio.Reports.ReportBookRaster.ReportViews
{
    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.Ninjects;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Model;
    using DraveLio.Reports.Extensions;
    using System;
    using System.ComponentModel;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    [ToolboxItem(false)]
    public partial class ReportChargeDatenHistoryList : Report
    {
        private ABrarerixApplication _brarerixApp;
        private Interfaces.V1.Reports.ReportHeader _reportHeader;
        private IReportCommonService _reportService;

        public ReportChargeDatenHistoryList()
        {
            // Must run first, since it creates the sections and logo picture box used below, which
            // are null until then.
            InitializeComponent();
            _reportService = DialogIoc.Instance.Resolve<IReportCommonService>();
            InitializeReportComponents();

        }
        /// <summary>
        /// initialisiere Wert nach Konstruktion der Klasse
        /// </summary>
        public void InitializeReportComponents()
        {
            // A failure loading the application or header config is only logged, so parameters,
            // borders and logo are still set up.
            try
            {
                _brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
                _reportHeader = DialogIoc.Instance.Resolve<IReportService>().ReadReportConfigHeader();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("bar_chart_report(1505QA)", ex);
            }
            ReportHeaderParams.InitializeReportParameters(ReportParameters);
            ReportRasterParams.InitializeRasterReportFooterParameters(ReportParameters);

            ReportHeaderParams.InitializeBorder(this, pageHeaderSection1, detail, pageFooterSection1);
            PictureBoxExtensions.SetPictureBoxImage(pictureBoxLogo);
        }
    }
}
