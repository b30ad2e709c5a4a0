/*
 * Lays out an A4 report that prints one detail block per item returned by GetListImportedImages on
 * RasterSingleBatchMessdaten: a title, a captioned image, a statistics line and a footer note.
 * Around each block sit a page header with company and customer parameters and a page footer with
 * author, date, project, charge, device serial and page number.
 */
using DraveLio.Reports.ReportBookRaster.DataSource;
using DraveLio.Reports.Extensions;
using System.Collections.Generic;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.ReportBookRaster.ReportViews
{
    public class ReportSingleBatchMessdaten : Telerik.Reporting.Report
    {
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        private PictureBox pictureBoxLogo;
        private TextBox textBoxFirmaName;
        private TextBox textBoxKundenName;
        private TextBox textBoxFirmaAdresse;
        private Panel panel1;
        private TextBox textBoxKundenAdresse;
        private TextBox ReportPageNumberTextBox;
        private TextBox textBoxFooterErstelltAm;
        private TextBox textBoxAuthor;
        private HtmlTextBox htmlTextBoxHydrometteSerienNummer;
        private HtmlTextBox htmlTextBoxProjectName;
        private HtmlTextBox htmlTextBoxChargeName;
        private TextBox textBoxDataTableHeader;
        private PictureBox pictureBoxMetaData;
        private TextBox textBoxImageHeader;
        /// <summary>
        /// Each item from this source must expose SummaryTitle, SummaryTitleToc, ImagePath, Header,
        /// Footer and StatisticsSummary for the detail expressions.
        /// </summary>
        private ObjectDataSource singleChargeDataSource;
        private TextBox textBoxImageFooter;
        private TextBox textBox2;

        public ReportSingleBatchMessdaten()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the sections and picture box this
            // step uses.
            InitializeReportComponents();
            
        }

        private void InitializeReportComponents()
        {
            // Header and footer boxes bind to Parameters expressions, so those parameters must be
            // registered before rendering.
            ReportHeaderParams.InitializeReportParameters(ReportParameters);

            ReportRasterParams.InitializeRasterReportFooterParameters(ReportParameters);

            ReportHeaderParams.InitializeBorder(this, pageHeaderSection1, detail, pageFooterSection1);

            pictureBoxLogo.SetPictureBoxImage();

            DataSource = singleChargeDataSource;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSingleBatchMessdaten));
            StyleRule styleRule1 = new StyleRule();
            pageHeaderSection1 = new PageHeaderSection();
            pictureBoxLogo = new PictureBox();
            textBoxFirmaName = new TextBox();
            textBoxKundenName = new TextBox();
            textBoxFirmaAdresse = new TextBox();
            panel1 = new Panel();
            textBoxKundenAdresse = new TextBox();
            detail = new DetailSection();
            textBoxDataTableHeader = new TextBox();
            pictureBoxMetaData = new PictureBox();
            textBoxImageHeader = new TextBox();
            textBoxImageFooter = new TextBox();
            textBox2 = new TextBox();
            pageFooterSection1 = new PageFooterSection();
            ReportPageNumberTextBox = new TextBox();
            textBoxFooterErstelltAm = new TextBox();
            textBoxAuthor = new TextBox();
            htmlTextBoxHydrometteSerienNummer = new HtmlTextBox();
            htmlTextBoxProjectName = new HtmlTextBox();
            htmlTextBoxChargeName = new HtmlTextBox();
            singleChargeDataSource = new ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // pageHeaderSection1
            // 
            pageHeaderSection1.Height = Unit.Cm(3.132D);
            pageHeaderSection1.Items.AddRange(new ReportItemBase[] {
                pictureBoxLogo,
                textBoxFirmaName,
                textBoxKundenName,
                textBoxFirmaAdresse,
                panel1,
                textBoxKundenAdresse});
            pageHeaderSection1.Name = "pageHeaderSection1";
            pageHeaderSection1.Style.BorderColor.Default = System.Drawing.Color.FromArgb(66, 139, 202);
            pageHeaderSection1.Style.BorderStyle.Default = BorderType.Dashed;
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Location = new PointU(Unit.Cm(13.775D), Unit.Cm(0.1D));
            pictureBoxLogo.MimeType = "image/jpeg";
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new SizeU(Unit.Cm(2.9D), Unit.Cm(2.8D));
            pictureBoxLogo.Sizing = ImageSizeMode.ScaleProportional;
            pictureBoxLogo.Value = resources.GetObject("pictureBoxLogo.Value");
            // 
            // textBoxFirmaName
            // 
            textBoxFirmaName.Location = new PointU(Unit.Cm(0.1D), Unit.Cm(0.2D));
            textBoxFirmaName.Name = "textBoxFirmaName";
            textBoxFirmaName.Size = new SizeU(Unit.Cm(12.7D), Unit.Cm(0.6D));
            textBoxFirmaName.Style.Color = System.Drawing.Color.Black;
            textBoxFirmaName.Style.VerticalAlign = VerticalAlign.Middle;
            textBoxFirmaName.Value = "=Parameters.CompanyName.Value";
            // 
            // textBoxKundenName
            // 
            textBoxKundenName.Location = new PointU(Unit.Cm(0.1D), Unit.Cm(1.6D));
            textBoxKundenName.Name = "textBoxKundenName";
            textBoxKundenName.Size = new SizeU(Unit.Cm(12.7D), Unit.Cm(0.6D));
            textBoxKundenName.Style.Color = System.Drawing.Color.Black;
            textBoxKundenName.Style.VerticalAlign = VerticalAlign.Middle;
            textBoxKundenName.Value = "=Parameters.CustomerName.Value";
            // 
            // textBoxFirmaAdresse
            // 
            textBoxFirmaAdresse.Location = new PointU(Unit.Cm(0.1D), Unit.Cm(0.9D));
            textBoxFirmaAdresse.Name = "textBoxFirmaAdresse";
            textBoxFirmaAdresse.Size = new SizeU(Unit.Cm(12.7D), Unit.Cm(0.6D));
            textBoxFirmaAdresse.Style.Color = System.Drawing.Color.Black;
            textBoxFirmaAdresse.Style.VerticalAlign = VerticalAlign.Middle;
            textBoxFirmaAdresse.Value = "=Parameters.CompanyAddress.Value";
            // 
            // panel1
            // 
            panel1.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            panel1.Location = new PointU(Unit.Cm(0D), Unit.Cm(3D));
            panel1.Name = "panel1";
            panel1.Size = new SizeU(Unit.Cm(17D), Unit.Cm(0.132D));
            panel1.Style.BackgroundColor = System.Drawing.Color.FromArgb(28, 58, 112);
            // 
            // textBoxKundenAdresse
            // 
            textBoxKundenAdresse.Location = new PointU(Unit.Cm(0.1D), Unit.Cm(2.3D));
            textBoxKundenAdresse.Name = "textBoxKundenAdresse";
            textBoxKundenAdresse.Size = new SizeU(Unit.Cm(12.7D), Unit.Cm(0.6D));
            textBoxKundenAdresse.Style.Color = System.Drawing.Color.Black;
            textBoxKundenAdresse.Style.VerticalAlign = VerticalAlign.Middle;
            textBoxKundenAdresse.Value = "=Parameters.CustomerAddress.Value";
            // 
            // detail
            // 
            detail.CanShrink = false;
            detail.Height = Unit.Cm(17.268D);
            detail.Items.AddRange(new ReportItemBase[] {
                textBoxDataTableHeader,
                pictureBoxMetaData,
                textBoxImageHeader,
                textBoxImageFooter,
                textBox2});
            detail.Name = "detail";
            detail.PageBreak = PageBreak.None;
            // 
            // textBoxDataTableHeader
            // 
            textBoxDataTableHeader.Location = new PointU(Unit.Cm(0D), Unit.Cm(0.135D));
            textBoxDataTableHeader.Name = "textBoxDataTableHeader";
            textBoxDataTableHeader.Size = new SizeU(Unit.Cm(17D), Unit.Cm(1.1D));
            textBoxDataTableHeader.Style.Font.Size = Unit.Point(13D);
            textBoxDataTableHeader.TocText = "=Fields.SummaryTitleToc";
            textBoxDataTableHeader.Value = "=Fields.SummaryTitle";
            // 
            // pictureBoxMetaData
            // 
            pictureBoxMetaData.Anchoring = AnchoringStyles.Top | AnchoringStyles.Left | AnchoringStyles.Right;
            pictureBoxMetaData.Location = new PointU(Unit.Cm(0.412D), Unit.Cm(2.468D));
            pictureBoxMetaData.MimeType = "";
            pictureBoxMetaData.Name = "pictureBoxMetaData";
            pictureBoxMetaData.Size = new SizeU(Unit.Cm(16.175D), Unit.Cm(11.9D));
            pictureBoxMetaData.Sizing = ImageSizeMode.ScaleProportional;
            pictureBoxMetaData.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            pictureBoxMetaData.Style.BorderStyle.Default = BorderType.Dashed;
            pictureBoxMetaData.Style.BorderWidth.Default = Unit.Point(0.5D);
            pictureBoxMetaData.Value = "=Fields.ImagePath";
            // 
            // textBoxImageHeader
            // 
            textBoxImageHeader.Anchoring = AnchoringStyles.Top | AnchoringStyles.Left | AnchoringStyles.Right;
            textBoxImageHeader.Location = new PointU(Unit.Cm(0.412D), Unit.Cm(1.568D));
            textBoxImageHeader.Name = "textBoxImageHeader";
            textBoxImageHeader.Size = new SizeU(Unit.Cm(16.175D), Unit.Cm(0.8D));
            textBoxImageHeader.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            textBoxImageHeader.Style.BorderStyle.Default = BorderType.Dashed;
            textBoxImageHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            textBoxImageHeader.Style.Font.Bold = true;
            textBoxImageHeader.Style.Padding.Bottom = Unit.Point(2D);
            textBoxImageHeader.Style.Padding.Top = Unit.Point(2D);
            textBoxImageHeader.Value = "=Fields.Header";
            // 
            // textBoxImageFooter
            // 
            textBoxImageFooter.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            textBoxImageFooter.CanGrow = true;
            textBoxImageFooter.CanShrink = true;
            textBoxImageFooter.Format = "";
            textBoxImageFooter.Location = new PointU(Unit.Cm(0.412D), Unit.Cm(15.268D));
            textBoxImageFooter.Name = "textBoxImageFooter";
            textBoxImageFooter.Size = new SizeU(Unit.Cm(16.175D), Unit.Cm(1.9D));
            textBoxImageFooter.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            textBoxImageFooter.Style.BorderStyle.Default = BorderType.Dashed;
            textBoxImageFooter.Style.BorderWidth.Default = Unit.Point(0D);
            textBoxImageFooter.Style.Color = System.Drawing.Color.Black;
            textBoxImageFooter.Style.Font.Italic = true;
            textBoxImageFooter.Style.Font.Name = "Consolas";
            textBoxImageFooter.Style.Font.Size = Unit.Point(5.5D);
            textBoxImageFooter.Style.Font.Strikeout = false;
            textBoxImageFooter.Style.LineColor = System.Drawing.Color.BlanchedAlmond;
            textBoxImageFooter.Style.LineStyle = LineStyle.Dashed;
            textBoxImageFooter.Style.Padding.Left = Unit.Point(6D);
            textBoxImageFooter.Style.Padding.Right = Unit.Point(1D);
            textBoxImageFooter.Style.Padding.Top = Unit.Point(5D);
            textBoxImageFooter.Style.TextAlign = HorizontalAlign.Justify;
            textBoxImageFooter.Style.VerticalAlign = VerticalAlign.Top;
            textBoxImageFooter.Value = "=Fields.Footer";
            // 
            // textBox2
            // 
            textBox2.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            textBox2.CanGrow = false;
            textBox2.CanShrink = true;
            textBox2.Location = new PointU(Unit.Cm(0.412D), Unit.Cm(14.768D));
            textBox2.Name = "textBox2";
            textBox2.Size = new SizeU(Unit.Cm(16.175D), Unit.Cm(0.4D));
            textBox2.Style.Font.Bold = true;
            textBox2.Style.Font.Size = Unit.Point(8D);
            textBox2.Value = "=Fields.StatisticsSummary";
            // 
            // pageFooterSection1
            // 
            pageFooterSection1.Height = Unit.Cm(2.5D);
            pageFooterSection1.Items.AddRange(new ReportItemBase[] {
                ReportPageNumberTextBox,
                textBoxFooterErstelltAm,
                textBoxAuthor,
                htmlTextBoxHydrometteSerienNummer,
                htmlTextBoxProjectName,
                htmlTextBoxChargeName});
            pageFooterSection1.Name = "pageFooterSection1";
            pageFooterSection1.Style.BorderColor.Default = System.Drawing.Color.FromArgb(66, 139, 202);
            pageFooterSection1.Style.BorderStyle.Default = BorderType.Dashed;
            // 
            // ReportPageNumberTextBox
            // 
            ReportPageNumberTextBox.Location = new PointU(Unit.Cm(11.6D), Unit.Cm(1.65D));
            ReportPageNumberTextBox.Name = "ReportPageNumberTextBox";
            ReportPageNumberTextBox.Size = new SizeU(Unit.Cm(5.175D), Unit.Cm(0.7D));
            ReportPageNumberTextBox.Style.Color = System.Drawing.Color.Black;
            ReportPageNumberTextBox.Style.Font.Bold = false;
            ReportPageNumberTextBox.Style.Font.Name = "Segoe UI";
            ReportPageNumberTextBox.Style.TextAlign = HorizontalAlign.Right;
            ReportPageNumberTextBox.Style.VerticalAlign = VerticalAlign.Middle;
            ReportPageNumberTextBox.Value = "Page: {PageNumber}";
            // 
            // textBoxFooterErstelltAm
            // 
            textBoxFooterErstelltAm.Location = new PointU(Unit.Cm(9.124D), Unit.Cm(0.85D));
            textBoxFooterErstelltAm.Name = "textBoxFooterErstelltAm";
            textBoxFooterErstelltAm.Size = new SizeU(Unit.Cm(7.651D), Unit.Cm(0.7D));
            textBoxFooterErstelltAm.Style.Color = System.Drawing.Color.Black;
            textBoxFooterErstelltAm.Style.Font.Italic = true;
            textBoxFooterErstelltAm.Style.TextAlign = HorizontalAlign.Right;
            textBoxFooterErstelltAm.Style.VerticalAlign = VerticalAlign.Middle;
            textBoxFooterErstelltAm.Value = "=Parameters.DatumErstelltAm.Value";
            // 
            // textBoxAuthor
            // 
            textBoxAuthor.Location = new PointU(Unit.Cm(9.975D), Unit.Cm(0.15D));
            textBoxAuthor.Name = "textBoxAuthor";
            textBoxAuthor.Size = new SizeU(Unit.Cm(6.8D), Unit.Cm(0.6D));
            textBoxAuthor.Style.Color = System.Drawing.Color.Black;
            textBoxAuthor.Style.Font.Italic = true;
            textBoxAuthor.Style.TextAlign = HorizontalAlign.Right;
            textBoxAuthor.Style.VerticalAlign = VerticalAlign.Middle;
            textBoxAuthor.Value = "=Parameters.AuthorName.Value";
            // 
            // htmlTextBoxHydrometteSerienNummer
            // 
            htmlTextBoxHydrometteSerienNummer.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            htmlTextBoxHydrometteSerienNummer.Location = new PointU(Unit.Cm(0.225D), Unit.Cm(1.75D));
            htmlTextBoxHydrometteSerienNummer.Name = "htmlTextBoxHydrometteSerienNummer";
            htmlTextBoxHydrometteSerienNummer.Size = new SizeU(Unit.Cm(11.075D), Unit.Cm(0.5D));
            htmlTextBoxHydrometteSerienNummer.Style.BorderColor.Default = System.Drawing.Color.Black;
            htmlTextBoxHydrometteSerienNummer.Style.BorderStyle.Default = BorderType.Solid;
            htmlTextBoxHydrometteSerienNummer.Style.Color = System.Drawing.Color.Black;
            htmlTextBoxHydrometteSerienNummer.Style.Font.Italic = true;
            htmlTextBoxHydrometteSerienNummer.Style.Font.Size = Unit.Point(9D);
            htmlTextBoxHydrometteSerienNummer.Value = "=Parameters.DeviceSeriennummer.Value";
            // 
            // htmlTextBoxProjectName
            // 
            htmlTextBoxProjectName.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            htmlTextBoxProjectName.Location = new PointU(Unit.Cm(0.225D), Unit.Cm(0.25D));
            htmlTextBoxProjectName.Name = "htmlTextBoxProjectName";
            htmlTextBoxProjectName.Size = new SizeU(Unit.Cm(8.7D), Unit.Cm(0.5D));
            htmlTextBoxProjectName.Style.BorderColor.Default = System.Drawing.Color.Black;
            htmlTextBoxProjectName.Style.BorderStyle.Default = BorderType.Solid;
            htmlTextBoxProjectName.Style.Color = System.Drawing.Color.Black;
            htmlTextBoxProjectName.Style.Font.Italic = true;
            htmlTextBoxProjectName.Style.Font.Size = Unit.Point(9D);
            htmlTextBoxProjectName.Value = "=Parameters.ProjectName.Value";
            // 
            // htmlTextBoxChargeName
            // 
            htmlTextBoxChargeName.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            htmlTextBoxChargeName.Location = new PointU(Unit.Cm(0.225D), Unit.Cm(1D));
            htmlTextBoxChargeName.Name = "htmlTextBoxChargeName";
            htmlTextBoxChargeName.Size = new SizeU(Unit.Cm(8.7D), Unit.Cm(0.5D));
            htmlTextBoxChargeName.Style.BorderColor.Default = System.Drawing.Color.Black;
            htmlTextBoxChargeName.Style.BorderStyle.Default = BorderType.Solid;
            htmlTextBoxChargeName.Style.Color = System.Drawing.Color.Black;
            htmlTextBoxChargeName.Style.Font.Italic = true;
            htmlTextBoxChargeName.Style.Font.Size = Unit.Point(9D);
            htmlTextBoxChargeName.Value = "=Parameters.ChargeName.Value";
            // 
            // singleChargeDataSource
            // 
            singleChargeDataSource.DataMember = "GetListImportedImages";
            singleChargeDataSource.DataSource = typeof(RasterSingleBatchMessdaten);
            singleChargeDataSource.Name = "singleChargeDataSource";
            // 
            // ReportSingleBatchMessdaten
            // 
            DataSource = singleChargeDataSource;
            Items.AddRange(new ReportItemBase[] {
                pageHeaderSection1,
                detail,
                pageFooterSection1});
            Name = "ReportSingleBatchMessdaten";
            PageSettings.Margins = new MarginsU(Unit.Mm(20D), Unit.Mm(20D), Unit.Mm(20D), Unit.Mm(20D));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            styleRule1.Selectors.AddRange(new ISelector[] {
                new TypeSelector(typeof(TextItemBase)),
                new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            StyleSheet.AddRange(new StyleRule[] {
                styleRule1});
            Width = Unit.Cm(17D);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
