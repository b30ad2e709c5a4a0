using System;
using System.Data;
using System.IO;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Sensors;
using Xunit;

namespace DraveLio.Tests
{
    public class ModelApplicationTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "h022a-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        private string AppsDb => Path.Combine(m_root, "DraveLio", "DraveLio 1.1", "AppsDB");

        [Fact]
        public void Ch17WorkspaceStatesAreSavedAndLoadedBack()
        {
            var app = new BrarerixCH17Application(m_root, AppsDb);
            app.Init();
            var project = app.CreateAProject<BrarerixSDCardProject>(new DateTime(2024, 5, 1), "PRJ1");
            project.Uuid = "P-UUID";
            var charge = new BrarerixCharge(project, null, null, DateTime.Now, EMeasMode.MESSUNG_LIST) { GUID = "CHARGE01", UUID = "C-UUID" };
            project.AddNewBrarerixCharge(charge);
            app.SetProjectAsSelected(project);
            app.SetCurrentChargeAsCurrentlySelected(charge);
            app.NameSolution = "Sawmill";
            app.SerializeAppStatesAsJson();

            var loaded = new BrarerixCH17Application(m_root, AppsDb);
            loaded.DeserializeBrarerixAppStates();

            Assert.True(File.Exists(app.BrarerixAppConfigData.AbsolutFileNameBrarerixApp));
            Assert.Equal(app.GUID, loaded.GUID);
            Assert.Equal("Sawmill", loaded.NameSolution);
            Assert.Equal("P-UUID", loaded.CurrentProjectUUID);
            Assert.Equal("C-UUID", loaded.CurrentChargeUUID);
            Assert.Same(project, app.CurrentProject);
            Assert.True(charge.IsChargeSelected);
        }

        [Fact]
        public void BlueSeriesReadingsAreSavedAsChargeFilesWithCatalogueMaterials()
        {
            var app = new BrarerixBLEApplication(m_root, AppsDb);
            var project = app.CreateProject("PROJEC01");
            var data = new BlMessdaten { ChargeIndex = 7 };
            data.AddSensorData(new BlSensorData { MaterialId = 3, Humidity = 12.34f, Temperature = 21.9f });
            data.AddSensorData(new BlSensorData { MaterialId = 4, Humidity = 15f, Temperature = 20f });

            project.SaveChargeMessdaten(data, "1234");

            var projectDir = Path.Combine(AppsDb, @"BL-E\PROJECTS", "PROJEC01");
            var mes = File.ReadAllText(Path.Combine(projectDir, "CONF", "CHARGE07.MES"));
            var csv = File.ReadAllLines(Path.Combine(projectDir, "CSV", "CHARGE07.CSV"));
            Assert.Contains("\"GUID\":\"CHARGE07\"", mes);
            Assert.Contains("\"matIDL0\":5002", mes);
            Assert.Equal(3, csv.Length);
            Assert.EndsWith(";12.3;21;5002;1234;", csv[1]);
            Assert.EndsWith(";15.0;20;5003;1234;", csv[2]);
        }

        [Fact]
        public void DeletingOneBlueSeriesProjectKeepsTheOtherProject()
        {
            var app = new BrarerixBLH42Application(m_root, AppsDb);
            var kept = app.CreateProject("PROJEC01");
            var deleted = app.CreateProject("PROJEC02");
            Assert.True(kept.CreateProjectDirectory());
            Assert.True(deleted.CreateProjectDirectory());

            Assert.True(deleted.DeleteProjectDirectory());

            var projects = Path.Combine(AppsDb, @"BL-H42\PROJECTS");
            Assert.True(Directory.Exists(Path.Combine(projects, "PROJEC01", "CSV")));
            Assert.True(File.Exists(Path.Combine(projects, "CONF", "PROJEC01.PRJ")));
            Assert.False(Directory.Exists(Path.Combine(projects, "PROJEC02")));
            Assert.False(File.Exists(Path.Combine(projects, "CONF", "PROJEC02.PRJ")));
        }

        [Fact]
        public void ChargeConfigCopyHasItsOwnSelectedMaterials()
        {
            var data = new ChargeConfData();
            data.ListeOfSelectedAdditionalBrarerixMaterials.Add(BrarerixHolzListe.GetMaterialObjectByMaterialId(1704));

            var copy = (ChargeConfData)data.Clone();
            copy.ListeOfSelectedAdditionalBrarerixMaterials.Clear();

            Assert.Single(data.ListeOfSelectedAdditionalBrarerixMaterials);
        }

        [Fact]
        public void SeriesStatisticsAndBoxPlotOfAKnownSeries()
        {
            var table = new DataTable();
            table.Columns.Add("matIDL0", typeof(float));
            for (int i = 1; i <= 12; i++)
                table.Rows.Add((float)i);

            var messReihe = new MessReihe(new SensorNoType(), "matIDL0", table);

            Assert.Equal(6.5, messReihe.Statistics.MeanValue, 6);
            Assert.Equal(1, messReihe.BoxPlotDaten.Minimum);
            Assert.Equal(12, messReihe.BoxPlotDaten.Maximum);
            Assert.Equal(6.5, messReihe.BoxPlotDaten.Mediam, 6);
            Assert.Equal(3.75, messReihe.BoxPlotDaten.LowerQuartil, 6);
            Assert.Equal(9.25, messReihe.BoxPlotDaten.UpperQuartil, 6);
        }
    }
}
