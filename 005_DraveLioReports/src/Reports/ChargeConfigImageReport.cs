using System;
using System.Drawing.Printing;
using System.IO;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Reports.Extensions;
using DraveLio.Reports.Utils;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.Reports
{
    /// <summary>
    ///     Summary description for ChargeConfigImageReport.
    /// </summary>
    public partial class ChargeConfigImageReport : Report
    {
        private ABrarerixApplication _brarerixApp;
        private ReportHeader _reportHeader;

        //line charts images
        private ReportParameter _parameterImagePath;

        public ChargeConfigImageReport()
        {
            InitializeComponent();
            // If resolving the application or header fails, the error is logged and the report is
            // still built, leaving _brarerixApp or _reportHeader null.
            try
            {
                _brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
                _reportHeader = DialogIoc.Instance.Resolve < IReportService>().ReadReportConfigHeader();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("config_report(3005QA)", ex);
            }

            // The parameters are registered before the bound text boxes and the logo are set up,
            // since the header and footer expressions read CompanyName, AuthorName and the other
            // parameters.
            ReportHeaderParams.InitializeReportParameters(ReportParameters);
            ReportHeaderParams.InitializeReportFooterParameters(ReportParameters);
            ReportHeaderParams.InitializeBorder(this, pageHeaderSection1, detail, pageFooterSection1);
            InitializeHeaders();
            InitializeLineChartsImages();
            pictureBoxLogo.SetPictureBoxImage();
        }

        /// <summary>
        /// Sets the data table header text and its table of contents entry.
        /// </summary>
        private void InitializeHeaders()
        {
            textBoxDataTableHeader.Value = Resources.TextChargeConfigurationImages;
            textBoxDataTableHeader.TocText = Resources.TextChargeConfigurationImages;
        }

        /// <summary>
        /// Passes the configuration image of the selected charge to the report as a parameter
        /// and fills the image title and footer text boxes.
        /// </summary>
        private void InitializeLineChartsImages()
        {
            var brarerix = AppDataContext.BrarerixApp as ABrarerixApplication;
            var charge = brarerix?.CurrentProject?.SelectedCharge;

            // Without a readable configuration image path the method returns here, so the
            // ChartImagePath parameter is never added and the image title and caption boxes keep
            // their empty designer values.
            if (string.IsNullOrEmpty(charge?.ReportDefaultImages?.ConfigImagePath?.ImagePath))
                return;
            // Create the image path parameter
            _parameterImagePath = new ReportParameter();

            var imagePath = charge?.ReportDefaultImages?.ConfigImagePath?.ImagePath;

            // Prüfung ob Datei existiert, wenn nicht dann ConfigImagePath wieder löschen
            if (File.Exists(imagePath))
            {
                // The name must match the "=Parameters.ChartImagePath.Value" binding of
                // pictureBoxMetaData.
                _parameterImagePath.Name = $"ChartImagePath";
                _parameterImagePath.Text = "header";
                _parameterImagePath.Type = ReportParameterType.String;
                _parameterImagePath.AllowBlank = true;
                _parameterImagePath.AllowNull = true;
                _parameterImagePath.Value = imagePath;
                _parameterImagePath.Visible = false;

                // Add or update the parameter
                ReportUtils.AddOrUpdateReportParameter(ReportParameters, _parameterImagePath);
            }
            else
            {
                // A missing file clears ConfigImagePath on the charge itself, so the title and
                // caption below fall back to "-" and later reports see no configuration image.
                charge.ReportDefaultImages.ConfigImagePath = null;
            }
            textBoxImageHeader.Value =
                string.IsNullOrEmpty(charge?.ReportDefaultImages?.ConfigImagePath?.Title) ? "-" : charge?.ReportDefaultImages?.ConfigImagePath?.Title;
            textBoxImageFooter.Value = string.IsNullOrEmpty(charge?.ReportDefaultImages?.ConfigImagePath?.Footer)
                ? "-"
                : charge?.ReportDefaultImages?.ConfigImagePath?.Footer;
        }

    }
}
