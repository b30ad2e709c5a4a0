using DraveLio.Reports.Reports;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.ReportBook
{
    /// <summary>
    /// Contents page of the charge report book: a title and the table of contents, whose entries
    /// come from the TocText of the sections the book holds.
    /// </summary>
    public class ReportBookToc : Report
    {
        public ReportBookToc()
        {
            var detail = new DetailSection { Name = "detail", Height = Unit.Cm(2.0) };
            detail.Items.AddRange(new ReportItemBase[]
            {
                ReportLayout.NewTextBox(ReportSettings.Resources.TextBrarerixReportBook, 0, 0.1, 17),
                new TableOfContents { Name = "tableOfContents", Location = new PointU(Unit.Cm(0), Unit.Cm(1.0)), Size = new SizeU(Unit.Cm(17), Unit.Cm(0.8)) },
            });

            this.Name = nameof(ReportBookToc);
            ReportLayout.AddHeaderAndFooter(this, detail);
        }
    }
}
