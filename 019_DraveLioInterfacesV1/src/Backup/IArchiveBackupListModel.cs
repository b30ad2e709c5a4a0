using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Backup
{
    /// <summary>
    /// This interface allow use of archive backup solutions model  
    /// </summary>
    public interface IArchiveBackupListModel
    {
        /// <summary>
        /// Backup solutions browser view model
        /// </summary>
        BindableBase ArchiveProjectsViewModel { get; }

        /// <summary>
        /// Devices whose backups are offered; the list is settable, so it can be replaced as a
        /// whole.
        /// </summary>
        List<IBrarerixDevice> BackupCH17Devices { get; set; }

        /// <summary>
        /// Open the backup solutions on dialog file manager view model
        /// </summary>
        Task OnExecuteOpenBackupSolutionsAsync();
    }
}
