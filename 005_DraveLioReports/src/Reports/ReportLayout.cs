using System.Data;
using DraveLio.Reports.Extensions;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.Reports
{
    /// <summary>
    /// Builds the page header (logo, company, customer) and page footer (page number, creation
    /// date, author, device, project and charge) that the designer-made reports carry, and tables
    /// laid out from a data table, for the reports written in code (information, data table,
    /// contents). The items read the same parameters as in the other reports.
    /// </summary>
    internal static class ReportLayout
    {
        public static void AddHeaderAndFooter(Report report, DetailSection detail)
        {
            var logo = new PictureBox { Name = "pictureBoxLogo", Location = new PointU(Unit.Cm(13.875), Unit.Cm(0.2)) };
            logo.SetPictureBoxImage();

            var header = new PageHeaderSection { Name = "pageHeaderSection1", Height = Unit.Cm(3.232) };
            header.Items.AddRange(new ReportItemBase[]
            {
                logo,
                NewTextBox("=Parameters.CompanyName.Value", 0.225, 0.3, 12.7),
                NewTextBox("=Parameters.CompanyAddress.Value", 0.225, 1.0, 12.7),
                NewTextBox("=Parameters.CustomerName.Value", 0.225, 1.7, 12.7),
                NewTextBox("=Parameters.CustomerAddress.Value", 0.225, 2.4, 12.7),
            });

            var footer = new PageFooterSection { Name = "pageFooterSection1", Height = Unit.Cm(2.368) };
            footer.Items.AddRange(new ReportItemBase[]
            {
                NewHtmlTextBox("=Parameters.ProjectName.Value", 0.168),
                NewHtmlTextBox("=Parameters.ChargeName.Value", 0.918),
                NewHtmlTextBox("=Parameters.DeviceSeriennummer.Value", 1.668),
                NewTextBox("=Parameters.AuthorName.Value", 10.0, 0.168, 6.8),
                NewTextBox("=Parameters.DatumErstelltAm.Value", 10.0, 0.918, 6.8),
                NewTextBox("Page: {PageNumber}", 10.0, 1.668, 6.8),
            });

            report.Items.AddRange(new ReportItemBase[] { header, detail, footer });
            report.PageSettings.Margins = new MarginsU(Unit.Mm(20), Unit.Mm(20), Unit.Mm(20), Unit.Mm(20));
            report.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            report.Width = Unit.Cm(17);

            report.ReportParameters.InitializeReportParameters();
            report.ReportParameters.InitializeReportFooterParameters();
            report.InitializeBorder(header, detail, footer);
        }

        /// <summary>
        /// A table with one column per column of <paramref name="dataTable"/>: the caption as header,
        /// "=Fields.&lt;column name&gt;" as body, bound to <paramref name="dataSource"/>.
        /// </summary>
        public static Table NewTable(string name, ObjectDataSource dataSource, DataTable dataTable, double top)
        {
            var table = new Table { Name = name, DataSource = dataSource, StyleName = "Corporate.TableNormal", Location = new PointU(Unit.Cm(0), Unit.Cm(top)) };
            var columnWidth = 17.0 / System.Math.Max(1, dataTable.Columns.Count);
            table.Body.Rows.Add(new TableBodyRow(Unit.Cm(0.65)));
            foreach (DataColumn column in dataTable.Columns)
            {
                var index = table.Body.Columns.Count;
                table.Body.Columns.Add(new TableBodyColumn(Unit.Cm(columnWidth)));

                var headerCell = new TextBox { Name = name + "Header" + index, Value = column.Caption, StyleName = "Corporate.TableHeader" };
                var bodyCell = new TextBox { Name = name + "Body" + index, Value = "=Fields." + column.ColumnName, StyleName = "Corporate.TableBody" };
                table.Body.SetCellContent(0, index, bodyCell);
                table.ColumnGroups.Add(new TableGroup { Name = column.ColumnName, ReportItem = headerCell });
                table.Items.AddRange(new ReportItemBase[] { headerCell, bodyCell });
            }

            var rowGroup = new TableGroup();
            rowGroup.Groupings.Add(new Grouping(null));
            table.RowGroups.Add(rowGroup);
            return table;
        }

        public static TextBox NewTextBox(string value, double left, double top, double width) => new TextBox
        {
            Value = value,
            Location = new PointU(Unit.Cm(left), Unit.Cm(top)),
            Size = new SizeU(Unit.Cm(width), Unit.Cm(0.6)),
        };

        private static HtmlTextBox NewHtmlTextBox(string value, double top) => new HtmlTextBox
        {
            Value = value,
            Anchoring = AnchoringStyles.Left | AnchoringStyles.Right,
            Location = new PointU(Unit.Cm(0.275), Unit.Cm(top)),
            Size = new SizeU(Unit.Cm(8.5), Unit.Cm(0.5)),
        };
    }
}
