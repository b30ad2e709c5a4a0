using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.ArchivedApp;
using DraveLio.Model.LogBook;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Sensors;
using DraveLio.Model.Utilities;
using Xunit;

namespace DraveLio.Tests
{
    [Collection("hsvc")]
    public class ModelMaterialsSensorsTests
    {
        [Fact]
        public void MaterialLookupById_GivesTheCatalogueEntryAndTheSensorThatMeasuresIt()
        {
            var spruce = BrarerixHolzListe.GetMaterialObjectByMaterialId(101);
            var dewPoint = BrarerixHolzListe.GetMaterialObjectByMaterialId(1704);

            Assert.Equal("HOLZ", spruce.MessObject);
            Assert.IsType<SensorMoistureWood>(BrarerixHolzListe.FindSensorByGivenMaterial(spruce, ESensorSide.Left));
            Assert.IsType<SensorTFStick>(BrarerixHolzListe.FindSensorByGivenMaterial(dewPoint));
            Assert.Contains(spruce, BrarerixHolzListe.GetWoodMaterials());
        }

        [Fact]
        public void MaterialLookup_OfAnUnknownIdGivesAPlaceholderAndAnUnsetIdNoSensor()
        {
            var unknown = BrarerixHolzListe.GetMaterialObjectByMaterialId(4711);

            Assert.Equal("?", unknown.Sorte);
            Assert.Null(BrarerixHolzListe.FindSensorByGivenMaterial(new BrarerixMaterial { Id = short.MinValue }));
        }

        // A view bound to a sensor hears of its changes.
        [Fact]
        public void SensorChange_IsReportedToItsBinding()
        {
            var sensor = new SensorPT100();
            var changed = new System.Collections.Generic.List<string>();
            ((System.ComponentModel.INotifyPropertyChanged)sensor).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            sensor.Description = "Kiln 2";

            Assert.Equal(new[] { "Description" }, changed);
        }

        [Fact]
        public void ManualTemperatureCompensationOfTheChargeConfig_IsAppliedToTheWoodSensor()
        {
            var sensor = new SensorMoistureWood();
            sensor.SetSensorLocation(ESensorSide.Left);
            var config = new JsonSDCardChargeConfig { matIDL0 = 101, matIDL1 = 109, kindOfCompTempL = 0, manCompTempL = 235 };

            DataExtractionHelper.OnExtractTemperatureCompensation(config, sensor);

            Assert.Equal(23f, ((ManualTempCompensation)sensor.TemperatureCompensation).Compensation);
            Assert.Equal("{\"SetType\":0,\"SetValue\":23}", sensor.AdditionalSettings);
        }

        [Fact]
        public void AutomaticTemperatureCompensation_TakesTheSensorTheDeviceNames()
        {
            var sensor = new SensorMoistureWood();
            sensor.SetSensorLocation(ESensorSide.Right);
            var config = new JsonSDCardChargeConfig { matIDR0 = 101, matIDR2 = 109, kindOfCompTempR = (int)ESondeTyp.PT100 };

            DataExtractionHelper.OnExtractTemperatureCompensation(config, sensor);

            var automatic = Assert.IsType<AutomaticTempCompensation>(sensor.TemperatureCompensation);
            Assert.IsType<SensorPT100>(automatic.Sensor);
            Assert.Equal("{\"SetType\":1,\"SetValue\":7}", sensor.AdditionalSettings);
        }

        [Fact]
        public void ChargeConfigWithoutCompensationMaterial_LeavesTheSensorsCompensation()
        {
            var sensor = new SensorMoistureWood();
            sensor.SetSensorLocation(ESensorSide.Left);
            var before = sensor.TemperatureCompensation;

            DataExtractionHelper.OnExtractTemperatureCompensation(new JsonSDCardChargeConfig { matIDL0 = 101, kindOfCompTempL = 0, manCompTempL = 235 }, sensor);

            Assert.Same(before, sensor.TemperatureCompensation);
        }
        [Fact]
        public async Task DerivedValuesOfAClimateRow_AreItsDewPointAndAbsoluteHumidity()
        {
            var table = ClimateTable(20f, 50f);
            var charge = ChargeWithAdditionalMaterials(table, 1703, 1704);

            await DataSensorConverterUtilities.FillDataTableWithRelatedMeasurementDataAsync(new BrarerixGraphProject(TestApp.Settings.Object, "GRAPH"), charge, false);

            Assert.Equal(9.3f, (float)table.Rows[0][DataSensorConverterUtilities.GetColumnNameWithId(table, "1704")], 2);
            Assert.Equal(8.7f, (float)table.Rows[0][DataSensorConverterUtilities.GetColumnNameWithId(table, "1703")], 2);
            Assert.False(string.IsNullOrEmpty(charge.ChargeFileCsvData.TextAdditionalDefaultPressureValue));
        }

        [Fact]
        public async Task SorptionIsothermOfAClimateRow_IsComputedByTheSorptionScript()
        {
            var table = ClimateTable(30f, 50f);
            var charge = ChargeWithAdditionalMaterials(table, 1720);

            await DataSensorConverterUtilities.FillDataTableWithRelatedMeasurementDataAsync(new BrarerixGraphProject(TestApp.Settings.Object, "GRAPH"), charge, false);

            Assert.Equal(11.04f, (float)table.Rows[0][DataSensorConverterUtilities.GetColumnNameWithId(table, "1720")], 2);
        }

