using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using System.Linq;

namespace DraveLio.Core.UserControls.Library.Backup
{
    /// <summary>
    /// Backed-up solutions of the selected device. Selecting a solution or one of its projects, or
    /// expanding it in the tree, makes it the device's SelectedApp and announces
    /// "SelectedItemChanged"; deleting takes a solution out of the list and out of the archive list.
    /// </summary>
    public class ArchiveBackupListOfProjectsViewViewModel : BindableBase
    {
        private readonly IBrarerixAppArchiveService archiveService;
        private ArchiveBackupDevice selectedDevice;

        public ArchiveBackupListOfProjectsViewViewModel(IBrarerixAppArchiveService archiveService, ArchiveBackupDevice selectedDevice)
        {
            this.archiveService = archiveService;
            this.selectedDevice = selectedDevice;
            DeleteSolution = new BrarerixDelegateCommand(DoDeleteSolution);
            ExpandSolutionItemsCmd = new BrarerixDelegateCommand(DoSelectSolution);
            OnSelectedCurrentSolution = new BrarerixDelegateCommand(DoSelectSolution);
        }

        public IUnZipArchivedBrarerixAppList UnzippedBrarerixApp => archiveService?.UnzippedBrarerixApp;

        public ArchiveBackupDevice SelectedDevice
        {
            get { return selectedDevice; }
            set { SetProperty(ref selectedDevice, value); }
        }

        public BrarerixDelegateCommand DeleteSolution { get; }

        public BrarerixDelegateCommand ExpandSolutionItemsCmd { get; }

        public BrarerixDelegateCommand OnSelectedCurrentSolution { get; }

        private void DoDeleteSolution(object item)
        {
            var app = item as ABrarerixApplication;
            if (app == null || SelectedDevice == null) return;
            SelectedDevice.Applications.Remove(app);
            UnzippedBrarerixApp?.Remove(app);
            if (SelectedDevice.SelectedApp == app)
            {
                SelectedDevice.SelectedApp = null;
            }
        }

        private void DoSelectSolution(object item)
        {
            if (SelectedDevice == null) return;
            var app = item as ABrarerixApplication;
            if (item is ABrarerixProject project)
            {
                app = SelectedDevice.Applications.FirstOrDefault(a => a.BrarerixProjects.Contains(project));
                if (app != null) app.CurrentProject = project;
            }
            if (app == null) return;
            SelectedDevice.SelectedApp = app;
            UnzippedBrarerixApp?.SetCurrentArchiveBrarerixAppAsSelected(app);
            OnNotifyPropertyChanged("SelectedItemChanged");
        }
    }
}
