/*
 * Supplies the runtime values for a one-page line chart report whose designer layout binds every
 * text box and the chart picture to report parameters by name. The constructor builds the layout,
 * resolves the report services and the configured header, then fills the parameters. Header and
 * footer parameters and section borders are set first. The chart caption follows, chosen by the
 * selected charge's display mode, and then the chart image path, title and footer taken from that
 * charge.
 */
using System;
using System.IO;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Reports.Extensions;
using DraveLio.Reports.Utils;

namespace DraveLio.Reports.Reports
{
    public partial class ChargeLineChartReport
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the ChargeLineChartReport class.
        /// </summary>
        public ChargeLineChartReport()
        {
            InitializeComponent();
            _reportService = Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<Interfaces.V1.Services.IReportCommonService>();
            _brarerixApp = Interfaces.V1.AppDataContext.BrarerixApp as ABrarerixApplication;
            _reportHeader = Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<Interfaces.V1.Services.IReportService>().ReadReportConfigHeader();
            // Runs after InitializeComponent because it reads and changes the designer-created
            // sections and text boxes, which are null before then.
            InitializeReportComponents();
        }

        private readonly IReportCommonService _reportService;

        private ABrarerixApplication _brarerixApp;

        private Interfaces.V1.Reports.ReportHeader _reportHeader;

        private void _reportService_ReportTemplateDataChanged(object sender, Interfaces.V1.Reports.Events.ReportIconChangedEventArgs e)
        {
            // Rebuilds every parameter from the current application state, so a changed template
            // or charge is reflected on the next render.
            this.InitializeReportComponents();
        }

        private void InitializeReportComponents()
        {
            _ = pictureBoxLogo.Value;
            ReportHeaderParams.InitializeReportParameters(ReportParameters);
            ReportHeaderParams.InitializeReportFooterParameters(ReportParameters);
            ReportHeaderParams.InitializeBorder(this, this.pageHeaderSection1, this.detail, this.pageFooterSection1);

            this.InitializeRequestParams();
            this.InitializeLineChartsImages();
            pictureBoxLogo.SetPictureBoxImage();
        }

        private void InitializeLineChartsImages()
        {
            var app = Interfaces.V1.AppDataContext.BrarerixApp as ABrarerixApplication;
            var charge = app?.CurrentProject?.SelectedCharge;
            // With no selected charge or no stored image path, none of the three chart parameters
            // is added, so the bound picture and caption boxes keep whatever values the report's
            // parameters already hold.
            if (String.IsNullOrEmpty(charge?.ReportDefaultImages?.LineChartImagePath?.ImagePath))
            {
                return;
            }
            ReportParameter parameter = new ReportParameter();

            var imagePath = charge?.ReportDefaultImages?.LineChartImagePath?.ImagePath;
            // A stored path whose file is gone is not passed to the picture box.
            if (File.Exists(imagePath))
            {
                parameter.Name = "LineChartImagePath";
                parameter.Text = "Bar chart header";
                parameter.Type = ReportParameterType.String;
                parameter.AllowBlank = true;
                parameter.AllowNull = true;
                parameter.Value = imagePath;
                parameter.Visible = false;
                ReportUtils.AddOrUpdateReportParameter(this.ReportParameters, parameter);
            }
            else
            {
                // Clearing the charge's stored entry also makes the Title and Footer reads below
                // yield null, so the caption boxes render empty. Charge is non-null here because
                // the path check above passed.
                charge.ReportDefaultImages.LineChartImagePath = null;
            }

            // Header and footer are written even when the image was dropped, replacing any earlier
            // values with null.
            parameter = new ReportParameter();
            parameter.Name = "LineChartImageHeader";
            parameter.Text = "Bar chart header";
            parameter.Type = ReportParameterType.String;
            parameter.AllowBlank = true;
            parameter.AllowNull = true;
            parameter.Value = charge?.ReportDefaultImages?.LineChartImagePath?.Title;
            parameter.Visible = false;
            ReportUtils.AddOrUpdateReportParameter(this.ReportParameters, parameter);
            parameter = new ReportParameter();
            parameter.Name = "LineChartImageFooter";
            parameter.Text = "Bar chart header";
            parameter.Type = ReportParameterType.String;
            parameter.AllowBlank = true;
            parameter.AllowNull = true;
            parameter.Value = charge?.ReportDefaultImages?.LineChartImagePath?.Footer;
            parameter.Visible = false;
            ReportUtils.AddOrUpdateReportParameter(this.ReportParameters, parameter);
        }
        private void InitializeRequestParams()
        {
            var app = Interfaces.V1.AppDataContext.BrarerixApp as ABrarerixApplication;
            var charge = app?.CurrentProject?.SelectedCharge;
            // With no selected charge the line chart caption is the default. For example, a charge
            // in data grid display mode makes showLineChart false and picks the grid measurement
            // text instead.
            var showLineChart = true;
            if (charge != null)
            {
                showLineChart = !charge.IsDataGridModeDisplayMode();
            }

            var userCultureInfo = showLineChart ? Core.Resources.Resources.TextChargeLineChart : Core.Resources.Resources.TextChargeRasterMessung;
            ReportParameter parameter = new ReportParameter();
            parameter.Name = "LineChartHeader";
            parameter.Text = "Bar chart header";
            parameter.Type = ReportParameterType.String;
            parameter.AllowBlank = true;
            parameter.AllowNull = true;
            parameter.Value = userCultureInfo;
            parameter.Visible = false;
            ReportUtils.AddOrUpdateReportParameter(this.ReportParameters, parameter);
            // The table-of-contents entry uses the same caption as the heading text box, so both
            // change together.
            textBoxDataTableHeader.TocText = userCultureInfo;
        }
        #endregion
    }
}
