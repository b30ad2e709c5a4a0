/*
 * Builds a Telerik report page that shows one bar chart image for the selected charge of the
 * current project, framed by a shared page header and footer. The constructor builds the layout
 * first. It then resolves the report service, reads the header configuration, and registers the
 * shared header, footer and border settings. Last, it adds hidden string parameters. The text
 * boxes and picture box read these parameters by name through expressions such as
 * "=Parameters.BarChartImagePath.Value".
 */
using System.ComponentModel;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using System.IO;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Ninjects;
using System.Drawing;
using DraveLio.Reports.Extensions;
using DraveLio.Reports.Utils;
using DraveLio.Model;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Reports;

namespace DraveLio.Reports.Reports
{
    public class ChargeBarChartReport : Report
    {
        private ABrarerixApplication _brarerixApp;
        private ReportHeader _reportHeader;

        private IReportService _reportService;
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        private PictureBox pictureBoxLogo;
        private TextBox textBoxFirmaName;
        private TextBox textBoxKundenName;
        private TextBox textBoxKundenAdresse;
        private TextBox textBoxFirmaAdresse;
        private TextBox ReportPageNumberTextBox;
        private TextBox textBoxFooterErstelltAm;
        private TextBox textBoxAuthor;
        private HtmlTextBox htmlTextBoxHydrometteSerienNummer;
        private HtmlTextBox htmlTextBoxProjectName;
        private HtmlTextBox htmlTextBoxChargeName;
        private TextBox textBoxDataTableHeader;
        private Panel panel1;
        private PictureBox pictureBoxMetaData;
        private TextBox textBoxImageHeader;
        private TextBox textBoxImageFooter;

        public ChargeBarChartReport()
        {
            // This must run first, because the section fields passed to InitializeBorder and the
            // text box used in InitializeRequestParams are created here.
            InitializeComponent();
            _reportService = DialogIoc.Instance.Resolve<IReportService>();
            // Through "as", this field is null when the application object is not an
            // ABrarerixApplication.
            _brarerixApp = AppDataContext.BrarerixApp as ABrarerixApplication;
            _reportHeader = _reportService.ReadReportConfigHeader();

            ReportHeaderParams.InitializeReportParameters(this.ReportParameters);
            ReportHeaderParams.InitializeReportFooterParameters(this.ReportParameters);
            ReportHeaderParams.InitializeBorder(this, pageHeaderSection1, detail, pageFooterSection1);
            InitializeRequestParams();
            InitializeBarChartsImages();
            pictureBoxLogo.SetPictureBoxImage();
        }

        private void InitializeRequestParams()
        {
            // Despite its variable name, this is the hidden parameter read by
            // textBoxDataTableHeader, so the heading text comes from the resource string.
            var currentTimeStamp = new ReportParameter
            {
                Name = "BarchartHeader",
                Text = "Bar chart header",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = Resources.TextMeasurementBarChart,
                Visible = false,
            };

            ReportUtils.AddOrUpdateReportParameter(ReportParameters, currentTimeStamp);
            // Gives the heading a table-of-contents entry with the same text; the layout leaves
            // TocText empty.
            textBoxDataTableHeader.TocText = Resources.TextMeasurementBarChart;
        }

