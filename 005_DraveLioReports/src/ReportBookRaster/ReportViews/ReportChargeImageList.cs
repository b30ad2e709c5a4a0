/*
 * Builds an A4 Telerik report that prints one detail block per record from an object data source.
 * Each block holds a title, a bordered header text, a picture loaded from the record's image path,
 * and a footer text that can grow. The page header and footer show company, customer, author,
 * date, project, charge and device values bound to report parameters. The constructor must call
 * InitializeComponent first, because the later setup calls use the sections and logo box that it
 * creates.
 */
using DraveLio.Reports.Extensions;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using static DraveLio.Reports.ReportHeaderParams;
using static DraveLio.Reports.ReportRasterParams;

namespace DraveLio.Reports.ReportBookRaster.ReportViews
{
	public class ReportChargeImageList : Report
	{
		private PageHeaderSection pageHeaderSection1;
		private DetailSection detail;
		private PageFooterSection pageFooterSection1;

		// Header Section -------------------------------------
		private PictureBox pictureBoxLogo;
		private TextBox textBoxFirmaName;
		private TextBox textBoxKundenName;
		private TextBox textBoxFirmaAdresse;
		private Panel panel1;
		private TextBox textBoxKundenAdresse;

		// Footer Section --------------------------------------
		private TextBox ReportPageNumberTextBox;
		private TextBox textBoxFooterErstelltAm;
		private TextBox textBoxAuthor;
		private HtmlTextBox htmlTextBoxHydrometteSerienNummer;
		private HtmlTextBox htmlTextBoxProjectName;
		private HtmlTextBox htmlTextBoxChargeName;

		// Details Section-------------------------
		private TextBox textBoxDataTableHeader;
		private PictureBox pictureBoxMetaData;
		private TextBox textBoxImageHeader;
		private TextBox textBoxImageFooter;
		/// <summary>
		/// The report calls GetListImportedImages on RasterImageListSource to get its rows. Each
		/// row must expose SummaryTitle, Header, ImagePath and Footer, since the detail items bind
		/// to those fields.
		/// </summary>
		private ObjectDataSource imageListDataSource;

		public ReportChargeImageList()
		{
			//
			// Required for telerik Reporting designer support
			//
			this.InitializeComponent();

			// ###############################################################################################
			// ReportParameter
			// ###############################################################################################   
			// Setting der Report Parameter Headerbereich
			this.InitializeReportComponents();
		}
		#region Component Designer generated code

		// Reportbereiche Parameter laden
		public void InitializeReportComponents()
		{

			// Header Section                  
			this.ReportParameters.InitializeReportParameters();
			this.ReportParameters.InitializeRasterReportFooterParameters();

			// These section fields are null until InitializeComponent has run, so this call has to
			// come after it.
			this.InitializeBorder(this.pageHeaderSection1, this.detail, this.pageFooterSection1);
			this.pictureBoxLogo.SetPictureBoxImage();

		}

