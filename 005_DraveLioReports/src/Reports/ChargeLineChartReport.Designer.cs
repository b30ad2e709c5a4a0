using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.XmlSerialization;

namespace DraveLio.Reports.Reports
{
    public partial class ChargeLineChartReport : Telerik.Reporting.Report
    {
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.PictureBox pictureBoxLogo;
        private Telerik.Reporting.TextBox textBoxFirmaName;
        private Telerik.Reporting.TextBox textBoxKundenName;
        private Telerik.Reporting.TextBox textBoxKundenAdresse;
        private Telerik.Reporting.TextBox textBoxFirmaAdresse;
        private Telerik.Reporting.TextBox ReportPageNumberTextBox;
        private Telerik.Reporting.TextBox textBoxFooterErstelltAm;
        private Telerik.Reporting.TextBox textBoxAuthor;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxHydrometteSerienNummer;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxProjectName;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxChargeName;
        private Telerik.Reporting.TextBox textBoxDataTableHeader;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.PictureBox pictureBoxMetaData;
        private Telerik.Reporting.TextBox textBoxImageHeader;
        private Telerik.Reporting.TextBox textBoxImageFooter;

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeLineChartReport));
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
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
            this.textBoxImageFooter = new Telerik.Reporting.TextBox();
            this.textBoxImageHeader = new Telerik.Reporting.TextBox();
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
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.432D);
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
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.875D), Telerik.Reporting.Drawing.Unit.Cm(0.35D));
            this.pictureBoxLogo.MimeType = "image/jpeg";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.9D), Telerik.Reporting.Drawing.Unit.Cm(2.8D));
            this.pictureBoxLogo.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            // 
            // textBoxFirmaName
            // 
            this.textBoxFirmaName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(0.45D));
            this.textBoxFirmaName.Name = "textBoxFirmaName";
            this.textBoxFirmaName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxFirmaName.Style.Color = System.Drawing.Color.Black;
            this.textBoxFirmaName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFirmaName.Value = "=Parameters.CompanyName.Value";
            // 
            // textBoxKundenName
            // 
            this.textBoxKundenName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1.85D));
            this.textBoxKundenName.Name = "textBoxKundenName";
            this.textBoxKundenName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxKundenName.Style.Color = System.Drawing.Color.Black;
            this.textBoxKundenName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxKundenName.Value = "=Parameters.CustomerName.Value";
            // 
            // textBoxKundenAdresse
            // 
            this.textBoxKundenAdresse.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(2.55D));
            this.textBoxKundenAdresse.Name = "textBoxKundenAdresse";
            this.textBoxKundenAdresse.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxKundenAdresse.Style.Color = System.Drawing.Color.Black;
            this.textBoxKundenAdresse.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxKundenAdresse.Value = "=Parameters.CustomerAddress.Value";
            // 
            // textBoxFirmaAdresse
            // 
            this.textBoxFirmaAdresse.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1.15D));
            this.textBoxFirmaAdresse.Name = "textBoxFirmaAdresse";
            this.textBoxFirmaAdresse.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            this.textBoxFirmaAdresse.Style.Color = System.Drawing.Color.Black;
            this.textBoxFirmaAdresse.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFirmaAdresse.Value = "=Parameters.CompanyAddress.Value";
            // 
            // panel1
            // 
            this.panel1.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.3D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(0.132D));
            this.panel1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(58)))), ((int)(((byte)(112)))));
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(18.468D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDataTableHeader,
            this.pictureBoxMetaData,
            this.textBoxImageFooter,
            this.textBoxImageHeader});
            this.detail.Name = "detail";
            this.detail.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.detail.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            // 
            // textBoxDataTableHeader
            // 
            this.textBoxDataTableHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2D), Telerik.Reporting.Drawing.Unit.Cm(0.168D));
            this.textBoxDataTableHeader.Name = "textBoxDataTableHeader";
            this.textBoxDataTableHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.55D), Telerik.Reporting.Drawing.Unit.Cm(1.1D));
            this.textBoxDataTableHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(20D);
            this.textBoxDataTableHeader.TocText = "";
            this.textBoxDataTableHeader.Value = "=Parameters.LineChartHeader.Value";
            // 
            // pictureBoxMetaData
            // 
            this.pictureBoxMetaData.Anchoring = ((Telerik.Reporting.AnchoringStyles)(((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Left)
            | Telerik.Reporting.AnchoringStyles.Right)));
            this.pictureBoxMetaData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(3.068D));
            this.pictureBoxMetaData.MimeType = "";
            this.pictureBoxMetaData.Name = "pictureBoxMetaData";
            this.pictureBoxMetaData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.175D), Telerik.Reporting.Drawing.Unit.Cm(11.3D));
            this.pictureBoxMetaData.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.BestFit;
            this.pictureBoxMetaData.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            this.pictureBoxMetaData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBoxMetaData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.pictureBoxMetaData.Value = "=Parameters.LineChartImagePath.Value";
            // 
            // textBoxImageFooter
            // 
            this.textBoxImageFooter.Anchoring = ((Telerik.Reporting.AnchoringStyles)(((Telerik.Reporting.AnchoringStyles.Right | Telerik.Reporting.AnchoringStyles.Bottom)
            | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxImageFooter.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(14.368D));
            this.textBoxImageFooter.Name = "textBoxImageFooter";
            this.textBoxImageFooter.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.175D), Telerik.Reporting.Drawing.Unit.Cm(3.8D));
            this.textBoxImageFooter.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            this.textBoxImageFooter.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxImageFooter.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxImageFooter.Style.Color = System.Drawing.Color.Black;
            this.textBoxImageFooter.Style.Font.Italic = true;
            this.textBoxImageFooter.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.3D);
            this.textBoxImageFooter.Value = "=Parameters.LineChartImageFooter.Value";
            // 
            // textBoxImageHeader
            // 
            this.textBoxImageHeader.Anchoring = ((Telerik.Reporting.AnchoringStyles)(((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Right)
            | Telerik.Reporting.AnchoringStyles.Left)));
            this.textBoxImageHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(2.268D));
            this.textBoxImageHeader.Name = "textBoxImageHeader";
            this.textBoxImageHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.175D), Telerik.Reporting.Drawing.Unit.Cm(0.8D));
            this.textBoxImageHeader.Style.BorderColor.Default = System.Drawing.Color.LightGray;
            this.textBoxImageHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxImageHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBoxImageHeader.Style.Font.Bold = true;
            this.textBoxImageHeader.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBoxImageHeader.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.textBoxImageHeader.Value = "=Parameters.LineChartImageHeader.Value";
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
            // ChargeLineChartReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "ChargeLineChartReport";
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
        #endregion
    }
}
