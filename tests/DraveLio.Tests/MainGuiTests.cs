using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Threading.Tasks;
using ClosedXML.Excel;
using DraveLio.Charts.Models.ExcelTableExport;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.ArchivedApp;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Modul.MainGUI.Services;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 023's export and archive jobs without their windows, on a real CH17 workspace that the
    /// view model stand-in holds for each test.
    /// </summary>
    [Collection("hsvc")]
    public class MainGuiTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "h023b-" + Guid.NewGuid().ToString("N"));
        private readonly BrarerixCH17Application m_app;
        private readonly Fake<IDraveLioProViewModel> m_viewModel;
        private readonly object m_savedApp;

        static MainGuiTests()
        {
            // The device service stand-in the archive service asks for the solution's device.
            RuntimeHelpers.RunClassConstructor(typeof(LibUsbComTests).TypeHandle);
        }

        public MainGuiTests()
        {
            TestApp.Ensure();
            m_app = new BrarerixCH17Application(m_root, Path.Combine(m_root, "AppsDB"));
            m_app.BrarerixAppConfigData.CreateAppsDirectoriesAndFiles("");
            m_viewModel = (Fake<IDraveLioProViewModel>)RemotingServices.GetRealProxy(AppDataContext.MainViewModel);
            m_savedApp = m_viewModel.Values["BrarerixApp"];
            m_viewModel.With("BrarerixApp", m_app);
        }

        public void Dispose()
        {
            m_viewModel.With("BrarerixApp", m_savedApp);
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        // A grid charge of 2 sensors x 2 sync times: the values sensor by sync from E5, the
        // material's id two columns after the grid.
        [Fact]
        public void GridChargeMeasurementData_IsExportedToXlsx()
        {
            var project = m_app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PROJEC01");
            var table = new DataTable();
            table.Columns.Add("creationDate", typeof(DateTime));
            table.Columns.Add("matIDL0", typeof(float)).Caption = "Air temperature [1700] (°C)";
            foreach (var value in new[] { 11f, 12f, 21f, 22f })
                table.Rows.Add(new DateTime(2026, 1, 10, 9, 0, 0), value);
            var charge = new BrarerixCharge(project, null, null, DateTime.Now, EMeasMode.MESSUNG_GRID) { GUID = "CHARGE01", Name = "Wand" };
            charge.SetChargeFileCsvData(new ChargeCsvData(new JsonSDCardChargeConfig { matIDL0 = 1700 }, table));
            charge.ColumnGrid.Rows = 2;
            charge.ColumnGrid.Columns = 2;
            var file = Path.Combine(m_root, "grid.xlsx");

            using (var workbook = new XLWorkbook())
            {
                new ApplicationViewCustomServices(null).ExportGridMeasurementData(project, charge, workbook);
                workbook.SaveAs(file);
            }

            using (var workbook = new XLWorkbook(file))
            {
                var sheet = Assert.Single(workbook.Worksheets);
                Assert.Equal(new[] { 11.0, 12.0, 21.0, 22.0 },
                    new[] { sheet.Cell("E5").GetDouble(), sheet.Cell("F5").GetDouble(), sheet.Cell("E6").GetDouble(), sheet.Cell("F6").GetDouble() });
                Assert.Equal(1700, sheet.Cell("H5").GetValue<int>());
            }
        }

        // The measurement table's export (ExcelTableExport, as the table panel calls it with the
        // grid's rows) to an .xlsx name: header from the captions, the values as numbers.
        [Fact]
        public void DataTable_IsExportedToXlsx()
        {
            var table = new DataTable();
            table.Columns.Add("matIDL0", typeof(float)).Caption = "Air temperature [1700] (°C)";
            table.Columns.Add("matIDL1", typeof(float)).Caption = "Humidity [1701] (%)";
            table.Rows.Add(21.5f, 48f);
            table.Rows.Add(22.25f, 51f);
            var file = Path.Combine(m_root, "table.xlsx");

            new ExcelTableExport { Filename = file }.ExportDataTableToFile(table);

            using (var workbook = new XLWorkbook(file))
            {
                var sheet = Assert.Single(workbook.Worksheets);
                Assert.Equal(new object[] { "Air temperature [1700] (°C)", "Humidity [1701] (%)", 21.5, 48.0, 22.25, 51.0 },
                    new object[] { sheet.Cell("A1").GetString(), sheet.Cell("B1").GetString(), sheet.Cell("A2").GetDouble(), sheet.Cell("B2").GetDouble(), sheet.Cell("A3").GetDouble(), sheet.Cell("B3").GetDouble() });
            }
        }

        // An archive as BrarerixAppArchiveService.ArchiveTheCurrentAsync writes it (that method
        // awaits a DispatcherOperation, which Mono's WindowsBase cannot): the states file
        // <solution>.json and the folder <solution> with the workspace's APP folder.
        [Fact]
        public async Task OpenedArchive_RestoresItsProjectsIntoTheWorkspace()
        {
            const string project = "{\"GUID\":\"PROJEC01\",\"displayName\":\"Keller\"}";
            var settings = m_app.BrarerixAppConfigData;
            m_app.NameSolution = "Keller";
            m_app.SerializeAppStatesAsJson();
            var archive = Path.Combine(settings.ArchiveDirectory, "Keller");
            File.Copy(settings.AbsolutFileNameBrarerixApp, archive + ".json");
            Directory.CreateDirectory(Path.Combine(archive, "APP", "PROJECTS", "CONF"));
            File.WriteAllText(Path.Combine(archive, "APP", "PROJECTS", "CONF", "PROJEC01.PRJ"), project);
            var service = new BrarerixAppArchiveService();

            await service.ReadZipFilesWithoutUnzippedAsync();
            var archived = Assert.Single(service.UnzippedBrarerixApp.ListeofUnzipBrarerixApp);
            Assert.Equal("Keller", archived.NameSolution);
            await UnZipArchivedBrarerixAppList.DoExecuteUnzipApplicationWorkspaceAsync(archived);

            Assert.Equal(project, File.ReadAllText(Path.Combine(settings.AppsDbDirectory, "APP", "PROJECTS", "CONF", "PROJEC01.PRJ")));
        }
    }

    /// <summary>
    /// The start's AppDataContext on the start's services, in an own application domain (as
    /// StartWiringTests). The main window's InitializeAppViewModelAsync that builds it and the
    /// notice check that compares its version (AppNavigationService.ShowDialogProNotificationAsync)
    /// name WPF types, which Mono cannot load: the context is built here as they build it.
    /// </summary>
    [Collection("domains")]
    public class MainGuiStartTests
    {
        // The version the notice and update checks compare is the one the start passes (4.2.9),
        // the program's own (DraveLioState), not the assembly's 1.0.0.
        [Fact]
        public void StartContext_GivesTheProgramsVersionAndViewModel()
        {
            var domain = AppDomain.CreateDomain("h035-" + Guid.NewGuid().ToString("N"), null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var runner = (StartWiringTests.Runner)domain.CreateInstanceAndUnwrap(typeof(StartWiringTests.Runner).Assembly.FullName, typeof(StartWiringTests.Runner).FullName);
                var result = (int[])runner.Run((Func<int[]>)(() =>
                {
                    var viewModel = new DraveLioProViewModel { BrarerixSolutionGUID = Guid.NewGuid() };
                    _ = new AppDataContext(viewModel, "4.2.9", viewModel.BrarerixSolutionGUID);
                    return new[] { AppDataContext.DialogVersionNumberAsNumber, DialogIoc.Instance.Resolve<IDraveLioState>().DraveLioVersion,
                        ReferenceEquals(AppDataContext.MainViewModel, viewModel) ? 1 : 0 };
                }));

                Assert.Equal(new[] { 429, 429, 1 }, result);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
