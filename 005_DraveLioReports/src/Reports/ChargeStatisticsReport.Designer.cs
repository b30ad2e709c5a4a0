namespace DraveLio.Reports.Reports
{
    partial class ChargeStatisticsReport
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeStatisticsReport));
            Telerik.Reporting.TableGroup materialId = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup mittelWert = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup standardAbweichung = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup minimumValue = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup maximumValue = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup anzahlMesswerte = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup materialUnit = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.DescendantSelector descendantSelector1 = new Telerik.Reporting.Drawing.DescendantSelector();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.DescendantSelector descendantSelector2 = new Telerik.Reporting.Drawing.DescendantSelector();
            this.textBoxColumn01 = new Telerik.Reporting.TextBox();
            this.textBoxColumn02 = new Telerik.Reporting.TextBox();
            this.textBoxColumn03 = new Telerik.Reporting.TextBox();
            this.textBoxColumn04 = new Telerik.Reporting.TextBox();
            this.textBoxColumn05 = new Telerik.Reporting.TextBox();
            this.textBoxColumn06 = new Telerik.Reporting.TextBox();
            this.textBoxColumn07 = new Telerik.Reporting.TextBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.pictureBoxLogo = new Telerik.Reporting.PictureBox();
            this.textBoxFirmaName = new Telerik.Reporting.TextBox();
            this.textBoxKundenName = new Telerik.Reporting.TextBox();
            this.textBoxKundenAdresse = new Telerik.Reporting.TextBox();
            this.textBoxFirmaAdresse = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBoxHeaderChargeBeschreibung = new Telerik.Reporting.TextBox();
            this.htmlTextBox2 = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBox1 = new Telerik.Reporting.HtmlTextBox();
            this.table1 = new Telerik.Reporting.Table();
            this.textBoxRow01 = new Telerik.Reporting.TextBox();
            this.textBoxRow02 = new Telerik.Reporting.TextBox();
            this.textBoxRow03 = new Telerik.Reporting.TextBox();
            this.textBoxRow04 = new Telerik.Reporting.TextBox();
            this.textBoxRow05 = new Telerik.Reporting.TextBox();
            this.textBoxRow06 = new Telerik.Reporting.TextBox();
            this.textBoxRow07 = new Telerik.Reporting.TextBox();
            this.messDatenStatisticsDataSource = new Telerik.Reporting.ObjectDataSource();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.ReportPageNumberTextBox = new Telerik.Reporting.TextBox();
            this.textBoxFooterErstelltAm = new Telerik.Reporting.TextBox();
            this.textBoxAuthor = new Telerik.Reporting.TextBox();
            this.htmlTextBoxHydrometteSerienNummer = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxProjectName = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxChargeName = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // textBoxColumn01
            //
            this.textBoxColumn01.Name = "textBoxColumn01";
            this.textBoxColumn01.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn01.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn01.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn01.StyleName = "Corporate.TableHeader";
            this.textBoxColumn01.Value = "=Parameters.ParamMatId.Value";
            //
            // textBoxColumn02
            //
            this.textBoxColumn02.Name = "textBoxColumn02";
            this.textBoxColumn02.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn02.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn02.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn02.StyleName = "Corporate.TableHeader";
            this.textBoxColumn02.Value = "=Parameters.ParamMean.Value";
            //
            // textBoxColumn03
            //
            this.textBoxColumn03.Name = "textBoxColumn03";
            this.textBoxColumn03.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn03.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn03.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn03.StyleName = "Corporate.TableHeader";
            this.textBoxColumn03.Value = "=Parameters.ParamStandardDev.Value";
            //
            // textBoxColumn04
            //
            this.textBoxColumn04.Name = "textBoxColumn04";
            this.textBoxColumn04.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn04.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn04.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn04.StyleName = "Corporate.TableHeader";
            this.textBoxColumn04.Value = "=Parameters.ParamMin.Value";
            //
            // textBoxColumn05
            //
            this.textBoxColumn05.Name = "textBoxColumn05";
            this.textBoxColumn05.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn05.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn05.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn05.StyleName = "Corporate.TableHeader";
            this.textBoxColumn05.Value = "=Parameters.ParamMax.Value";
            //
            // textBoxColumn06
            //
            this.textBoxColumn06.Name = "textBoxColumn06";
            this.textBoxColumn06.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn06.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn06.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn06.StyleName = "Corporate.TableHeader";
            this.textBoxColumn06.Value = "=Parameters.ParamCountMess.Value";
            //
            // textBoxColumn07
            //
            this.textBoxColumn07.Name = "textBoxColumn07";
            this.textBoxColumn07.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxColumn07.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxColumn07.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxColumn07.StyleName = "Corporate.TableHeader";
            this.textBoxColumn07.Value = "=Parameters.ParamUnit.Value";
            //
            // pageHeaderSection1
            //
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(3.232D);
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
            this.pictureBoxLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.875D), Telerik.Reporting.Drawing.Unit.Cm(0.2D));
            this.pictureBoxLogo.MimeType = "image/jpeg";
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.9D), Telerik.Reporting.Drawing.Unit.Cm(2.8D));
            this.pictureBoxLogo.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBoxLogo.Value = ((object)(resources.GetObject("pictureBoxLogo.Value")));
            //
            // textBoxFirmaName
            //
            this.textBoxFirmaName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            this.textBoxFirmaName.Name = "textBoxFirmaName";
            this.textBoxFirmaName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.70D), Telerik.Reporting.Drawing.Unit.Cm(0.60D));
            this.textBoxFirmaName.Style.Color = System.Drawing.Color.Black;
            this.textBoxFirmaName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFirmaName.Value = "=Parameters.CompanyName.Value";
            //
            // textBoxKundenName
            //
            this.textBoxKundenName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1.7D));
            this.textBoxKundenName.Name = "textBoxKundenName";
            this.textBoxKundenName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.70D), Telerik.Reporting.Drawing.Unit.Cm(0.60D));
            this.textBoxKundenName.Style.Color = System.Drawing.Color.Black;
            this.textBoxKundenName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxKundenName.Value = "=Parameters.CustomerName.Value";
            //
            // textBoxKundenAdresse
            //
            this.textBoxKundenAdresse.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(2.4D));
            this.textBoxKundenAdresse.Name = "textBoxKundenAdresse";
            this.textBoxKundenAdresse.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.70D), Telerik.Reporting.Drawing.Unit.Cm(0.60D));
            this.textBoxKundenAdresse.Style.Color = System.Drawing.Color.Black;
            this.textBoxKundenAdresse.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxKundenAdresse.Value = "=Parameters.CustomerAddress.Value";
            //
            // textBoxFirmaAdresse
            //
            this.textBoxFirmaAdresse.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.225D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.textBoxFirmaAdresse.Name = "textBoxFirmaAdresse";
            this.textBoxFirmaAdresse.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.70D), Telerik.Reporting.Drawing.Unit.Cm(0.60D));
            this.textBoxFirmaAdresse.Style.Color = System.Drawing.Color.Black;
            this.textBoxFirmaAdresse.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFirmaAdresse.Value = "=Parameters.CompanyAddress.Value";
            //
            // panel1
            //
            this.panel1.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(3.1D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17D), Telerik.Reporting.Drawing.Unit.Cm(0.132D));
            this.panel1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(58)))), ((int)(((byte)(112)))));
            //
            // detail
            //
            this.detail.CanShrink = false;
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(16.7D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHeaderChargeBeschreibung,
            this.htmlTextBox2,
            this.htmlTextBox1,
            this.table1,
            this.textBox15});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            this.detail.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.detail.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.detail.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.3D);
            //
            // textBoxHeaderChargeBeschreibung
            //
            this.textBoxHeaderChargeBeschreibung.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(0.568D));
            this.textBoxHeaderChargeBeschreibung.Name = "textBoxHeaderChargeBeschreibung";
            this.textBoxHeaderChargeBeschreibung.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.225D), Telerik.Reporting.Drawing.Unit.Cm(0.483D));
            this.textBoxHeaderChargeBeschreibung.Style.Color = System.Drawing.Color.Black;
            this.textBoxHeaderChargeBeschreibung.Style.Font.Bold = true;
            this.textBoxHeaderChargeBeschreibung.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBoxHeaderChargeBeschreibung.Style.Font.Underline = false;
            this.textBoxHeaderChargeBeschreibung.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHeaderChargeBeschreibung.TocText = "Measurement - Data Statistics";
            this.textBoxHeaderChargeBeschreibung.Value = "=Parameters.StartAndEndMeasurementTitle.Value";
            //
            // htmlTextBox2
            //
            this.htmlTextBox2.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.htmlTextBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(1.368D));
            this.htmlTextBox2.Name = "htmlTextBox2";
            this.htmlTextBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.246D), Telerik.Reporting.Drawing.Unit.Cm(0.50D));
            this.htmlTextBox2.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.htmlTextBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.htmlTextBox2.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBox2.Style.Font.Italic = true;
            this.htmlTextBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.htmlTextBox2.Value = "=Parameters.StartMeasurementTime.Value";
            //
            // htmlTextBox1
            //
            this.htmlTextBox1.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.htmlTextBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(2.118D));
            this.htmlTextBox1.Name = "htmlTextBox1";
            this.htmlTextBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.246D), Telerik.Reporting.Drawing.Unit.Cm(0.50D));
            this.htmlTextBox1.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.htmlTextBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.htmlTextBox1.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBox1.Style.Font.Italic = true;
            this.htmlTextBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.htmlTextBox1.Value = "=Parameters.EndMeasurementTime.Value";
            //
            // table1
            //
            this.table1.Anchoring = ((Telerik.Reporting.AnchoringStyles)(((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Left)
                        | Telerik.Reporting.AnchoringStyles.Right)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.335D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.65D)));
            this.table1.Body.SetCellContent(0, 0, this.textBoxRow01);
            this.table1.Body.SetCellContent(0, 1, this.textBoxRow02);
            this.table1.Body.SetCellContent(0, 2, this.textBoxRow03);
            this.table1.Body.SetCellContent(0, 3, this.textBoxRow04);
            this.table1.Body.SetCellContent(0, 4, this.textBoxRow05);
            this.table1.Body.SetCellContent(0, 5, this.textBoxRow06);
            this.table1.Body.SetCellContent(0, 6, this.textBoxRow07);
            materialId.Name = "materialId";
            materialId.ReportItem = this.textBoxColumn01;
            mittelWert.Name = "mittelWert";
            mittelWert.ReportItem = this.textBoxColumn02;
            standardAbweichung.Name = "standardAbweichung";
            standardAbweichung.ReportItem = this.textBoxColumn03;
            minimumValue.Name = "minimumValue";
            minimumValue.ReportItem = this.textBoxColumn04;
            maximumValue.Name = "maximumValue";
            maximumValue.ReportItem = this.textBoxColumn05;
            anzahlMesswerte.Name = "anzahlMesswerte";
            anzahlMesswerte.ReportItem = this.textBoxColumn06;
            materialUnit.Name = "materialUnit";
            materialUnit.ReportItem = this.textBoxColumn07;
            this.table1.ColumnGroups.Add(materialId);
            this.table1.ColumnGroups.Add(mittelWert);
            this.table1.ColumnGroups.Add(standardAbweichung);
            this.table1.ColumnGroups.Add(minimumValue);
            this.table1.ColumnGroups.Add(maximumValue);
            this.table1.ColumnGroups.Add(anzahlMesswerte);
            this.table1.ColumnGroups.Add(materialUnit);
            this.table1.DataSource = this.messDatenStatisticsDataSource;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxRow01,
            this.textBoxRow02,
            this.textBoxRow03,
            this.textBoxRow04,
            this.textBoxRow05,
            this.textBoxRow06,
            this.textBoxRow07,
            this.textBoxColumn01,
            this.textBoxColumn02,
            this.textBoxColumn03,
            this.textBoxColumn04,
            this.textBoxColumn05,
            this.textBoxColumn06,
            this.textBoxColumn07});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2D), Telerik.Reporting.Drawing.Unit.Cm(4.168D));
            this.table1.Name = "table1";
            tableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup1.Name = "detail";
            this.table1.RowGroups.Add(tableGroup1);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.345D), Telerik.Reporting.Drawing.Unit.Cm(1.30D));
            this.table1.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.table1.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.table1.Style.Color = System.Drawing.Color.Black;
            this.table1.Style.LineColor = System.Drawing.Color.Black;
            this.table1.StyleName = "Corporate.TableNormal";
            //
            // textBoxRow01
            //
            this.textBoxRow01.Name = "textBoxRow01";
            this.textBoxRow01.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow01.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow01.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow01.StyleName = "Corporate.TableBody";
            this.textBoxRow01.Value = "= Fields.MaterialId";
            //
            // textBoxRow02
            //
            this.textBoxRow02.Name = "textBoxRow02";
            this.textBoxRow02.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow02.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow02.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow02.StyleName = "Corporate.TableBody";
            this.textBoxRow02.Value = "= Fields.MittelWert";
            //
            // textBoxRow03
            //
            this.textBoxRow03.Name = "textBoxRow03";
            this.textBoxRow03.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow03.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow03.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow03.StyleName = "Corporate.TableBody";
            this.textBoxRow03.Value = "= Fields.StandardAbweichung";
            //
            // textBoxRow04
            //
            this.textBoxRow04.Name = "textBoxRow04";
            this.textBoxRow04.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow04.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow04.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow04.StyleName = "Corporate.TableBody";
            this.textBoxRow04.Value = "= Fields.MinimumValue";
            //
            // textBoxRow05
            //
            this.textBoxRow05.Name = "textBoxRow05";
            this.textBoxRow05.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow05.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow05.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow05.StyleName = "Corporate.TableBody";
            this.textBoxRow05.Value = "= Fields.MaximumValue";
            //
            // textBoxRow06
            //
            this.textBoxRow06.Name = "textBoxRow06";
            this.textBoxRow06.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow06.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow06.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow06.StyleName = "Corporate.TableBody";
            this.textBoxRow06.Value = "= Fields.AnzahlMesswerte";
            //
            // textBoxRow07
            //
            this.textBoxRow07.Name = "textBoxRow07";
            this.textBoxRow07.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.335D), Telerik.Reporting.Drawing.Unit.Cm(0.65D));
            this.textBoxRow07.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            this.textBoxRow07.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBoxRow07.StyleName = "Corporate.TableBody";
            this.textBoxRow07.Value = "= Fields.MaterialUnit";
            //
            // messDatenStatisticsDataSource
            //
            this.messDatenStatisticsDataSource.DataMember = "GetMeasurementStatistics";
            this.messDatenStatisticsDataSource.DataSource = typeof(DraveLio.Reports.Data.ChargeDataStatistics);
            this.messDatenStatisticsDataSource.Name = "messDatenStatisticsDataSource";
            //
            // textBox15
            //
            this.textBox15.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(3.462D));
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.225D), Telerik.Reporting.Drawing.Unit.Cm(0.483D));
            this.textBox15.Style.Color = System.Drawing.Color.Black;
            this.textBox15.Style.Font.Bold = true;
            this.textBox15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox15.Style.Font.Underline = false;
            this.textBox15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox15.TocText = "";
            this.textBox15.Value = "=Parameters.TextMessdatenStatistics.Value";
            //
            // pageFooterSection1
            //
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.368D);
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
            this.ReportPageNumberTextBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(12.025D), Telerik.Reporting.Drawing.Unit.Cm(1.568D));
            this.ReportPageNumberTextBox.Name = "ReportPageNumberTextBox";
            this.ReportPageNumberTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.80D), Telerik.Reporting.Drawing.Unit.Cm(0.70D));
            this.ReportPageNumberTextBox.Style.Color = System.Drawing.Color.Black;
            this.ReportPageNumberTextBox.Style.Font.Bold = false;
            this.ReportPageNumberTextBox.Style.Font.Name = "Segoe UI";
            this.ReportPageNumberTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.ReportPageNumberTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ReportPageNumberTextBox.Value = "Page: {PageNumber}";
            //
            // textBoxFooterErstelltAm
            //
            this.textBoxFooterErstelltAm.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.174D), Telerik.Reporting.Drawing.Unit.Cm(0.768D));
            this.textBoxFooterErstelltAm.Name = "textBoxFooterErstelltAm";
            this.textBoxFooterErstelltAm.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.651D), Telerik.Reporting.Drawing.Unit.Cm(0.70D));
            this.textBoxFooterErstelltAm.Style.Color = System.Drawing.Color.Black;
            this.textBoxFooterErstelltAm.Style.Font.Italic = true;
            this.textBoxFooterErstelltAm.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxFooterErstelltAm.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxFooterErstelltAm.Value = "=Parameters.DatumErstelltAm.Value";
            //
            // textBoxAuthor
            //
            this.textBoxAuthor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10.025D), Telerik.Reporting.Drawing.Unit.Cm(0.068D));
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.textBoxAuthor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.80D), Telerik.Reporting.Drawing.Unit.Cm(0.60D));
            this.textBoxAuthor.Style.Color = System.Drawing.Color.Black;
            this.textBoxAuthor.Style.Font.Italic = true;
            this.textBoxAuthor.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBoxAuthor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxAuthor.Value = "=Parameters.AuthorName.Value";
            //
            // htmlTextBoxHydrometteSerienNummer
            //
            this.htmlTextBoxHydrometteSerienNummer.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right)));
            this.htmlTextBoxHydrometteSerienNummer.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(1.668D));
            this.htmlTextBoxHydrometteSerienNummer.Name = "htmlTextBoxHydrometteSerienNummer";
            this.htmlTextBoxHydrometteSerienNummer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.65D), Telerik.Reporting.Drawing.Unit.Cm(0.50D));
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
            this.htmlTextBoxProjectName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(0.168D));
            this.htmlTextBoxProjectName.Name = "htmlTextBoxProjectName";
            this.htmlTextBoxProjectName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.50D), Telerik.Reporting.Drawing.Unit.Cm(0.50D));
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
            this.htmlTextBoxChargeName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.275D), Telerik.Reporting.Drawing.Unit.Cm(0.918D));
            this.htmlTextBoxChargeName.Name = "htmlTextBoxChargeName";
            this.htmlTextBoxChargeName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.50D), Telerik.Reporting.Drawing.Unit.Cm(0.50D));
            this.htmlTextBoxChargeName.Style.BorderColor.Default = System.Drawing.Color.Black;
            this.htmlTextBoxChargeName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
            this.htmlTextBoxChargeName.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxChargeName.Style.Font.Italic = true;
            this.htmlTextBoxChargeName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.htmlTextBoxChargeName.Value = "=Parameters.ChargeName.Value";
            //
            // ChargeStatisticsReport
            //
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "ChargeStatisticsReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(139)))), ((int)(((byte)(202)))));
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.Table), "Corporate.TableNormal")});
            styleRule2.Style.BorderColor.Default = System.Drawing.Color.Black;
            styleRule2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule2.Style.Color = System.Drawing.Color.Black;
            styleRule2.Style.Font.Name = "Tahoma";
            styleRule2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            descendantSelector1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.Table)),
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.ReportItem), "Corporate.TableBody")});
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            descendantSelector1});
            styleRule3.Style.BorderColor.Default = System.Drawing.Color.Black;
            styleRule3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule3.Style.Font.Name = "Tahoma";
            styleRule3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            descendantSelector2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.Table)),
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.ReportItem), "Corporate.TableHeader")});
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            descendantSelector2});
            styleRule4.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(58)))), ((int)(((byte)(112)))));
            styleRule4.Style.BorderColor.Default = System.Drawing.Color.Black;
            styleRule4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule4.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule4.Style.Color = System.Drawing.Color.White;
            styleRule4.Style.Font.Name = "Tahoma";
            styleRule4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule4});
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(17D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion Component Designer generated code

        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.PictureBox pictureBoxLogo;
        private Telerik.Reporting.TextBox textBoxFirmaName;
        private Telerik.Reporting.TextBox textBoxKundenName;
        private Telerik.Reporting.TextBox textBoxKundenAdresse;
        private Telerik.Reporting.TextBox textBoxFirmaAdresse;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox ReportPageNumberTextBox;
        private Telerik.Reporting.TextBox textBoxFooterErstelltAm;
        private Telerik.Reporting.TextBox textBoxAuthor;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxHydrometteSerienNummer;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxProjectName;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxChargeName;
        private Telerik.Reporting.TextBox textBoxHeaderChargeBeschreibung;
        private Telerik.Reporting.HtmlTextBox htmlTextBox2;
        private Telerik.Reporting.HtmlTextBox htmlTextBox1;
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBoxRow01;
        private Telerik.Reporting.TextBox textBoxRow02;
        private Telerik.Reporting.TextBox textBoxRow03;
        private Telerik.Reporting.TextBox textBoxRow04;
        private Telerik.Reporting.TextBox textBoxRow05;
        private Telerik.Reporting.TextBox textBoxRow06;
        private Telerik.Reporting.TextBox textBoxRow07;
        private Telerik.Reporting.TextBox textBoxColumn01;
        private Telerik.Reporting.TextBox textBoxColumn02;
        private Telerik.Reporting.TextBox textBoxColumn03;
        private Telerik.Reporting.TextBox textBoxColumn04;
        private Telerik.Reporting.TextBox textBoxColumn05;
        private Telerik.Reporting.TextBox textBoxColumn06;
        private Telerik.Reporting.TextBox textBoxColumn07;
        private Telerik.Reporting.ObjectDataSource messDatenStatisticsDataSource;
        private Telerik.Reporting.TextBox textBox15;
    }
}