        [Fact]
        public async Task RecalculatingAClimateRow_ReplacesBothEarlierColumnsOfTheMaterial()
        {
            var table = ClimateTable(20f, 50f);
            table.Columns.Add("matIDLA21704", typeof(float)).Caption = "Dew point [1704] (°C)";
            table.Columns.Add("matIDRA21704", typeof(float)).Caption = "Dew point [1704] (°C)";
            var charge = ChargeWithAdditionalMaterials(table, 1704);

            await DataSensorConverterUtilities.FillDataTableWithRelatedMeasurementDataAsync(new BrarerixGraphProject(TestApp.Settings.Object, "GRAPH"), charge, false);

            Assert.Equal(4, table.Columns.Count);
            Assert.Equal(9.3f, (float)table.Rows[0][3], 2);
        }

        [Fact]
        public async Task UnzipOfAnArchivedWorkspace_CopiesItsBackupFoldersIntoTheCurrentWorkspace()
        {
            TestApp.Ensure();
            var root = Path.Combine(Path.GetTempPath(), "DraveLio-Unzip-" + Guid.NewGuid().ToString("N"));
            var archive = new BrarerixCH17Application(Path.Combine(root, "archive"), Path.Combine(root, "archive", "CH17"));
            Directory.CreateDirectory(archive.BrarerixAppConfigData.AppRootDirectory);
            foreach (var backupDirectory in archive.GetListBackupDirectories())
                Directory.CreateDirectory(Path.Combine(archive.BrarerixAppConfigData.AppsDbDirectory, backupDirectory));
            File.WriteAllText(Path.Combine(archive.BrarerixAppConfigData.AppsDbDirectory, "App-MetaData", "PROJEC01.xml"), "<ProjectMetaData />");
            var current = Path.Combine(root, "current");
            TestApp.Settings.With("AppRootDirectory", current).With("AppsDbDirectory", Path.Combine(current, "DB"));

            Assert.True(await UnZipArchivedBrarerixAppList.DoExecuteUnzipApplicationWorkspaceAsync(archive));
            Assert.True(File.Exists(Path.Combine(current, "DB", "App-MetaData", "PROJEC01.xml")));
        }

        [Fact]
        public void GlobalConfiguration_GivesTheEntryOfTheKeyAndNothingForAnUnknownKey()
        {
            var settings = new BrarerixGlobalApplicationSettings(DraveLio.Model.Properties.Resources.gannconfigfile);

            Assert.StartsWith("https://", settings.GetResourceByKeyName("brarerixWebSite").Property);
            Assert.Null(settings.GetResourceByKeyName("BrarerixWebSite"));
        }

        [Fact]
        public void LogBook_ReadsBackItsEntriesAndListsApplicationAndDevicePagesApart()
        {
            var directory = Path.Combine(Path.GetTempPath(), "DraveLio-LogBook-" + Guid.NewGuid().ToString("N"));
            var logBook = new BrarerixLogBook(directory);
            var start = DateTime.Now.AddSeconds(-1);

            logBook.LogEntry("sender", new InvalidOperationException("disk full"), "while saving");
            logBook.TraceWriteLocally(null, "device", "reply 3/2", EErrorCategory.Exception);

            var entry = Assert.Single(logBook.GetLogEntries(start).Entries);
            Assert.Equal("disk full", entry.details);
            Assert.Equal(logBook.CurrentLogPage.FileLogPage, Assert.Single(logBook.GetAllAbsFileNameLogPages(directory, ELogErrorFileType.APPLICATION)));
            Assert.Single(logBook.GetAllAbsFileNameLogPages(directory, ELogErrorFileType.PELNONO_DEVICE));
        }

        // A reading whose material the device table does not know keeps its own material id.
        [Fact]
        public void BlueSeriesReadingOfAnUnknownMaterial_IsSavedWithItsOwnMaterialId()
        {
            var root = Path.Combine(Path.GetTempPath(), "DraveLio-Blue-" + Guid.NewGuid().ToString("N"));
            var data = new DraveLio.Interfaces.V1.H42.BlMessdaten { ChargeIndex = 1 };
            data.AddSensorData(new DraveLio.Interfaces.V1.H42.BlSensorData { MaterialId = 77, Humidity = 15f, Temperature = 20f });

            new BrarerixBLEApplication(root, root).CreateProject("PROJEC01").SaveChargeMessdaten(data, "1234");

            Assert.EndsWith(";77;1234;", File.ReadAllLines(Path.Combine(root, @"BL-E\PROJECTS", "PROJEC01", "CSV", "CHARGE01.CSV"))[1]);
        }

        private static DataTable ClimateTable(float temperature, float humidity)
        {
            TestApp.Ensure();
            var table = new DataTable();
            table.Columns.Add("creationDate", typeof(DateTime));
            table.Columns.Add("matIDL0", typeof(float)).Caption = "Air temperature [1700] (°C)";
            table.Columns.Add("matIDL1", typeof(float)).Caption = "Relative humidity [1701] (%)";
            table.Rows.Add(new DateTime(2024, 5, 1, 12, 0, 0), temperature, humidity);
            return table;
        }

        private static BrarerixCharge ChargeWithAdditionalMaterials(DataTable table, params int[] materialIds)
        {
            var csv = new ChargeCsvData(new JsonSDCardChargeConfig { matIDL0 = 1700, matIDL1 = 1701 }, table);
            foreach (var id in materialIds)
            {
                var material = (BrarerixMaterial)BrarerixHolzListe.GetMaterialObjectByMaterialId(id).Clone();
                material.IsSelected = true;
                csv.ListeOfSelectedAdditionalBrarerixMaterials.Add(material);
            }

            var charge = new BrarerixCharge(null, null, null, DateTime.Now, EMeasMode.MESSUNG_LIST);
            charge.SetChargeFileCsvData(csv);
            return charge;
        }
    }
}
