using DraveLio.Reports.Reports;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.ReportBookRaster
{
    /// <summary>
    /// Contents page of the grid measurement report book: the report title and the table of
    /// contents; the footer names the selected report project, as in the book's other sections.
    /// </summary>
    public class ReportBookRasterToc : Report
    {
        public ReportBookRasterToc()
        {
            var detail = new DetailSection { Name = "detail", Height = Unit.Cm(2.0) };
            detail.Items.AddRange(new ReportItemBase[]
            {
                ReportLayout.NewTextBox(DraveLio.Core.Resources.Resources.TextGridMeasurementReport, 0, 0.1, 17),
                new TableOfContents { Name = "tableOfContents", Location = new PointU(Unit.Cm(0), Unit.Cm(1.0)), Size = new SizeU(Unit.Cm(17), Unit.Cm(0.8)) },
            });

            this.Name = nameof(ReportBookRasterToc);
            ReportLayout.AddHeaderAndFooter(this, detail);
            this.ReportParameters.InitializeRasterReportFooterParameters();
        }
    }
}
