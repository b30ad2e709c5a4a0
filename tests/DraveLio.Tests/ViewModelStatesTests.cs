using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.HelperClasses;
using DraveLio.Extension.ViewModel.Modules;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Sensors;
using DraveLio.Model.Utilities;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The main view model's user states, saved and read by DraveLioProStatesService as the start
    /// loads it (ModuleViewModelExtension), and the workspace application it opens.
    /// </summary>
    [Collection("hsvc")]
    public class ViewModelStatesTests
    {
        static ViewModelStatesTests()
        {
            // The states service reads the report service, which the server access module binds.
            RuntimeHelpers.RunClassConstructor(typeof(ServerAccessTests).TypeHandle);
            DialogIoc.Instance.LoadModule<ModuleViewModelExtension>();
            // A language made while restoring takes its placeholder text in the program's language.
            ((Fake<IDraveLioProViewModel>)RemotingServices.GetRealProxy(AppDataContext.MainViewModel)).With("LanguageID", "en");
        }

        private static IDraveLioProStatesService Service => DialogIoc.Instance.Resolve<IDraveLioProStatesService>();

        private static string NewFolder() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h012-" + Guid.NewGuid().ToString("N"))).FullName;

        private static BrarerixCH17Application NewCh17App(string folder) =>
            new BrarerixCH17Application(folder, Path.Combine(folder, "DraveLio", "DraveLio 1.1", "AppsDB"));

        [Fact]
        public void StatesService_SavesTheSettingsAndRestoresThemIntoANewViewModel()
        {
            var folder = NewFolder();
            var saved = new DraveLioProViewModel
            {
                PathAppDataFolder = folder,
                CurrentWorkspaceView = EDialogWorkspace.BL_H_42,
                CurrentAppLanguage = new BrarerixLanguage(new System.Globalization.CultureInfo("de"), false),
                BrarerixSolutionGUID = Guid.NewGuid(),
                IsH42DeviceDriverAlreadyInstalled = true,
                ProxyServerAdresse = "127.0.0.1",
                LastFirmwareUpdateDateTime = new DateTime(2024, 5, 6, 7, 8, 9),
            };
            saved.InitBrarerixApplication(NewCh17App(folder));

            Service.SerializeDraveLioProStates(saved);
            var restored = new DraveLioProViewModel { PathAppDataFolder = folder };
            Service.DeSerializeDraveLioProStates(restored);

            Assert.Equal(EDialogWorkspace.BL_H_42, restored.CurrentWorkspaceView);
            Assert.Equal("de", restored.CurrentAppLanguage.LanguageID);
            Assert.Equal(saved.BrarerixSolutionGUID, restored.BrarerixSolutionGUID);
            Assert.True(restored.IsH42DeviceDriverAlreadyInstalled);
            Assert.Equal("127.0.0.1", restored.ProxyServerAdresse);
            Assert.Equal(saved.LastFirmwareUpdateDateTime, restored.LastFirmwareUpdateDateTime);
        }

        // The current language of an English culture is English, not the select-language entry.
        [Fact]
        public void LanguageOfAnEnglishCulture_IsEnglishNotTheSelectPlaceholder()
        {
            var language = BrarerixLanguageList.FindCurrentCulture2(new System.Globalization.CultureInfo("en-US"));

            Assert.Equal("English", language.CultureName);
            Assert.False(language.IsDefaultLanguage);
        }

        // The global XML file of the early versions is read once into the view model, deleted,
        // and its values written to the JSON states file.
        [Fact]
        public void StatesService_MigratesTheOldXmlStatesFileToJson()
        {
            var folder = NewFolder();
            var viewModel = new DraveLioProViewModel { PathAppDataFolder = folder };
            viewModel.InitBrarerixApplication(NewCh17App(folder));
            var oldFile = viewModel.BrarerixApp.BrarerixAppConfigData.FileNameSerialBrarerixViewModel_OLD;
            var guid = Guid.NewGuid();
            File.WriteAllText(oldFile, "<ApplicationViewModel><BrarerixSolutionGUID>" + guid +
                "</BrarerixSolutionGUID><ProxyServerPort>8080</ProxyServerPort></ApplicationViewModel>");

            Service.DeSerializeDraveLioProStates(viewModel);
            var restored = new DraveLioProViewModel { PathAppDataFolder = folder };
            Service.DeSerializeDraveLioProStates(restored);

            Assert.False(File.Exists(oldFile));
            Assert.Equal(guid, restored.BrarerixSolutionGUID);
            Assert.Equal("8080", restored.ProxyServerPort);
        }

        // In the CSV grid mode only images without measured data take the grid's size, and the
        // image the user selected stays selected.
        [Fact]
        public void GridDataModus_SizesOnlyEmptyImagesAndKeepsTheSelectedImage()
        {
            var app = NewCh17App(NewFolder());
            var project = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PROJEC01");
            var table = new DataTable();
            table.Columns.Add("creationDate", typeof(DateTime));
            table.Columns.Add("matIDL0", typeof(float));
            table.Rows.Add(DateTime.Now, 11f);
            var charge = new BrarerixCharge(project, null, null, DateTime.Now, EMeasMode.MESSUNG_GRID) { DataDisplayMode = EDataDisplayMode.GridViewCSVData };
            charge.SetChargeFileCsvData(new ChargeCsvData(new JsonSDCardChargeConfig { matIDL0 = 1700, columns = 3, rows = 2 }, table));
            var measured = new MessObjectImage { ImagePath = "wall.png", ColumnCount = 4, RowCount = 4 };
            measured.MessDaten.Add(new MessReihe(new SensorNoType(), "matIDL0", table));
            var empty = new MessObjectImage { ImagePath = "floor.png" };
            charge.AddImageAssociatedToCharge(empty);
            charge.AddImageAssociatedToCharge(measured);
            charge.LoadSelectedImage(empty);
            app.CurrentProject = project;
            project.SelectedCharge = charge;

            BrarerixProjectMainVMHelperClass.ForGridDataModusFillImageWithMeasuredData(app);

            Assert.Same(empty, charge.SelectedImageMessObjectBild);
            Assert.Equal(new[] { 3, 2, 4, 4 }, new[] { empty.ColumnCount, empty.RowCount, measured.ColumnCount, measured.RowCount });
        }

        // As the start calls it: the states are read, then the application of the workspace is
        // opened in the folders of the program.
        [Fact]
        public void DeserializeBrarerixAppStates_OpensTheWorkspaceApplication()
        {
            var folder = NewFolder();
            var viewModel = new DraveLioProViewModel { PathAppDataFolder = folder };
            viewModel.Initialize();

            viewModel.DeserializeBrarerixAppStates();

            var app = Assert.IsType<BrarerixCH17Application>(((IDraveLioProViewModel)viewModel).BrarerixApp);
            Assert.Equal(Path.GetDirectoryName(viewModel.FileNameSerialBrarerixViewModel), app.BrarerixAppConfigData.AppRootDirectory);
            Assert.True(Directory.Exists(app.BrarerixAppConfigData.AppDataRootDirectory));
        }
    }
}