        private void InitializeBarChartsImages()
        {
            var currentCharge = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;

            // A missing charge, image entry or path, or an empty path, ends here. In that case
            // this method adds none of the three bar chart parameters.
            if (string.IsNullOrEmpty(currentCharge?.ReportDefaultImages?.BarChartImagePath?.ImagePath))
            {
                return;
            }
            var currentTimeStamp = new ReportParameter();
            var barChartImage = currentCharge?.ReportDefaultImages?.BarChartImagePath?.ImagePath;

            // The path parameter is added only for a file that exists on disk, so the picture box
            // never binds to a missing file.
            if (File.Exists(barChartImage))
            {

                currentTimeStamp.Name = "BarChartImagePath";
                currentTimeStamp.Text = "Bar chart header";
                currentTimeStamp.Type = ReportParameterType.String;
                currentTimeStamp.AllowBlank = true;
                currentTimeStamp.AllowNull = true;
                currentTimeStamp.Value = barChartImage;
                currentTimeStamp.Visible = false;

                ReportUtils.AddOrUpdateReportParameter(ReportParameters, currentTimeStamp);
            }
            else
            {
                // currentCharge cannot be null here because the path check above passed. Clearing
                // the entry changes the charge itself, so the Title and Footer lookups below give
                // null and both text boxes stay empty.
                currentCharge.ReportDefaultImages.BarChartImagePath = null;
            }


            // The caption above the image comes from the entry's Title.
            currentTimeStamp = new ReportParameter
            {
                Name = "BarChartImageHeader",
                Text = "Bar chart header",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = currentCharge?.ReportDefaultImages?.BarChartImagePath?.Title,
                Visible = false,
            };

            ReportUtils.AddOrUpdateReportParameter(ReportParameters, currentTimeStamp);


            // The italic caption below the image comes from the entry's Footer.
            currentTimeStamp = new ReportParameter
            {
                Name = "BarChartImageFooter",
                Text = "Bar chart header",
                Type = ReportParameterType.String,
                AllowBlank = true,
                AllowNull = true,
                Value = currentCharge?.ReportDefaultImages?.BarChartImagePath?.Footer,
                Visible = false,
            };

            ReportUtils.AddOrUpdateReportParameter(ReportParameters, currentTimeStamp);
        }

