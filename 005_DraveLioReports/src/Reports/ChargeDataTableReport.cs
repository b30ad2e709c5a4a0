using DraveLio.Reports.Data;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.Reports
{
    /// <summary>
    /// Measurement data of the selected charge as a table: one column per column of
    /// <see cref="ChargeMessdatenDataTable.GetMeasurementAsDataTable"/> (date/time and the
    /// measured values, without the sensor id columns), one row per measurement.
    /// </summary>
    public class ChargeDataTableReport : Report
    {
        public ChargeDataTableReport()
        {
            var dataSource = new ObjectDataSource
            {
                Name = "messdatenDataSource",
                DataMember = nameof(ChargeMessdatenDataTable.GetMeasurementAsDataTable),
                DataSource = typeof(ChargeMessdatenDataTable),
            };

            var title = ReportLayout.NewTextBox(DraveLio.Core.Resources.Resources.TextChargeDataTable, 0, 0.1, 17);
            title.TocText = DraveLio.Core.Resources.Resources.TextChargeDataTable;

            // The columns depend on the charge, so the table is laid out from the data itself.
            var table = ReportLayout.NewTable("tableMessdaten", dataSource, new ChargeMessdatenDataTable().GetMeasurementAsDataTable(), 1.0);

            var detail = new DetailSection { Name = "detail", Height = Unit.Cm(2.0) };
            detail.Items.AddRange(new ReportItemBase[] { title, table });

            this.Name = nameof(ChargeDataTableReport);
            ReportLayout.AddHeaderAndFooter(this, detail);
        }
    }
}
