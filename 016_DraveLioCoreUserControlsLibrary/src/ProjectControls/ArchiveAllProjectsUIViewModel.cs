using DraveLio.Interfaces.V1.BrarerixAppArchives;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Archived solutions of the archive service. Expanding a solution, project or charge in the
    /// tree marks it as selected in the archive list and announces "SelectedItemChanged", after which
    /// SelectedSolution is the archived solution it belongs to.
    /// </summary>
    public class ArchiveAllProjectsUIViewModel : BindableBase
    {
        private readonly IBrarerixAppArchiveService archiveService;
        private readonly ABrarerixApplication brarerixApp;
        private object selectedSolution;

        public ArchiveAllProjectsUIViewModel(IBrarerixAppArchiveService archiveService, ABrarerixApplication brarerixApp)
        {
            this.archiveService = archiveService;
            this.brarerixApp = brarerixApp;
            ExpandSolutionItemsCmd = new BrarerixDelegateCommand(DoExpandSolutionItems);
        }

        public IUnZipArchivedBrarerixAppList UnzippedBrarerixApp => archiveService?.UnzippedBrarerixApp ?? brarerixApp?.UnzippedBrarerixApp;

        public object SelectedSolution
        {
            get { return selectedSolution; }
            set { SetProperty(ref selectedSolution, value); }
        }

        public BrarerixDelegateCommand ExpandSolutionItemsCmd { get; }

        private void DoExpandSolutionItems(object item)
        {
            var archive = UnzippedBrarerixApp;
            if (archive == null) return;
            if (item is ABrarerixApplication app)
            {
                archive.SetCurrentArchiveBrarerixAppAsSelected(app);
            }
            else if (item is ABrarerixProject project)
            {
                archive.FindProjectAndSetAsSelected(project);
            }
            else if (item is ABrarerixCharge charge)
            {
                archive.SearchAndSetGivenChargeAsSelected(charge);
            }
            else
            {
                return;
            }
            SelectedSolution = archive.CurrentSelectedBrarerixApp;
            OnNotifyPropertyChanged("SelectedItemChanged");
        }
    }
}
