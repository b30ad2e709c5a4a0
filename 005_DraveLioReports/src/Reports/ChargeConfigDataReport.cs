using DraveLio.Reports.Data.Config;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.Reports
{
    /// <summary>
    /// Information section of the charge report: the sensors used, the materials measured and the
    /// other properties of the selected charge (creation date, temperature and pressure
    /// compensation), each as a titled table.
    /// </summary>
    public class ChargeConfigDataReport : Report
    {
        public ChargeConfigDataReport()
        {
            var detail = new DetailSection { Name = "detail", Height = Unit.Cm(7.5) };

            var title = ReportLayout.NewTextBox(ReportSettings.Resources.TextChargeMetadata, 0, 0.1, 17);
            title.TocText = ReportSettings.Resources.TextInformation;
            detail.Items.Add(title);

            AddTable(detail, ReportSettings.Resources.TextVerwendeteSensoren, "tableSensors",
                     typeof(SensorList), nameof(SensorList.GetSensorDataTable), new SensorList().GetSensorDataTable(), 1.0);
            AddTable(detail, ReportSettings.Resources.TextMaterialIds, "tableMaterials",
                     typeof(BrarerixMaterialList), nameof(BrarerixMaterialList.GetMaterialDataTable), new BrarerixMaterialList().GetMaterialDataTable(), 3.2);
            AddTable(detail, ReportSettings.Resources.TextAndereEigenschaften, "tableProperties",
                     typeof(GeneralPropertyList), nameof(GeneralPropertyList.GetAllgemeineAttributes), new GeneralPropertyList().GetAllgemeineAttributes(), 5.4);

            this.Name = nameof(ChargeConfigDataReport);
            ReportLayout.AddHeaderAndFooter(this, detail);
        }

        private static void AddTable(DetailSection detail, string title, string name, System.Type sourceType, string member, System.Data.DataTable layout, double top)
        {
            var dataSource = new ObjectDataSource { Name = name + "DataSource", DataSource = sourceType, DataMember = member };
            detail.Items.Add(ReportLayout.NewTextBox(title, 0, top, 17));
            detail.Items.Add(ReportLayout.NewTable(name, dataSource, layout, top + 0.7));
        }
    }
}
