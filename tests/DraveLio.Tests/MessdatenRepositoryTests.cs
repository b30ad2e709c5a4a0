using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Messdaten.Repository.Services;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.Model.Repository;
using DraveLio.Model.Sensors;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 021 on a CH17 workspace folder the test writes, through the services the start binds
    /// (MessdatenExtractorModule and ProjectMessdatenExtractor). The loader upper-cases the CSV
    /// path, so the workspace is a relative folder with an upper-case name, and lists "*.csv",
    /// which Mono matches by case.
    /// </summary>
    [Collection("hsvc")]
    public class MessdatenRepositoryTests : IDisposable
    {
        private readonly string m_root = "H021" + Guid.NewGuid().ToString("N").ToUpperInvariant();

        static MessdatenRepositoryTests()
        {
            TestApp.Ensure();
            DialogIoc.Instance.Bind<IProjectMessdatenExtractor>().To<ProjectMessdatenExtractor>();
        }

        public void Dispose()
        {
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        private string Projects => Path.Combine(m_root, "APPSDB", "APP", "PROJECTS");

        private void Write(string file, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Projects, file)));
            File.WriteAllText(Path.Combine(Projects, file), content);
        }

        // One project with two charges: CHARGE01 as the SD card stores it (no header in the CSV),
        // CHARGE02 with its header in the CSV and a second channel.
        private async Task<BrarerixCH17Application> LoadWorkspaceAsync()
        {
            Write(@"CONF/PROJEC01.PRJ", "{\"GUID\":\"PROJEC01\",\"displayName\":\"Keller\",\"creationDate\":\"02.02.2026 10:11:12\",\"isLastSelected\":1,\"uuid\":\"P1\"}\0\0");
            Write(@"PROJEC01/CONF/CHARGE01.MES", "{\"GUID\":\"CHARGE01\",\"displayName\":\"Wand\",\"uuid\":\"C1\",\"matIDL0\":101,\"matIDL1\":-32768,\"valNumL\":2,\"sensorIDL\":3}");
            Write(@"PROJEC01/CSV/CHARGE01.csv", "02.02.2026_10:13:01;18.2;1.0;--?--;--?--\n02.02.2026_10:14:22;18.9;1.0;--?--;--?--\n");
            var header = "{\"GUID\":\"CHARGE02\",\"displayName\":\"Boden\",\"uuid\":\"C2\",\"matIDL0\":102,\"valNumL\":1,\"matIDR0\":1700,\"valNumR\":1}";
            Write(@"PROJEC01/CONF/CHARGE02.MES", header);
            Write(@"PROJEC01/CSV/CHARGE02.csv", header + "\n03.02.2026_08:00:00;15.5;--?--;20.1;--?--\n");

            // The steps of ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync up to the XML
            // metadata, whose loader awaits a DispatcherOperation (no GetAwaiter in Mono's WindowsBase).
            var app = new BrarerixCH17Application(m_root, Path.Combine(m_root, "APPSDB"));
            var service = DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();
            await service.ExtractAllStandardProjectsMetaDataAsync<JSONSDCardProject, BrarerixSDCardProject>(app, app.BrarerixAppConfigData.MeasurementsProjectConfDirectory);
            await service.ExtractAllStandardProjectsChargeConfMetaDataAsync(app);
            app.SetShouldLoadRawCsvMessdaten(true);
            await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ExtractAllStandardProjectsChargeCsvMessDataAsync(app);
            return app;
        }

        [Fact]
        public async Task Ch17ProjectWithTwoCharges_IsLoadedWithItsSeriesAndValues()
        {
            var app = await LoadWorkspaceAsync();

            var project = Assert.IsType<BrarerixSDCardProject>(Assert.Single(app.BrarerixProjects));
            Assert.Equal("Keller", project.Name);
            var wall = (BrarerixCharge)project.FindChargeByGuid("CHARGE01");
            var floor = (BrarerixCharge)project.FindChargeByGuid("CHARGE02");
            Assert.True(wall.IsMeasurementDataAlreadyExtracted && floor.IsMeasurementDataAlreadyExtracted);

            Assert.Equal(new[] { 18.2f, 18.9f }, wall.ChargeFileCsvData.DataTable.Rows.Cast<DataRow>().Select(row => (float)row["matIDL0"]));
            Assert.Equal(new DateTime(2026, 2, 2, 10, 14, 22), wall.ChargeFileCsvData.DataTable.Rows[1]["creationDate"]);
            Assert.Equal(101, Assert.Single(wall.ChargeFileCsvData.ListeMessReihen).Sensor.Material.Id);

            Assert.Equal(new[] { 102, 1700 }, floor.ChargeFileCsvData.ListeMessReihen.Select(series => series.Sensor.Material.Id).OrderBy(id => id));
            Assert.Equal(20.1f, (float)floor.ChargeFileCsvData.DataTable.Rows[0]["matIDR0"]);
        }

        [Fact]
        public async Task SavedChargeConfig_IsReadBackWithItsGridAndSensor()
        {
            var app = new BrarerixCH17Application(m_root, Path.Combine(m_root, "APPSDB"));
            var project = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PROJEC02");
            var sensor = new ConverterESondeTypeToSensorObject().ConvertSensorEnumToObject(BrarerixHolzListe.GetMaterialObjectByMaterialId(101), ESensorSide.Left);
            var charge = new BrarerixCharge(project, sensor, null, DateTime.Now, EMeasMode.MESSUNG_GRID)
            {
                GUID = "CHARGE05",
                Name = "Decke",
            };
            charge.SetChargeColumnAndRowNumber(3, 2);

            DialogIoc.Instance.Resolve<IProjectMetaRepository>().SaveChargeConfigData(project, charge, app.BrarerixAppConfigData);

            var read = Assert.IsType<JsonSDCardChargeConfig>(DialogIoc.Instance.Resolve<IMessdatenExtractorService>()
                .ExtractJsonConfigData(project, charge.GetChargeConfigFileNameAbsolut(project)));
            Assert.Equal("Decke", read.displayName);
            Assert.Equal((int)EMeasMode.MESSUNG_GRID, read.mode);
            Assert.Equal(new[] { 3, 2 }, new[] { read.columns, read.rows });
            Assert.Equal(101, read.matIDL0);
            Assert.False(string.IsNullOrEmpty(read.uuid));
        }

        // A project name that holds the word "null" is a name, not a missing one: saving the
        // project keeps it in the project file.
        [Fact]
        public void SavedProject_KeepsANameHoldingNull()
        {
            var app = new BrarerixCH17Application(m_root, Path.Combine(m_root, "APPSDB"));
            var project = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PROJEC03");
            project.Name = "Nullpunkt Keller";

            DialogIoc.Instance.Resolve<IProjectMetaRepository>().SaveProjectConfigAndMetaData(project, app.BrarerixAppConfigData);

            Assert.Contains("Nullpunkt Keller", File.ReadAllText(Path.Combine(app.BrarerixAppConfigData.AppDataRootDirectory, project.ConfileFileNameRelativ)));
        }

        [Fact]
        public async Task DeletingACharge_RemovesItsConfigCsvAndMetaDataOnly()
        {
            var app = await LoadWorkspaceAsync();
            var project = app.BrarerixProjects[0];
            var wall = (ABrarerixCharge)project.FindChargeByGuid("CHARGE01");
            Write(@"PROJEC01/CSV/CHARGE01.CSV", "");
            var repository = DialogIoc.Instance.Resolve<IProjectMetaRepository>();
            repository.SaveChargeMetaData(project, wall, app.BrarerixAppConfigData);
            Assert.True(File.Exists(wall.GetChargeMetaDataFileNameAbsolut(project)));

            repository.DeleteAllChargeContentsConfigCsvAndMetaData(project, wall, app.BrarerixAppConfigData);

            Assert.False(File.Exists(wall.GetChargeMetaDataFileNameAbsolut(project)));
            Assert.False(File.Exists(Path.Combine(Projects, "PROJEC01", "CONF", "CHARGE01.MES")));
            Assert.False(File.Exists(Path.Combine(Projects, "PROJEC01", "CSV", "CHARGE01.CSV")));
            Assert.True(File.Exists(Path.Combine(Projects, "PROJEC01", "CONF", "CHARGE02.MES")));
        }

        [Fact]
        public async Task MalformedChargeHeader_IsReportedAndTheOtherChargesLoad()
        {
            var start = DateTime.Now.AddSeconds(-1);
            Write(@"PROJEC01/CONF/CHARGE03.MES", "\u0001\u0002 no header");

            var app = await LoadWorkspaceAsync();

            Assert.Equal(new[] { "CHARGE01", "CHARGE02" }, app.BrarerixProjects[0].Charges.Select(charge => charge.GUID).OrderBy(guid => guid));
            Assert.Contains(BrarerixLogger.LogBook.GetLogEntries(start).Entries, entry => entry.details?.Contains("CHARGE03.MES") == true);
        }
    }
}
