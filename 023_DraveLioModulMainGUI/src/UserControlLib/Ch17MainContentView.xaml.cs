/*
 * Runs the startup of the main CH17 content view. The control's constructor creates its view
 * model, and that view model's load command restores saved application state and the list of
 * connected devices. It then extracts and imports projects, sets the export and import folders and
 * builds the shared AppDataContext references. The application view model and the services are
 * resolved from DialogIoc on every property access rather than stored. The load command wraps its
 * three stages in separate try blocks, so a logged failure in one stage does not stop the next
 * one.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.Modul.MainGUI.Commands;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for Ch17MainContentView.xaml
    /// </summary>
    public partial class Ch17MainContentView : UserControl
    {
        public Ch17MainContentView()
        {
            InitializeComponent();
            try
            {
                // If constructing the view model throws, the exception is discarded and the
                // control is left without a DataContext, so bindings to its commands have no
                // source.
                this.DataContext = new Ch17MainContentViewViewModel();
            }
            catch (Exception)
            {
            }
        }
    }


    public class Ch17MainContentViewViewModel : BindableBase
    {
        public Ch17MainContentViewViewModel()
        {
            // Both can-execute predicates return true for any parameter, so neither command is
            // ever disabled.
            LoadedCommand = new BrarerixDelegateCommand(OnLoadedCommand, (p) => true);
            UnLoadedCommand = new BrarerixDelegateCommand(ExecuteUnLoadedCommand, (p) => true);
        }

        public BrarerixDelegateCommand LoadedCommand { get;}
        public IBrarerixApplicationServices Service => DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
        public BrarerixDelegateCommand UnLoadedCommand { get; }

        /// <summary>
        /// Resolved on each access and cast with as, so this is null when the registered
        /// IDraveLioProViewModel is not a DraveLioProViewModel.
        /// </summary>
        public DraveLioProViewModel ViewModel=> DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

        public async Task InitializeAppViewModelAsync()
        {
            // The app JSON is loaded only when no app object exists yet, so an existing one is
            // kept.
            if (this.ViewModel.BrarerixApp == null)
            {
                await this.ViewModel.ReadBrarerixAppJsonObjectAsync();
            }

            // The as cast yields null for any app that is not a BrarerixCH17Application; the
            // extractor and loader then receive null, and the two ?. calls at the end are skipped.
            BrarerixCH17Application brarerixApp = this.ViewModel.BrarerixApp as BrarerixCH17Application;

            await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync(brarerixApp);


            await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().ImportDraveLioProjectFolderToMainWorkspaceAsync(brarerixApp);

            await InitializeApp();
            // The default project and charge are chosen only after extraction, import and
            // InitializeApp have all completed.
            brarerixApp?.SetDefaultProjectSelected();
            brarerixApp?.CurrentProject?.SetDefaultSelectedCharge();
        }

        private void ExecuteUnLoadedCommand(object obj)
        {
       
        }

        private async Task InitializeApp()
        {
            try
            {
                // This is the same guard as in InitializeAppViewModelAsync; it loads only if the
                // app is still null at this point.
                if (ViewModel.BrarerixApp == null)
                {
                    await ViewModel.ReadBrarerixAppJsonObjectAsync();
                }

                // Set the new serial Number for recently used device.
                ViewModel.UpdateRecentlyConnectedDevicesWithNewSerialNumberFormat();

                // Throws if BrarerixApp is still null after loading; the catch below logs it and
                // the export and import paths are left unchanged.
                CommandFactoryGroup2.ExportDirectoryPath = ViewModel.BrarerixApp.BrarerixAppConfigData.ProjectExportDir;
                CommandFactoryGroup2.ImportDirectoryPath = ViewModel.BrarerixApp.BrarerixAppConfigData.ProjectImportDir;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("App.InitializeAppViewModelAsync(1)", ex, "");
            }

            // Update references
            string version = "4.2.9";
            // This step sits outside the try, so the references model is rebuilt from the view
            // model, the fixed version string and the solution GUID even when reading the config
            // paths failed.
            DialogUiState.ReferencesModel = new AppDataContext(viewModel: this.ViewModel, version: version, this.ViewModel.BrarerixSolutionGUID);
        }

        /// <summary>
        /// async void because it is called from a command; the first two steps log their own
        /// failures and work continues, and an exception from the later steps is logged here.
        /// </summary>
        private async void OnLoadedCommand(object obj)
        {
            try
            {
                await this.Service.DeserializeCurrentAppStatesAsync();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("deserializeBrarerixApp(main-1)", ex, "");
            }

            try
            {
                // The as cast passes null when the current app is not a BrarerixCH17Application.
                await DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>().DeSerializeListConnectedCh17HydromettesAsync(this.ViewModel.BrarerixApp as BrarerixCH17Application);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Init-DevicesAsync(main-1)", ex, "");

            }


            try
            {
                await this.InitializeAppViewModelAsync();

                // Runs only if InitializeAppViewModelAsync finished without throwing, and it takes
                // the app from AppDataContext.BrarerixApp rather than from ViewModel.
                await DialogIoc.Instance.Resolve<IServiceDeserializedProjectFolders>().RenameAllArchiveConfigFilesNameAsync(AppDataContext.BrarerixApp);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("InitializeAppViewModelAsync(main-1)", ex, "");
            }
        }

    
    }
}
