/*
 * Lays out a charge statistics report: header, detail and footer text boxes show report
 * parameters, and a one-row table lists fields from an object data source. The constructor then
 * hands ReportParameters, sections and logo to helper methods.
 */
namespace DraveLio.Reports.Reports
{
    public partial class ChargeStatisticsReport : Telerik.Reporting.Report
    {
        #region Component Designer generated code
        /// <summary>
        /// Initializes a new instance of the <see cref="ChargeStatisticsReport"/> class.
        /// </summary>
        public ChargeStatisticsReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            // Must follow InitializeComponent, which creates this text box; it replaces the
            // designer's fixed TOC text with a resource string.
            textBoxHeaderChargeBeschreibung.TocText = DraveLio.Core.Resources.Resources.TextBatchMeasurementStatistics;

            //
            // Neu binden 11.12.2023
            //
            DraveLio.Reports.Config.ChargeStatistics.AddDataStatisticsRequestParams(this.ReportParameters);

            //
            // Anschliessend die UI Parameter
            //
            DraveLio.Reports.Config.ChargeStatistics.AddStartEndMeasurementParams(this.ReportParameters);

            ReportHeaderParams.InitializeReportParameters(ReportParameters);
            ReportHeaderParams.InitializeReportFooterParameters(ReportParameters);
            // Takes the three sections created by InitializeComponent, so it must stay after that
            // call.
            ReportHeaderParams.InitializeBorder(this, pageHeaderSection1, detail, pageFooterSection1);

            DraveLio.Reports.Extensions.PictureBoxExtensions.SetPictureBoxImage(pictureBoxLogo);
        }
        #endregion Component Designer generated code
    }
}
