/*
 * View model for a workspace-selection dialog. On construction it loads every workspace item from
 * IDraveLioState and keeps the released ones other than the current workspace. It shows them
 * through a CollectionViewSource filtered by device short name. Selecting an item checks it and
 * unchecks the rest. Accepting asks the user to confirm a restart, serializes the current app on a
 * worker task, stores the chosen workspace and restarts the application. Accept is disabled with
 * no selection or when the CH17Device workspace is selected, and cancel closes the hosting window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;

namespace DraveLio.Modul.MainGUI.Workspaces
{
    public class BrarerixWorkspacesAuswahWinVM : BindableBase
    {
        #region Fields

        private readonly IWindowDialog mainWindow;
        private CollectionViewSource _workspaceCollection;
        private string filterText;
        private DialogProWorkSpace m_SelectedWorkspace;

        #endregion Fields

        #region Constructors

        public BrarerixWorkspacesAuswahWinVM(IWindowDialog window)
        {
            SelectWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteSelectWorkSpaceCommand, (p) => { return true; });
            AcceptWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteAcceptWorkSpaceCommand, CanAcceptWorkSpaceCommand);
            CancelSpaceCommand = new BrarerixDelegateCommand(ExecuteCancelSpaceCommand, (p) => { return true; });
            // InitWorkSpaces does not use mainWindow, so it can run before that field is assigned.
            InitWorkSpaces();
            this.mainWindow = window;
        }

        #endregion Constructors

        #region Properties

        public BrarerixDelegateCommand AcceptWorkSpaceCommand { get; }

        public BrarerixDelegateCommand CancelSpaceCommand { get; }

        public string FilterText
        {
            get => filterText;
            set
            {
                // The filter reads FilterText, so the field must be set before Refresh reruns the
                // filter over every item.
                this.filterText = value;
                this._workspaceCollection.View.Refresh();
                RaiseCommand();

            }
        }

        public DialogProWorkSpace SelectedWorkspace
        {
            get => m_SelectedWorkspace;
            set
            {
                // Checking and unchecking happen only when SetProperty reports a change.
                if (base.SetProperty(ref m_SelectedWorkspace, value))
                {
                    if (m_SelectedWorkspace != null)
                    {
                        m_SelectedWorkspace.IsChecked = true;
                    }
                    SetWorkspaceAsSelected(m_SelectedWorkspace);
                }
            }
        }

        public BrarerixDelegateCommand SelectWorkSpaceCommand { get; }

        public ICollectionView WorkspacesCollection => _workspaceCollection.View;
        public List<DialogProWorkSpace> WorkspacesItems { get; private set; } = new List<DialogProWorkSpace>();

        #endregion Properties

        #region Methods

        bool CanAcceptWorkSpaceCommand(object obj)
        {
            if (this.SelectedWorkspace == null)
                return false;
            // The CH17Device workspace cannot be accepted, even though it can be selected.
            if (this.SelectedWorkspace.WorkSpace == DialogWorkspaces.CH17Device)
            {
                return false;
            }

            return true;
        }

        async void ExecuteAcceptWorkSpaceCommand(object obj)
        {
            // The dialog stays hidden while the confirmation box is open. It becomes visible again
            // only if the user does not confirm, since confirming ends in a restart.
            mainWindow.Visibility = Visibility.Hidden;
            var _appNavigationService = DialogIoc.Instance.Resolve<IAppNavigationService>();
            if (SelectedWorkspace != null)
            {
                var workspaceName = _appNavigationService.GetCurrentWorkspaceByKey(SelectedWorkspace.WorkSpace);
                var text = string.Format(Resources.TextSelectedDialogWorkspace, workspaceName);
                if (MessageBoxExit.ShowWarning(Resources.TextMessageBoxTitleRestartApplication, null, text, "", MessageBoxImage.Exclamation, true, MessageBoxOptions.None) == MessageBoxResult.OK)
                {
                    // Serialization is awaited on a pool thread. The workspace is stored and the
                    // restart triggered only after it has finished.
                    await Task.Run(() =>
                    {
                        AppDataContext.MainViewModel.SerializeCurrentBrarerixApp();
                    });
                    AppDataContext.MainViewModel.CurrentWorkspaceView = this.SelectedWorkspace.WorkSpace;
                    App.RestartDraveLioPro();
                    return;
                }
                this.mainWindow.Visibility = Visibility.Visible;
            }
        }

        void ExecuteCancelSpaceCommand(object obj)
        {
            this.mainWindow.Close();
        }

        void ExecuteSelectWorkSpaceCommand(object obj)
        {
            // A parameter that is not a DialogProWorkSpace becomes null, which clears the
            // selection and unchecks all items.
            var item = obj as DialogProWorkSpace;
            this.SelectedWorkspace = item;
            if (SelectedWorkspace != null)
            {
                SelectedWorkspace.IsChecked = true;
            }
            SetWorkspaceAsSelected(item);
            RaiseCommand();
        }

        void InitWorkSpaces()
        {
            var workspaces = DialogIoc.Instance.Resolve<IDraveLioState>().GetAllWorkspaceItems();
            this.WorkspacesItems = new List<DialogProWorkSpace>();
            // Example: with current workspace A and items A (released), B (released) and C (not
            // released), only B is listed.
            workspaces.Where(item => item.WorkSpace != AppDataContext.MainViewModel.CurrentWorkspaceView).Where(item => item.IsReleased).ToList().ForEach(item =>
            {
                this.WorkspacesItems.Add(item);
            });
            this._workspaceCollection = new CollectionViewSource();
            // WorkspacesItems is a plain List, so the view shows later changes to it only after a
            // Refresh.
            _workspaceCollection.Source = WorkspacesItems;
            this._workspaceCollection.Filter += OnWorkspacecollection_Filter;
        }

        void OnWorkspacecollection_Filter(object sender, FilterEventArgs e)
        {
            if (string.IsNullOrEmpty(FilterText))
            {
                e.Accepted = true;
                return;
            }
            var workspace = e.Item as DialogProWorkSpace;
            // Case-insensitive substring match: the filter "ch" accepts the short name "CH17".
            // DeviceShortName is expected to be non-null.
            if (workspace.DeviceShortName.ToUpper().Contains(FilterText.ToUpper()))
            {
                e.Accepted = true;
                return;
            }

            e.Accepted = false;
        }

        void RaiseCommand()
        {
            this.AcceptWorkSpaceCommand.RaiseCanExecuteChanged();
            this.SelectWorkSpaceCommand.RaiseCanExecuteChanged();
            // Raising both names lets bindings re-read the filter text and the selection after
            // either one changes.
            base.OnNotifyPropertyChanged(nameof(FilterText));
            base.OnNotifyPropertyChanged(nameof(SelectedWorkspace));
        }

        void SetWorkspaceAsSelected(DialogProWorkSpace workspace)
        {
            if (workspace == null)
            {
                WorkspacesItems?.ForEach(item =>
                {
                    item.IsChecked = false;
                });
                return;
            }

            // This loop only unchecks the other items. Callers set IsChecked on the chosen item
            // themselves, and items sharing its WorkSpace key are left unchanged.
            foreach (var item in WorkspacesItems)
            {
                if (item.WorkSpace != workspace.WorkSpace)
                {
                    item.IsChecked = false;
                }
            }
        }

        #endregion Methods
    }
}