		/// <summary>
		/// Required method for telerik Reporting designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportChargeImageList));
			Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
			this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
			this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
			this.textBoxFirmaName = new Telerik.Reporting.TextBox();
			this.textBoxKundenName = new Telerik.Reporting.TextBox();
			this.textBoxFirmaAdresse = new Telerik.Reporting.TextBox();
			this.panel1 = new Telerik.Reporting.Panel();
			this.textBoxKundenAdresse = new Telerik.Reporting.TextBox();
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
			this.imageListDataSource = new Telerik.Reporting.ObjectDataSource();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((Telerik.Reporting.ReportSectionBase)(this.pageHeaderSection1)).Height = Telerik.Reporting.Drawing.Unit.Cm(3.232D);
			((Telerik.Reporting.ReportItemBase)(this.pageHeaderSection1)).Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pictureBoxLogo,
            this.textBoxFirmaName,
            this.textBoxKundenName,
            this.textBoxFirmaAdresse,
            this.panel1,
            this.textBoxKundenAdresse});
			((Telerik.Reporting.ReportItemBase)(this.pageHeaderSection1)).Name = "pageHeaderSection1";
			((Telerik.Reporting.ReportItemBase)(this.pageHeaderSection1)).Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
			((Telerik.Reporting.ReportItemBase)(this.pageHeaderSection1)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			// 
			// pictureBoxLogo
			// 
			((Telerik.Reporting.ReportItem)(this.pictureBoxLogo)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.8750001192093D), Telerik.Reporting.Drawing.Unit.Cm(0.10000000149011612D));
			this.pictureBoxLogo.MimeType = "image/jpeg";
			((Telerik.Reporting.ReportItemBase)(this.pictureBoxLogo)).Name = "pictureBoxLogo";
			((Telerik.Reporting.ReportItem)(this.pictureBoxLogo)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.9D), Telerik.Reporting.Drawing.Unit.Cm(2.8D));
			this.pictureBoxLogo.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
			this.pictureBoxLogo.Value = resources.GetObject("pictureBoxLogo.Value");
			// 
			// textBoxFirmaName
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxFirmaName)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.20000000000000001D), Telerik.Reporting.Drawing.Unit.Cm(0.20000000000000001D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxFirmaName)).Name = "textBoxFirmaName";
			((Telerik.Reporting.ReportItem)(this.textBoxFirmaName)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.699999809265137D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxFirmaName)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxFirmaName)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxFirmaName.Value = "=Parameters.CompanyName.Value";
			// 
			// textBoxKundenName
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxKundenName)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.20000000000000001D), Telerik.Reporting.Drawing.Unit.Cm(1.6000000238418579D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxKundenName)).Name = "textBoxKundenName";
			((Telerik.Reporting.ReportItem)(this.textBoxKundenName)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.699999809265137D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxKundenName)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxKundenName)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxKundenName.Value = "=Parameters.CustomerName.Value";
			// 
			// textBoxFirmaAdresse
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxFirmaAdresse)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.20000000000000001D), Telerik.Reporting.Drawing.Unit.Cm(0.89999997615814209D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxFirmaAdresse)).Name = "textBoxFirmaAdresse";
			((Telerik.Reporting.ReportItem)(this.textBoxFirmaAdresse)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.699999809265137D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxFirmaAdresse)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxFirmaAdresse)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxFirmaAdresse.Value = "=Parameters.CompanyAddress.Value";
			// 
			// panel1
			// 
			((Telerik.Reporting.ReportItem)(this.panel1)).Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
			((Telerik.Reporting.ReportItem)(this.panel1)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.0999999046325684D));
			((Telerik.Reporting.ReportItemBase)(this.panel1)).Name = "panel1";
			((Telerik.Reporting.ReportItem)(this.panel1)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(0.1320000022649765D));
			((Telerik.Reporting.ReportItemBase)(this.panel1)).Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(58)))), ((int)(((byte)(112)))));
			// 
			// textBoxKundenAdresse
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxKundenAdresse)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.20000000000000001D), Telerik.Reporting.Drawing.Unit.Cm(2.2999999523162842D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxKundenAdresse)).Name = "textBoxKundenAdresse";
			((Telerik.Reporting.ReportItem)(this.textBoxKundenAdresse)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.699999809265137D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxKundenAdresse)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxKundenAdresse)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxKundenAdresse.Value = "=Parameters.CustomerAddress.Value";
			// 
			// detail
			// 
			((Telerik.Reporting.ReportSectionBase)(this.detail)).Height = Telerik.Reporting.Drawing.Unit.Cm(20.168048858642578D);
			((Telerik.Reporting.ReportItemBase)(this.detail)).Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDataTableHeader,
            this.pictureBoxMetaData,
            this.textBoxImageHeader,
			 this.textBoxImageFooter});
			((Telerik.Reporting.ReportItemBase)(this.detail)).Name = "detail";
			((Telerik.Reporting.ReportSection)(this.detail)).PageBreak = Telerik.Reporting.PageBreak.None;
            // 
            // textBoxDataTableHeader
            // 
            ((Telerik.Reporting.ReportItem)(this.textBoxDataTableHeader)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0.068000000715255737D));
            ((Telerik.Reporting.ReportItemBase)(this.textBoxDataTableHeader)).Name = "textBoxDataTableHeader";
            ((Telerik.Reporting.ReportItem)(this.textBoxDataTableHeader)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(1.1000000238418579D));
            ((Telerik.Reporting.ReportItemBase)(this.textBoxDataTableHeader)).Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(13D);
            ((Telerik.Reporting.ReportItemBase)(this.textBoxDataTableHeader)).TocText = "=Fields.SummaryTitle";
            this.textBoxDataTableHeader.Value = "=Fields.SummaryTitle";
            // 
            // pictureBoxMetaData
            // 
			((Telerik.Reporting.ReportItem)(this.pictureBoxMetaData)).Anchoring = Telerik.Reporting.AnchoringStyles.Bottom;
			((Telerik.Reporting.ReportItem)(this.pictureBoxMetaData)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.41200041770935059D), Telerik.Reporting.Drawing.Unit.Cm(2.0680000782012939D));
			this.pictureBoxMetaData.MimeType = "";
			((Telerik.Reporting.ReportItemBase)(this.pictureBoxMetaData)).Name = "pictureBoxMetaData";
			((Telerik.Reporting.ReportItem)(this.pictureBoxMetaData)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.174999237060547D), Telerik.Reporting.Drawing.Unit.Cm(15.199999809265137D));
			this.pictureBoxMetaData.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Normal;
			((Telerik.Reporting.ReportItemBase)(this.pictureBoxMetaData)).Style.BorderColor.Default = System.Drawing.Color.LightGray;
			((Telerik.Reporting.ReportItemBase)(this.pictureBoxMetaData)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			((Telerik.Reporting.ReportItemBase)(this.pictureBoxMetaData)).Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.50000005960464478D);
			this.pictureBoxMetaData.Value = "=Fields.ImagePath";
			// 
			// textBoxImageHeader
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxImageHeader)).Anchoring = ((Telerik.Reporting.AnchoringStyles)(((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Left)
            | Telerik.Reporting.AnchoringStyles.Right)));
			((Telerik.Reporting.ReportItem)(this.textBoxImageHeader)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.412D), Telerik.Reporting.Drawing.Unit.Cm(1.268D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Name = "textBoxImageHeader";
			((Telerik.Reporting.ReportItem)(this.textBoxImageHeader)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.174999237060547D), Telerik.Reporting.Drawing.Unit.Cm(0.80000001192092896D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Style.BorderColor.Default = System.Drawing.Color.LightGray;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.50000005960464478D);
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Style.Font.Bold = true;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageHeader)).Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
			this.textBoxImageHeader.Value = "=Fields.Header";
			// 
			// textBoxImageFooter
			// 
			((Telerik.Reporting.TextItemBase)(this.textBoxImageFooter)).CanGrow = true;
			((Telerik.Reporting.TextItemBase)(this.textBoxImageFooter)).CanShrink = true;
			((Telerik.Reporting.ReportItem)(this.textBoxImageFooter)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.41200041770935059D), Telerik.Reporting.Drawing.Unit.Cm(17.268000602722168D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Name = "textBoxImageFooter";
			((Telerik.Reporting.ReportItem)(this.textBoxImageFooter)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.174999237060547D), Telerik.Reporting.Drawing.Unit.Cm(2.7999999523162842D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.BorderColor.Default = System.Drawing.Color.LightGray;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.50000005960464478D);
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.Font.Italic = true;
			((Telerik.Reporting.ReportItemBase)(this.textBoxImageFooter)).Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Cm(0.3D);
			this.textBoxImageFooter.Value = "=Fields.Footer";
			// 
			// pageFooterSection1
			// 
			((Telerik.Reporting.ReportSectionBase)(this.pageFooterSection1)).Height = Telerik.Reporting.Drawing.Unit.Cm(2.5D);
			((Telerik.Reporting.ReportItemBase)(this.pageFooterSection1)).Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
           this.ReportPageNumberTextBox,
            this.textBoxFooterErstelltAm,
            this.textBoxAuthor,
            this.htmlTextBoxHydrometteSerienNummer,
            this.htmlTextBoxProjectName,
            this.htmlTextBoxChargeName});
			((Telerik.Reporting.ReportItemBase)(this.pageFooterSection1)).Name = "pageFooterSection1";
			((Telerik.Reporting.ReportItemBase)(this.pageFooterSection1)).Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
			((Telerik.Reporting.ReportItemBase)(this.pageFooterSection1)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			// 
			// ReportPageNumberTextBox
			// 
			((Telerik.Reporting.ReportItem)(this.ReportPageNumberTextBox)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.975D), Telerik.Reporting.Drawing.Unit.Cm(1.6499999761581421D));
			((Telerik.Reporting.ReportItemBase)(this.ReportPageNumberTextBox)).Name = "ReportPageNumberTextBox";
			((Telerik.Reporting.ReportItem)(this.ReportPageNumberTextBox)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.8000006675720215D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
			((Telerik.Reporting.ReportItemBase)(this.ReportPageNumberTextBox)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.ReportPageNumberTextBox)).Style.Font.Bold = false;
			((Telerik.Reporting.ReportItemBase)(this.ReportPageNumberTextBox)).Style.Font.Name = "Segoe UI";
			((Telerik.Reporting.ReportItemBase)(this.ReportPageNumberTextBox)).Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
			((Telerik.Reporting.ReportItemBase)(this.ReportPageNumberTextBox)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.ReportPageNumberTextBox.Value = "Page: {PageNumber}";
			// 
			// textBoxFooterErstelltAm
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxFooterErstelltAm)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.1240005493164062D), Telerik.Reporting.Drawing.Unit.Cm(0.84999996423721313D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxFooterErstelltAm)).Name = "textBoxFooterErstelltAm";
			((Telerik.Reporting.ReportItem)(this.textBoxFooterErstelltAm)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.6510000228881836D), Telerik.Reporting.Drawing.Unit.Cm(0.69999998807907104D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxFooterErstelltAm)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxFooterErstelltAm)).Style.Font.Italic = true;
			((Telerik.Reporting.ReportItemBase)(this.textBoxFooterErstelltAm)).Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
			((Telerik.Reporting.ReportItemBase)(this.textBoxFooterErstelltAm)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxFooterErstelltAm.Value = "=Parameters.DatumErstelltAm.Value";
			// 
			// textBoxAuthor
			// 
			((Telerik.Reporting.ReportItem)(this.textBoxAuthor)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.9749994277954102D), Telerik.Reporting.Drawing.Unit.Cm(0.15000000596046448D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxAuthor)).Name = "textBoxAuthor";
			((Telerik.Reporting.ReportItem)(this.textBoxAuthor)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.8000006675720215D), Telerik.Reporting.Drawing.Unit.Cm(0.60000002384185791D));
			((Telerik.Reporting.ReportItemBase)(this.textBoxAuthor)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.textBoxAuthor)).Style.Font.Italic = true;
			((Telerik.Reporting.ReportItemBase)(this.textBoxAuthor)).Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
			((Telerik.Reporting.ReportItemBase)(this.textBoxAuthor)).Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxAuthor.Value = "=Parameters.AuthorName.Value";
			// 
			// htmlTextBoxHydrometteSerienNummer
			// 
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxHydrometteSerienNummer)).Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxHydrometteSerienNummer)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2249999940395355D), Telerik.Reporting.Drawing.Unit.Cm(1.75D));
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxHydrometteSerienNummer)).Name = "htmlTextBoxHydrometteSerienNummer";
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxHydrometteSerienNummer)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.850000381469727D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxHydrometteSerienNummer)).Style.BorderColor.Default = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxHydrometteSerienNummer)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxHydrometteSerienNummer)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxHydrometteSerienNummer)).Style.Font.Italic = true;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxHydrometteSerienNummer)).Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
			this.htmlTextBoxHydrometteSerienNummer.Value = "=Parameters.DeviceSeriennummer.Value";
			// 
			// htmlTextBoxProjectName
			// 
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxProjectName)).Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxProjectName)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2249999940395355D), Telerik.Reporting.Drawing.Unit.Cm(0.25D));
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxProjectName)).Name = "htmlTextBoxProjectName";
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxProjectName)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.6999998092651367D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxProjectName)).Style.BorderColor.Default = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxProjectName)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxProjectName)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxProjectName)).Style.Font.Italic = true;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxProjectName)).Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
			this.htmlTextBoxProjectName.Value = "=Parameters.ProjectName.Value";
			// 
			// htmlTextBoxChargeName
			// 
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxChargeName)).Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxChargeName)).Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2249999940395355D), Telerik.Reporting.Drawing.Unit.Cm(1D));
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxChargeName)).Name = "htmlTextBoxChargeName";
			((Telerik.Reporting.ReportItem)(this.htmlTextBoxChargeName)).Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.6999998092651367D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxChargeName)).Style.BorderColor.Default = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxChargeName)).Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxChargeName)).Style.Color = System.Drawing.Color.Black;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxChargeName)).Style.Font.Italic = true;
			((Telerik.Reporting.ReportItemBase)(this.htmlTextBoxChargeName)).Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
			this.htmlTextBoxChargeName.Value = "=Parameters.ChargeName.Value";
			// 
			// imageListDataSource
			// 
			this.imageListDataSource.DataMember = "GetListImportedImages";
			this.imageListDataSource.DataSource = typeof(DraveLio.Reports.ReportBookRaster.DataSource.RasterImageListSource);
			((Telerik.Reporting.DataSource)(this.imageListDataSource)).Name = "imageListDataSource";
			// 
			// ReportChargeImageList
			// 
			this.DataSource = this.imageListDataSource;
			this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
           this.pageFooterSection1 });
			this.Name = "ReportChargeImageList";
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
