using System;
using System.Threading.Tasks;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Modul.MainGUI.Controller;
using DraveLio.UIs.Interfaces.Services;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The view model of the CH17 workspace's ribbon: each ribbon item runs the service of the
    /// program that does its job.
    /// </summary>
    public class RibbonBarBrarerixViewModel : BindableBase, IRibbonBarBrarerixViewModel
    {
        public RibbonBarBrarerixViewModel()
        {
            OnLoadedCommand = new BrarerixDelegateCommand(p => OnExecuteLoadedCommand());
            ScreenShotCommand = new BrarerixDelegateCommand(p => AppService.DoWindowScreenShot());
            ScreenShotToClipBoardCommand = new BrarerixDelegateCommand(p => AppService.CopyWindowScreenShotToClipBoard());
            ChangeLanguageCommand = new BrarerixDelegateCommand(async p => await AppService.ChangeCurrentDialogAppLanguageAsync());
            AboutCommand = new BrarerixDelegateCommand(p => AppService.ShowDraveLioAboutView());
            SaveSolutionCommand = new BrarerixDelegateCommand(async p => await AppService.SerializeCurrentBrarerixAppsAsync());
            ImportSolutionFromDeviceCommand = new BrarerixDelegateCommand(p => DialogIoc.Instance.Resolve<IDisplayHydrometteCH17SDCardContentAsync>().ShowHydrometteSdCardContent(), p => IsWorkSpaceEnabled);
            DeleteSolutionCommand = new BrarerixDelegateCommand(async p => await DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().ClearCurentDraveLioProWorkspaceAsync(), p => IsWorkSpaceEnabled);
            CloseDraveLioCommand = new BrarerixDelegateCommand(p => DialogIoc.Instance.Resolve<IBrarerixMainWindowViewModel>().CloseDraveLioCommand.Execute(p));
            AddProjectCommand = new BrarerixDelegateCommand(p => DialogIoc.Instance.Resolve<IProjectChargesManagementService>().AddNewProject(), p => IsWorkSpaceEnabled);
            DevicePropertiesCommand = new BrarerixDelegateCommand(p => new RibbonBarCommandsHelper().OpenDialogMenuForDeviceProperties(MainViewModel));
            OpenBrowserCommand = new BrarerixDelegateCommand(p => AppService.OpenBrowser());
            CheckForSoftwareUpdateCommand = new BrarerixDelegateCommand(async p => await AppService.InstallUpdateSyncWithInfoAsync(true));
            CheckForFirmwareUpdateCommand = new BrarerixDelegateCommand(p => TabService.AddTabItem(TabService.TabItemEcloseableFirmwareUI), p => IsWorkSpaceEnabled);
            InstallDriverCommand = new BrarerixDelegateCommand(p => DialogIoc.Instance.Resolve<IGlobalApplicationService>().StartInstallationDriversCH17());
            AppDocumentationCommand = new BrarerixDelegateCommand(p => TabService.AddTabItem(TabService.TabItemBrarerixUserDocumentation));
            DeviceDocumentationCommand = new BrarerixDelegateCommand(p => TabService.AddTabItem(TabService.TabItemPELNONODevicesUserDocumentation));
            MoreHelpsCommand = new BrarerixDelegateCommand(p =>
            {
                var service = DialogIoc.Instance.Resolve<IGlobalApplicationService>();
                service.OpenFaqForHydrometteCH17MenuCommand(service.GetRelatedFaQUrl());
            });
        }

        public BrarerixDelegateCommand OnLoadedCommand { get; }

        public BrarerixDelegateCommand ScreenShotCommand { get; }

        public BrarerixDelegateCommand ScreenShotToClipBoardCommand { get; }

        public BrarerixDelegateCommand ChangeLanguageCommand { get; }

        public BrarerixDelegateCommand AboutCommand { get; }

        public BrarerixDelegateCommand SaveSolutionCommand { get; }

        public BrarerixDelegateCommand ImportSolutionFromDeviceCommand { get; }

        public BrarerixDelegateCommand DeleteSolutionCommand { get; }

        public BrarerixDelegateCommand CloseDraveLioCommand { get; }

        public BrarerixDelegateCommand AddProjectCommand { get; }

        public BrarerixDelegateCommand DevicePropertiesCommand { get; }

        public BrarerixDelegateCommand OpenBrowserCommand { get; }

        public BrarerixDelegateCommand CheckForSoftwareUpdateCommand { get; }

        public BrarerixDelegateCommand CheckForFirmwareUpdateCommand { get; }

        public BrarerixDelegateCommand InstallDriverCommand { get; }

        public BrarerixDelegateCommand AppDocumentationCommand { get; }

        public BrarerixDelegateCommand DeviceDocumentationCommand { get; }

        public BrarerixDelegateCommand MoreHelpsCommand { get; }

        /// <summary>
        /// The main window's controller, whose command states the application menu refreshes too.
        /// </summary>
        public BrarerixMainWindowController AppBarViewModel => MainViewModel?.ViewModelMainWindow as BrarerixMainWindowController;

        public DraveLioProViewModel MainViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

        /// <summary>
        /// No import, export or firmware update runs: the items that change the workspace are enabled.
        /// </summary>
        public bool IsWorkSpaceEnabled => MainViewModel != null && !(MainViewModel.IsImportOrExportTaskStarted || MainViewModel.IsFirmwareUpdatesRunning);

        private static IBrarerixApplicationServices AppService => DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();

        private static ICloseableTabItemService TabService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

        public void RaiseCommandsChanged()
        {
            OnNotifyPropertyChanged(nameof(IsWorkSpaceEnabled));
            ImportSolutionFromDeviceCommand.RaiseCanExecuteChanged();
            DeleteSolutionCommand.RaiseCanExecuteChanged();
            AddProjectCommand.RaiseCanExecuteChanged();
            CheckForFirmwareUpdateCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The device menu is about to open: its items follow the current tasks.
        /// </summary>
        public void RefreshTextMenus()
        {
            RaiseCommandsChanged();
        }

        private void OnExecuteLoadedCommand()
        {
            if (MainViewModel == null)
            {
                return;
            }
            MainViewModel.RibbonBarBrarerixVM = this;
            MainViewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(MainViewModel.IsImportOrExportTaskStarted) || args.PropertyName == nameof(MainViewModel.IsFirmwareUpdatesRunning))
                {
                    RaiseCommandsChanged();
                }
            };
        }
    }
}