        /// <summary>
        /// Lays out an A4 page with 20 mm margins and a 17 cm wide body, in cm units. Each bound
        /// item finds its parameter by name, so renaming a parameter in code means changing the
        /// matching Value expression here. The style rule gives every text item 2 pt of left and
        /// right padding.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChargeBarChartReport));
            StyleRule styleRule1 = new StyleRule();

            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.textBoxFirmaName = new Telerik.Reporting.TextBox();
            this.textBoxKundenName = new Telerik.Reporting.TextBox();
            this.textBoxKundenAdresse = new Telerik.Reporting.TextBox();
            this.textBoxFirmaAdresse = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxDataTableHeader = new Telerik.Reporting.TextBox();
            this.pictureBoxMetaData = new Telerik.Reporting.PictureBox();
            this.textBoxImageHeader = new Telerik.Reporting.TextBox();
            this.textBoxImageFooter = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.ReportPageNumberTextBox = new Telerik.Reporting.TextBox();
            this.textBoxFooterErstelltAm = new Telerik.Reporting.TextBox();
            this.textBoxAuthor = new Telerik.Reporting.TextBox();
            this.htmlTextBoxHydrometteSerienNummer = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxProjectName = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxChargeName = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeaderSection1
            // 
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.332D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pictureBoxLogo,
            this.textBoxFirmaName,
            this.textBoxKundenName,
            this.textBoxKundenAdresse,
            this.textBoxFirmaAdresse,
            this.panel1});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            this.pageHeaderSection1.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.pageHeaderSection1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.875D), Telerik.Reporting.Drawing.Unit.Cm(0.25D));
            this.pictureBoxLogo.MimeType = "image/jpeg";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.9D), Telerik.Reporting.Drawing.Unit.Cm(2.8D));
            this.pictureBoxLogo.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // textBoxFirmaName
            // 
            this.textBoxFirmaName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(0.35D));
            this.textBoxFirmaName.Name = "textBoxFirmaName";
            this.textBoxFirmaName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxFirmaName.Style.Color = System.Drawing.Color.Black;
            this.textBoxFirmaName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFirmaName.Value = "=Parameters.CompanyName.Value";
            // 
            // textBoxKundenName
            // 
            this.textBoxKundenName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1.75D));
            this.textBoxKundenName.Name = "textBoxKundenName";
            this.textBoxKundenName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxKundenName.Style.Color = System.Drawing.Color.Black;
            this.textBoxKundenName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxKundenName.Value = "=Parameters.CustomerName.Value";
            // 
            // textBoxKundenAdresse
            // 
            this.textBoxKundenAdresse.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(2.45D));
            this.textBoxKundenAdresse.Name = "textBoxKundenAdresse";
            this.textBoxKundenAdresse.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxKundenAdresse.Style.Color = System.Drawing.Color.Black;
            this.textBoxKundenAdresse.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxKundenAdresse.Value = "=Parameters.CustomerAddress.Value";
            // 
            // textBoxFirmaAdresse
            // 
            this.textBoxFirmaAdresse.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1.05D));
            this.textBoxFirmaAdresse.Name = "textBoxFirmaAdresse";
            this.textBoxFirmaAdresse.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxFirmaAdresse.Style.Color = System.Drawing.Color.Black;
            this.textBoxFirmaAdresse.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFirmaAdresse.Value = "=Parameters.CompanyAddress.Value";
            // 
            // panel1
            // 
            this.panel1.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.2D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(0.132D));
            this.panel1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(58)))), ((int)(((byte)(112)))));
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(17.468D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDataTableHeader,
            this.pictureBoxMetaData,
            this.textBoxImageHeader,
            this.textBoxImageFooter});
            this.detail.Name = "detail";
            this.detail.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.detail.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // textBoxDataTableHeader
            // 
            this.textBoxDataTableHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.textBoxDataTableHeader.Name = "textBoxDataTableHeader";
            this.textBoxDataTableHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(1.1D));
            this.textBoxDataTableHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(20D);
            this.textBoxDataTableHeader.TocText = "";
            this.textBoxDataTableHeader.Value = "=Parameters.BarchartHeader.Value";
            // 
            // pictureBoxMetaData
            // 
            this.pictureBoxMetaData.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Horizontal | Telerik.Reporting.AnchoringStyles.Top)));
            this.pictureBoxMetaData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(2.268D));
            this.pictureBoxMetaData.MimeType = "";
            this.pictureBoxMetaData.Name = "pictureBoxMetaData";
            this.pictureBoxMetaData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.175D), Telerik.Reporting.Drawing.Unit.Cm(11.3D));
            this.pictureBoxMetaData.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.AutoSize;
            this.pictureBoxMetaData.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            this.pictureBoxMetaData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBoxMetaData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.pictureBoxMetaData.Value = "=Parameters.BarChartImagePath.Value";
            // 
            // textBoxImageHeader
            // 
            this.textBoxImageHeader.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Horizontal | Telerik.Reporting.AnchoringStyles.Top)));
            this.textBoxImageHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(1.468D));
            this.textBoxImageHeader.Name = "textBoxImageHeader";
            this.textBoxImageHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.175D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxImageHeader.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            this.textBoxImageHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxImageHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxImageHeader.Style.Font.Bold = true;
            this.textBoxImageHeader.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBoxImageHeader.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBoxImageHeader.Value = "=Parameters.BarChartImageHeader.Value";
            // 
            // textBoxImageFooter
            // 
            this.textBoxImageFooter.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Horizontal | Telerik.Reporting.AnchoringStyles.Bottom)));
            this.textBoxImageFooter.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(13.568D));
            this.textBoxImageFooter.Name = "textBoxImageFooter";
            this.textBoxImageFooter.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.175D), Telerik.Reporting.Drawing.Unit.Cm(3.8D));
            this.textBoxImageFooter.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            this.textBoxImageFooter.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxImageFooter.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxImageFooter.Style.Color = System.Drawing.Color.Black;
            this.textBoxImageFooter.Style.Font.Italic = true;
            this.textBoxImageFooter.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.3D);
            this.textBoxImageFooter.Value = "=Parameters.BarChartImageFooter.Value";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ReportPageNumberTextBox,
            this.textBoxFooterErstelltAm,
            this.textBoxAuthor,
            this.htmlTextBoxHydrometteSerienNummer,
            this.htmlTextBoxProjectName,
            this.htmlTextBoxChargeName});
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.pageFooterSection1.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.pageFooterSection1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // ReportPageNumberTextBox
            // 
            this.ReportPageNumberTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.975D), Telerik.Reporting.Drawing.Unit.Cm(1.65D));
            this.ReportPageNumberTextBox.Name = "ReportPageNumberTextBox";
            this.ReportPageNumberTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.8D), Telerik.Reporting.Drawing.Unit.Cm(0.7D));
            this.ReportPageNumberTextBox.Style.Color = System.Drawing.Color.Black;
            this.ReportPageNumberTextBox.Style.Font.Bold = false;
            this.ReportPageNumberTextBox.Style.Font.Name = "Segoe UI";
            this.ReportPageNumberTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.ReportPageNumberTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ReportPageNumberTextBox.Value = "Page: {PageNumber}";
            // 
            // textBoxFooterErstelltAm
            // 
            this.textBoxFooterErstelltAm.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.124D), Telerik.Reporting.Drawing.Unit.Cm(0.85D));
            this.textBoxFooterErstelltAm.Name = "textBoxFooterErstelltAm";
            this.textBoxFooterErstelltAm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.651D), Telerik.Reporting.Drawing.Unit.Cm(0.7D));
            this.textBoxFooterErstelltAm.Style.Color = System.Drawing.Color.Black;
            this.textBoxFooterErstelltAm.Style.Font.Italic = true;
            this.textBoxFooterErstelltAm.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxFooterErstelltAm.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFooterErstelltAm.Value = "=Parameters.DatumErstelltAm.Value";
            // 
            // textBoxAuthor
            // 
            this.textBoxAuthor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.975D), Telerik.Reporting.Drawing.Unit.Cm(0.15D));
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.textBoxAuthor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.8D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxAuthor.Style.Color = System.Drawing.Color.Black;
            this.textBoxAuthor.Style.Font.Italic = true;
            this.textBoxAuthor.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxAuthor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAuthor.Value = "=Parameters.AuthorName.Value";
            // 
            // htmlTextBoxHydrometteSerienNummer
            // 
            this.htmlTextBoxHydrometteSerienNummer.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.htmlTextBoxHydrometteSerienNummer.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1.75D));
            this.htmlTextBoxHydrometteSerienNummer.Name = "htmlTextBoxHydrometteSerienNummer";
            this.htmlTextBoxHydrometteSerienNummer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.85D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.htmlTextBoxHydrometteSerienNummer.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.htmlTextBoxHydrometteSerienNummer.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.htmlTextBoxHydrometteSerienNummer.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxHydrometteSerienNummer.Style.Font.Italic = true;
            this.htmlTextBoxHydrometteSerienNummer.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.htmlTextBoxHydrometteSerienNummer.Value = "=Parameters.DeviceSeriennummer.Value";
            // 
            // htmlTextBoxProjectName
            // 
            this.htmlTextBoxProjectName.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.htmlTextBoxProjectName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(0.25D));
            this.htmlTextBoxProjectName.Name = "htmlTextBoxProjectName";
            this.htmlTextBoxProjectName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.7D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.htmlTextBoxProjectName.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.htmlTextBoxProjectName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.htmlTextBoxProjectName.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxProjectName.Style.Font.Italic = true;
            this.htmlTextBoxProjectName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.htmlTextBoxProjectName.Value = "=Parameters.ProjectName.Value";
            // 
            // htmlTextBoxChargeName
            // 
            this.htmlTextBoxChargeName.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.htmlTextBoxChargeName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.htmlTextBoxChargeName.Name = "htmlTextBoxChargeName";
            this.htmlTextBoxChargeName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.7D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.htmlTextBoxChargeName.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.htmlTextBoxChargeName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.htmlTextBoxChargeName.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxChargeName.Style.Font.Italic = true;
            this.htmlTextBoxChargeName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.htmlTextBoxChargeName.Value = "=Parameters.ChargeName.Value";
            // 
            // ChargeBarChartReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "ChargeBarChartReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(17D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
