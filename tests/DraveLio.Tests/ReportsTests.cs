using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Threading.Tasks;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.App;
using DraveLio.Reports;
using DraveLio.Model.Projects;
using DraveLio.Reports.Data;
using DraveLio.Reports.Models;
using DraveLio.Reports.Projects;
using DraveLio.Reports.Services;
using Telerik.Reporting;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 005 (reports) without its WPF views: the report header configuration, the grid report
    /// projects kept by ReportRepository. The view model stand-in gets a real CH17 application for
    /// each test, whose folders are temporary.
    /// </summary>
    [Collection("hsvc")]
    public class ReportsTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "h005-" + Guid.NewGuid().ToString("N"));
        private readonly Fake<IDraveLioProViewModel> m_viewModel;
        private readonly object m_savedApp;

        static ReportsTests()
        {
            // The device service stand-in (the header reads the device serial number from it) and
            // the measurement data loaders.
            RuntimeHelpers.RunClassConstructor(typeof(LibUsbComTests).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MessdatenRepositoryTests).TypeHandle);
        }

        public ReportsTests()
        {
            TestApp.Ensure();
            var app = new BrarerixCH17Application(m_root, Path.Combine(m_root, "AppsDB"));
            app.BrarerixAppConfigData.CreateAppsDirectoriesAndFiles("");
            m_viewModel = (Fake<IDraveLioProViewModel>)RemotingServices.GetRealProxy(AppDataContext.MainViewModel);
            m_savedApp = m_viewModel.Values["BrarerixApp"];
            m_viewModel.With("BrarerixApp", app);
        }

        public void Dispose()
        {
            m_viewModel.With("BrarerixApp", m_savedApp);
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        [Fact]
        public void ReportHeader_IsFilledWithDefaultsOnceThenSavedAndReadBack()
        {
            var header = new ReportService().ReadReportConfigHeader();
            Assert.Equal("Beispiel Sensorik AG", header.FirmaName);

            header.FirmaName = "Holzbau Meier";
            header.KundenNamen = "Familie Berg";
            new ReportService().SaveReportConfigHeader(header);

            var read = new ReportService().ReadReportConfigHeader();
            Assert.Equal("Holzbau Meier", read.FirmaName);
            Assert.Equal("Familie Berg", read.KundenNamen);
            Assert.True(File.Exists(Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.AppRootDirectory, "BrarerixReportHeaderConfig.json")));
        }

        [Fact]
        public void ReportProject_IsSavedWithItsChargeAndLoadedByTheRepository()
        {
            var repository = new ReportRepository();
            var guid = repository.GenerateNewReportGuid();
            var project = new ProjectReport(guid, "Altbau Keller", "Raster Nordwand", "");
            project.SerializeProject();
            var charge = new ReportCharge { Guid = "C1", Name = "Nordwand Januar", CreationDateTime = new DateTime(2026, 1, 10) };
            charge.ListGridMessdaten.Add(new ReportGridData
            {
                Id = 101, RowsCount = 1, ColumnsCount = 2,
                MessDaten = { new ReportDataItem { RowIndex = 0, ColumnIndex = 0, Value = 14.5f }, new ReportDataItem { RowIndex = 0, ColumnIndex = 1, Value = 17.5f } },
            });
            Assert.True(project.AddNewReportCharge(charge));

            var loaded = Assert.Single(repository.DeserializeAllReportProjects());

            Assert.Equal("REPORT01", guid);
            Assert.Equal("REPORT02", repository.GenerateNewReportGuid());
            Assert.Equal(project, loaded);
            Assert.Equal("Altbau Keller", loaded.Name);
            var loadedCharge = Assert.Single(loaded.ListReportCharge);
            Assert.Equal(guid, loadedCharge.ProjectGuid);
            Assert.Equal(new[] { 14.5f, 17.5f }, loadedCharge.ListGridMessdaten.Single().MessDaten.Select(d => d.Value));
            Assert.Equal(Tuple.Create(1, 2), loadedCharge.GetRasterRowAndColumn());
        }

        // A saved project names its own colour range and material types; a file naming another type is left out.
        [Fact]
        public void ReportProjectFile_NamingATypeTheProgramDoesNotWrite_IsNotLoaded()
        {
            var project = new ProjectReport("REPORT01", "Altbau Keller", "", "") { SelectedMaterial = new ReportMaterial { Id = 101 } };
            project.AddValueBoundary(new ValuesBoundary { MaterialId = 101 });
            project.SerializeProject();
            File.WriteAllText(Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.RalvoDorConfDirectory, "report02.json"),
                "{\"Guid\":\"REPORT02\",\"SelectedMaterial\":{\"$type\":\"" + typeof(OtherMaterial).AssemblyQualifiedName + "\"}}");

            var loaded = Assert.Single(new ReportRepository().DeserializeAllReportProjects());

            Assert.Equal("REPORT01", loaded.Guid);
            Assert.Equal(101, Assert.IsType<ReportMaterial>(loaded.SelectedMaterial).Id);
            Assert.IsType<ValuesBoundary>(Assert.Single(loaded.ValuesBoundaries));
        }

        public class OtherMaterial : ReportMaterial { }

        // A CH17 workspace below root with project PROJEC01 holding charge CHARGE01 (its .MES config
        // and CSV readings), loaded as the start's extractors load it (the loader upper-cases paths:
        // an upper-case relative folder).
        private static async Task<BrarerixCH17Application> LoadCh17WorkspaceAsync(string root, string chargeConfig, string chargeCsv)
        {
            var projects = Path.Combine(root, "APPSDB", "APP", "PROJECTS");
            Directory.CreateDirectory(Path.Combine(projects, "CONF"));
            Directory.CreateDirectory(Path.Combine(projects, "PROJEC01", "CONF"));
            Directory.CreateDirectory(Path.Combine(projects, "PROJEC01", "CSV"));
            File.WriteAllText(Path.Combine(projects, "CONF", "PROJEC01.PRJ"), "{\"GUID\":\"PROJEC01\",\"displayName\":\"Keller\",\"creationDate\":\"02.02.2026 10:11:12\",\"isLastSelected\":1,\"uuid\":\"P1\"}");
            File.WriteAllText(Path.Combine(projects, "PROJEC01", "CONF", "CHARGE01.MES"), chargeConfig);
            File.WriteAllText(Path.Combine(projects, "PROJEC01", "CSV", "CHARGE01.csv"), chargeCsv);
            var app = new BrarerixCH17Application(root, Path.Combine(root, "APPSDB"));
            var extractor = DialogIoc.Instance.Resolve<IChargeMessdatenExtractorService>();
            await extractor.ExtractAllStandardProjectsMetaDataAsync<JSONSDCardProject, BrarerixSDCardProject>(app, app.BrarerixAppConfigData.MeasurementsProjectConfDirectory);
            await extractor.ExtractAllStandardProjectsChargeConfMetaDataAsync(app);
            app.SetShouldLoadRawCsvMessdaten(true);
            await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ExtractAllStandardProjectsChargeCsvMessDataAsync(app);
            return app;
        }

        // The report reads the charge's statistics table by position (material id, mean,
        // standard deviation, minimum, maximum, count, unit).
        [Fact]
        public async Task StatisticsSection_IsFedTheSelectedChargesStatistics()
        {
            // A CH17 workspace with one charge of two values.
            var root = "H005" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            try
            {
                var app = await LoadCh17WorkspaceAsync(root, "{\"GUID\":\"CHARGE01\",\"displayName\":\"Wand\",\"uuid\":\"C1\",\"matIDL0\":101,\"matIDL1\":-32768,\"valNumL\":2,\"sensorIDL\":3}", "02.02.2026_10:13:01;18.0;1.0;--?--;--?--\n02.02.2026_10:14:22;19.0;1.0;--?--;--?--\n");
                app.CurrentProject = app.BrarerixProjects[0];
                app.CurrentProject.SelectedCharge = (DraveLio.Model.ABrarerixCharge)app.CurrentProject.FindChargeByGuid("CHARGE01");
                m_viewModel.With("BrarerixApp", app);

                var row = Assert.Single(new ChargeDataStatistics().GetMeasurementStatistics().Rows.Cast<System.Data.DataRow>());

                Assert.Equal("101", row["MaterialId"]);
                Assert.Equal(18.5, double.Parse((string)row["MittelWert"], System.Globalization.CultureInfo.CurrentCulture), 3);
                Assert.Equal(18.0, double.Parse((string)row["MinimumValue"], System.Globalization.CultureInfo.CurrentCulture), 3);
                Assert.Equal(19.0, double.Parse((string)row["MaximumValue"], System.Globalization.CultureInfo.CurrentCulture), 3);
                Assert.Equal("2", row["AnzahlMesswerte"]);
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }

        // A grid charge whose measuring stopped before the last cell (3 readings for 2 x 2 cells).
        [Fact]
        public async Task UnfinishedGridCharge_IsConvertedWithTheCellsItHas()
        {
            var root = "H005" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            try
            {
                var app = await LoadCh17WorkspaceAsync(root, "{\"GUID\":\"CHARGE01\",\"displayName\":\"Wand\",\"uuid\":\"C1\",\"mode\":1,\"columns\":2,\"rows\":2,\"matIDL0\":101,\"matIDL1\":-32768,\"valNumL\":3,\"sensorIDL\":3}", "02.02.2026_10:13:01;18.0;1.0;--?--;--?--\n02.02.2026_10:14:22;19.0;1.0;--?--;--?--\n02.02.2026_10:15:40;20.0;1.0;--?--;--?--\n");

                var grid = new ReportRepository().ConvertGetChargeGridData(app.BrarerixProjects[0].FindChargeByGuid("CHARGE01")).First();

                Assert.Equal(new[] { 18f, 19f, 20f }, grid.MessDaten.Select(d => d.Value));
                Assert.Equal(new[] { 0, 1, 0 }, grid.MessDaten.Select(d => d.ColumnIndex));
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
    /// <summary>
    /// Report jobs on the start's services (DraveLioStartServices) in an own application domain,
    /// as StartWiringTests runs them, on a CH17 workspace the start has just made.
    /// </summary>
    [Collection("domains")]
    public class ReportsStartTests
    {
        private static string[] InStart(Func<string[]> work)
        {
            var domain = AppDomain.CreateDomain("h005-" + Guid.NewGuid().ToString("N"), null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var runner = (StartWiringTests.Runner)domain.CreateInstanceAndUnwrap(typeof(StartWiringTests.Runner).Assembly.FullName, typeof(StartWiringTests.Runner).FullName);
                return (string[])runner.Run(work);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static string[] InNewWorkspace(Func<string[]> work)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h005-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var viewModel = (DraveLioProViewModel)DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
                viewModel.PathAppDataFolder = folder;
                viewModel.InitBrarerixApplication(new BrarerixCH17Application(folder, Path.Combine(folder, "AppsDB")));
                return work();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // The raster report explorer's folder and its new-project dialog, then the change-log
        // window's folder.
        [Fact]
        public void FreshWorkspace_ReportExplorerProposesReport01AndKeepsIt_ChangeLogFolderExists()
        {
            var result = InStart(() => InNewWorkspace(() =>
            {
                var folder = new ReportProjectFolder();
                var name = new WindowsAddReportProjectViewModel().Name;
                var project = new ProjectReport(name, name, "Nordwand", "");
                project.SerializeProject();
                folder.AddNewReport(project);
                return new[] { name, new ReportProjectFolder().ListReportProjects.Single().Name,
                    Directory.Exists(AppDataContext.BrarerixApp.BrarerixAppConfigData.ChangeLogsDirectory).ToString() };
            }));

            Assert.Equal(new[] { "REPORT01", "REPORT01", "True" }, result);
        }

        [Fact]
        public void ReportParameters_CarryTheHeadersAuthorAndCompany()
        {
            var result = InStart(() => InNewWorkspace(() =>
            {
                var service = DialogIoc.Instance.Resolve<IReportService>();
                var header = service.ReadReportConfigHeader();
                header.Author = "Anna Berg";
                header.FirmaName = "Holzbau Meier";
                service.SaveReportConfigHeader(header);
                var parameters = new ReportParameterCollection();

                parameters.InitializeReportParameters();
                parameters.InitializeReportFooterParameters();
                return new[] { (string)parameters["CompanyName"].Value, (string)parameters["AuthorName"].Value };
            }));

            Assert.Contains("Holzbau Meier", result[0]);
            Assert.Contains("Anna Berg", result[1]);
        }

        // The charge report book of a workspace with no project open.
        [Fact]
        public void ChargeReportBook_WithoutAProject_IsBuiltWithTheFallbackName()
        {
            var result = InStart(() => InNewWorkspace(() => new[] { new DraveLio.Reports.ReportBook.BrarerixReportBook().DocumentName }));

            Assert.Equal("DocumentReport#Report", result.Single());
        }
    }
}
