using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using ClosedXML.Excel;
using DraveLio.Charts.Utilities.DIModules;
using DraveLio.Charts.Utilities.ServicesImplemenation;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Messdaten.Repository.Services;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Utilities;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 010: the services its module binds, and the steps that adding calculated sensor values
    /// takes once its dialog is confirmed (the dialog itself is a WPF window).
    /// </summary>
    [Collection("hsvc")]
    public class ChartServicesTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "DraveLio-010-" + Guid.NewGuid().ToString("N"));

        static ChartServicesTests()
        {
            TestApp.Ensure();
            DialogIoc.Instance.LoadModule<ShowExternalChartMainModule>();
        }

        public void Dispose()
        {
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        [Fact]
        public async Task AddingCalculatedValues_AddsTheDerivedColumnsAndWritesTheDuctSizeToTheChargeConfig()
        {
            TestApp.Settings.With("AppsDbDirectory", m_root);
            var project = new BrarerixGraphProject(TestApp.Settings.Object, "GRAPH01");
            var table = new DataTable();
            table.Columns.Add("creationDate", typeof(DateTime));
            table.Columns.Add("matIDL0", typeof(float)).Caption = "Air temperature [1700] (°C)";
            table.Columns.Add("matIDL1", typeof(float)).Caption = "Relative humidity [1701] (%)";
            table.Columns.Add("matIDR0", typeof(float)).Caption = "Air velocity [1630] (m/s)";
            table.Rows.Add(new DateTime(2024, 5, 1, 12, 0, 0), 20f, 50f, 2f);
            var csv = new ChargeCsvData(new JsonSDCardChargeConfig { matIDL0 = 1700, matIDL1 = 1701, matIDR0 = 1630 }, table);
            var charge = new BrarerixCharge(project, null, null, DateTime.Now, EMeasMode.MESSUNG_LIST) { GUID = "CHARGE01" };
            charge.SetChargeFileCsvData(csv);
            charge.ListeOfCalculatedSensors = BrarerixHolzListe.GetListeOfAdditionalMaterial(csv);
            // What the dialog does: tick dew point and the round volume flow, enter a radius of 10 cm.
            foreach (var material in charge.ListeOfCalculatedSensors)
            {
                material.IsSelected = material.Id == 1704 || material.Id == 1631;
                if (material is VolumenStromMaterial volumenStrom)
                    volumenStrom.VolumenRadius = 10;
            }

            typeof(CommandAdditionalSensorsValuesServices).GetMethod("UpdateVolumenStromPropertiesChangedByUser", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { project, charge });
            await new ProjectMessdatenExtractor().AddChargeMeasurementWithAdditionalSensorValuesAsync(project, charge, false);
            await DataSensorConverterUtilities.FillDataTableWithRelatedMeasurementDataAsync(project, charge, false);

            Assert.Equal(9.3f, (float)table.Rows[0][DataSensorConverterUtilities.GetColumnNameWithId(table, "1704")], 2);
            Assert.Equal(2 * Math.PI * 0.01 * 60, (float)table.Rows[0][DataSensorConverterUtilities.GetColumnNameWithId(table, "1631")], 2);
            Assert.Contains("\"radius\":10.0", File.ReadAllText(charge.GetChargeConfigFileNameAbsolut(project)));
        }

        [Fact]
        public async Task ExportedTable_ReadsBackFromTheCsvAndTheExcelFile()
        {
            var service = DialogIoc.Instance.Resolve<IExportMessdatenService>();
            var table = new DataTable("ErrorLogs");
            table.Columns.Add("message", typeof(string));
            table.Columns.Add("count", typeof(int));
            table.Rows.Add("disk full; \"C:\"" + Environment.NewLine + "at Save()", 2);
            Directory.CreateDirectory(m_root);

            Assert.True(await service.ExportDatatableToCsvFileAsync(table, Path.Combine(m_root, "logs.csv")));
            await service.ExportDatatableToExcelAsync(table, Path.Combine(m_root, "logs.xlsx"));

            var nl = Environment.NewLine;
            Assert.Equal("message;count" + nl + "\"disk full; \"\"C:\"\"" + nl + "at Save()\";2" + nl, File.ReadAllText(Path.Combine(m_root, "logs.csv")));
            using (var workbook = new XLWorkbook(Path.Combine(m_root, "logs.xlsx")))
            {
                var sheet = workbook.Worksheet("ErrorLogs");
                Assert.Equal("message", sheet.Cell(1, 1).GetString());
                Assert.Equal(2, sheet.Cell(2, 2).GetValue<int>());
            }
            Assert.False(await service.ExportDatatableToCsvFileAsync(table, Path.Combine(m_root, "missing", "logs.csv")));
        }
    }
}
