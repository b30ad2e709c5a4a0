using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using System.Collections.ObjectModel;

namespace DraveLio.Core.UserControls.Library.Backup
{
    /// <summary>
    /// A device with the backed-up solutions offered for it and the one selected among them.
    /// </summary>
    public class ArchiveBackupDevice : BindableBase
    {
        private ABrarerixApplication selectedApp;

        public ArchiveBackupDevice(IBrarerixDevice device)
        {
            Device = device;
        }

        public IBrarerixDevice Device { get; }

        public ObservableCollection<ABrarerixApplication> Applications { get; } = new ObservableCollection<ABrarerixApplication>();

        public ABrarerixApplication SelectedApp
        {
            get { return selectedApp; }
            set { SetProperty(ref selectedApp, value); }
        }
    }
}
