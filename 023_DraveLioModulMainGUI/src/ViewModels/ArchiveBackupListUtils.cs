using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Core.UserControls.Library.Backup;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Backup;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.ViewModels
{
    /// <summary>
    /// The backed-up solutions of the CH17 devices: the list view's model for the first backed-up
    /// device, and opening a backed-up solution through the archive commands.
    /// </summary>
    public class ArchiveBackupListUtils : IArchiveBackupListModel
    {
        private readonly DraveLioProViewModel _viewModel;
        private ArchiveBackupListOfProjectsViewViewModel _archiveProjectsViewModel;

        public ArchiveBackupListUtils(DraveLioProViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public BindableBase ArchiveProjectsViewModel =>
            _archiveProjectsViewModel ?? (_archiveProjectsViewModel = new ArchiveBackupListOfProjectsViewViewModel(
                DialogIoc.Instance.Resolve<IBrarerixAppArchiveService>(),
                BackupCH17Devices.Count > 0 ? new ArchiveBackupDevice(BackupCH17Devices.First()) : null));

        public List<IBrarerixDevice> BackupCH17Devices { get; set; } = new List<IBrarerixDevice>();

        public Task OnExecuteOpenBackupSolutionsAsync()
        {
            return DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().DoExecuteOpenArchivedProjectAsync();
        }
    }
}
