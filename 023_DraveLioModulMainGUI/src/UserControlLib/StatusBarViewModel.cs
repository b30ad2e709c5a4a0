using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LogEntriesUI;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The view model of the status bar: the entries of its two drop-down menus open the views and
    /// services the program already has.
    /// </summary>
    public class StatusBarViewModel : BindableBase
    {
        public StatusBarViewModel()
        {
            ShowSdCardContentCommand = new BrarerixDelegateCommand(p => DialogIoc.Instance.Resolve<IDisplayHydrometteCH17SDCardContentAsync>().ShowHydrometteSdCardContent());
            ShowUserDocumentationCommand = new BrarerixDelegateCommand(p => AddTab(TabService.TabItemBrarerixUserDocumentation));
            ShowDeviceUserDocumentationCommand = new BrarerixDelegateCommand(p => AddTab(TabService.TabItemPELNONODevicesUserDocumentation));
            ShowLogBookCommand = new BrarerixDelegateCommand(p => AddTab(TabService.TabItemLogBookViewer));
            ShowImportedImagesCommand = new BrarerixDelegateCommand(p => AddTab(TabService.TabItemBrarerixECloseableProjectFolderImages));
            ShowChangeLogsCommand = new BrarerixDelegateCommand(async p => await DialogIoc.Instance.Resolve<IDisplayChangeLogsService>().DoExecuteOnDisplayChangesLogViewAsync());
            ShowErrorLogsCommand = new BrarerixDelegateCommand(p => new ErrorDataGridView { Owner = DialogViewsState.MainWindow }.Show());
        }

        public IDraveLioProViewModel MainViewModel => AppDataContext.MainViewModel;

        public BrarerixDelegateCommand ShowSdCardContentCommand { get; }

        public BrarerixDelegateCommand ShowUserDocumentationCommand { get; }

        public BrarerixDelegateCommand ShowDeviceUserDocumentationCommand { get; }

        public BrarerixDelegateCommand ShowLogBookCommand { get; }

        public BrarerixDelegateCommand ShowImportedImagesCommand { get; }

        public BrarerixDelegateCommand ShowChangeLogsCommand { get; }

        public BrarerixDelegateCommand ShowErrorLogsCommand { get; }

        private static ICloseableTabItemService TabService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

        private static void AddTab(CloseableBrarerixTabItem tabItem)
        {
            TabService.AddTabItem(tabItem);
        }
    }
}
