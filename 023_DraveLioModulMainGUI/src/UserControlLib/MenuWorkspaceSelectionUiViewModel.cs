/*
 * Lets the user pick one workspace from a filterable list and then accept it. Workspaces come from
 * IDraveLioState at construction and are shown through a CollectionViewSource that filters
 * case-insensitively on DeviceShortName. A selection made through the SelectedWorkspace binding or
 * through SelectWorkSpaceCommand sets the chosen item's IsChecked and clears it on items with a
 * different WorkSpace value. Accepting writes the chosen WorkSpace to the shared main view model
 * and restarts the application.
 */
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class MenuWorkspaceSelectionUiViewModel : BindableBase
    {
        private DialogProWorkSpace _mSelectedWorkspace;
        private CollectionViewSource _mWorkspaceCollection;
        private string _mFilterText = string.Empty;

        /// <summary>
        /// Order matters here: the commands must exist before RaiseCommand runs, and InitWorkspaces
        /// must replace the placeholder list before index 0 is read. An empty workspace list makes
        /// that index throw ArgumentOutOfRangeException.
        /// </summary>
        public MenuWorkspaceSelectionUiViewModel()
        {
            WorkspacesItems = new List<DialogProWorkSpace>();
            SelectWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteSelectWorkSpaceCommand, p => true);
            AcceptWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteAcceptWorkSpaceCommand, CanAcceptWorkSpaceCommand);
            InitWorkspaces();
            SelectedWorkspace = WorkspacesItems[0];
            RaiseCommand();
        }

        public BrarerixDelegateCommand AcceptWorkSpaceCommand { get; }

        public string FilterText
        {
            get => _mFilterText;
            // Refreshing the view reruns OnWorkspacecollection_Filter for every item. The setter
            // does not check for an unchanged value, so every assignment refreshes the view and
            // raises notifications.
            set
            {
                _mFilterText = value;
                _mWorkspaceCollection.View.Refresh();
                RaiseCommand();
            }
        }

        public DialogProWorkSpace SelectedWorkspace
        {
            get => _mSelectedWorkspace;
            set
            {
                // SetProperty returns false when the value is unchanged, so selecting the current
                // item again skips the checking and unchecking below.
                if (!SetProperty(ref _mSelectedWorkspace, value, nameof(SelectedWorkspace))) return;
                if (_mSelectedWorkspace != null)
                {
                    _mSelectedWorkspace.IsChecked = true;
                }

                SetWorkspaceAsSelected(_mSelectedWorkspace);
            }
        }

        public BrarerixDelegateCommand SelectWorkSpaceCommand { get; }
        public ICollectionView WorkspacesCollection => _mWorkspaceCollection.View;

        public List<DialogProWorkSpace> WorkspacesItems { get; set; }

        /// <summary>
        /// Both a missing selection and a workspace whose WorkSpace value casts to -111 make Accept
        /// unavailable.
        /// </summary>
        private bool CanAcceptWorkSpaceCommand(object obj)
        {
            if (SelectedWorkspace == null)
            {
                return false;
            }

            return (int)SelectedWorkspace.WorkSpace != -111;
        }

        private void ExecuteAcceptWorkSpaceCommand(object obj)
        {
            var service = DialogIoc.Instance.Resolve<IAppNavigationService>();
            if (SelectedWorkspace != null)
            {
                DraveLio.Interfaces.V1.AppDataContext.MainViewModel.CurrentWorkspaceView = SelectedWorkspace.WorkSpace;
                App.RestartDraveLioPro();
            }
        }

        private void ExecuteSelectWorkSpaceCommand(object obj)
        {
            // The check marks are applied again after the assignment because the setter returns
            // early when the same workspace is chosen twice. A parameter that is not a
            // DialogProWorkSpace becomes null, which clears every check mark.
            var selectedWorkspace = obj as DialogProWorkSpace;
            SelectedWorkspace = selectedWorkspace;

            if (SelectedWorkspace != null)
            {
                SelectedWorkspace.IsChecked = true;
                SetWorkspaceAsSelected(selectedWorkspace);
            }
            RaiseCommand();
        }

        private void InitWorkspaces()
        {
            WorkspacesItems = DialogIoc.Instance.Resolve<IDraveLioState>().GetAllWorkspaceItems();
            _mWorkspaceCollection = new CollectionViewSource
            {
                Source = WorkspacesItems
            };
            _mWorkspaceCollection.Filter += OnWorkspacecollection_Filter;
        }

        private void OnWorkspacecollection_Filter(object sender, FilterEventArgs e)
        {
            // An empty filter accepts every item. Otherwise an item passes only when its
            // upper-cased DeviceShortName contains the upper-cased filter text: for example, the
            // filter "ab" matches "XABY". Items that are not workspaces are rejected.
            if (string.IsNullOrEmpty(FilterText))
            {
                e.Accepted = true;
                return;
            }

            if (e.Item is DialogProWorkSpace content)
            {
                if (content.DeviceShortName.ToUpper().Contains(FilterText.ToUpper()))
                {
                    e.Accepted = true;
                    return;
                }
            }

            e.Accepted = false;
        }

        /// <summary>
        /// Raises both property notifications even when nothing changed, so bindings read
        /// FilterText and SelectedWorkspace again after each filter change or command.
        /// </summary>
        private void RaiseCommand()
        {
            AcceptWorkSpaceCommand.RaiseCanExecuteChanged();
            SelectWorkSpaceCommand.RaiseCanExecuteChanged();

            OnNotifyPropertyChanged(nameof(FilterText));
            OnNotifyPropertyChanged(nameof(SelectedWorkspace));
        }

        private void SetWorkspaceAsSelected(DialogProWorkSpace workspace)
        {
            if (workspace == null)
            {
                WorkspacesItems?.ForEach((item) => item.IsChecked = false);
                return;
            }

            // Items are compared by WorkSpace value rather than by reference, so an item with the
            // same value as the selected one keeps its current IsChecked state.
            foreach (var item in WorkspacesItems)
            {
                if (item.WorkSpace != workspace.WorkSpace)
                {
                    item.IsChecked = false;
                }
            }
        }
    }
}
