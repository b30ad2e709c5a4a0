/*
 * Lists the available workspaces, lets the user filter and pick one, and on acceptance makes the
 * pick the current workspace and restarts the application. The list comes from the state service
 * and is wrapped in a filtered collection view that matches the filter text against each item's
 * DeviceShortName, ignoring case. Whichever path sets the selection, the chosen item ends up
 * checked and items with a different WorkSpace value are unchecked. The constructor must build
 * both commands before it selects the first workspace and raises command state.
 */
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Viewmodel to support the workspace selection menu.
    /// </summary>
    public class MenuWorkspaceSelectionUIViewModel : BindableBase
    {
        #region Fields

        /// <summary>
        /// Backing field for SelectedWorkspace; its setter keeps the IsChecked flags in step with
        /// it.
        /// </summary>
        private DialogProWorkSpace m_SelectedWorkspace;
        private string m_FilterText = string.Empty;
        /// <summary>
        /// Stays null until InitWorkspaces runs, and both WorkspacesCollection and the FilterText
        /// setter dereference it.
        /// </summary>
        private CollectionViewSource m_WorkspaceCollection = null;

        #endregion

        /// <summary>
        /// Constructor..
        /// </summary>
        public MenuWorkspaceSelectionUIViewModel()
        {
            WorkspacesItems = new List<DialogProWorkSpace>();

            SelectWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteSelectWorkSpaceCommand, (p) => { return true; });
            AcceptWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteAcceptWorkSpaceCommand, CanAcceptWorkSpaceCommand);

            // Loads the items and builds the filtered view; it must run before the first item can
            // be selected, and the list must contain at least one workspace for the indexer below.
            InitWorkspaces();
            SelectedWorkspace = WorkspacesItems[0];
            RaiseCommand();
        }

        #region Command Methods

        public BrarerixDelegateCommand AcceptWorkSpaceCommand { get; }
        /// <summary>
        /// Checks whether a workspace has been selected that can be accepted
        /// </summary>
        /// <param name="obj">not used</param>
        private bool CanAcceptWorkSpaceCommand(object obj)
        {
            if (SelectedWorkspace == null)
                return false;
            // A workspace whose value is AppWorkSpace.NONE cannot be accepted, so the Accept
            // button stays disabled for it.
            return SelectedWorkspace.WorkSpace != AppWorkSpace.NONE;
        }

        /// <summary>
        /// Sets the selected workspace as the current one and restarts the application
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteAcceptWorkSpaceCommand(object obj)
        {
            var service = DialogIoc.Instance.Resolve<IAppNavigationService>();

            if (SelectedWorkspace != null)
            {
                // Stores the new workspace on the main view model before the restart call.
                AppDataContext.MainViewModel.CurrentWorkspaceView = SelectedWorkspace.WorkSpace;
                App.RestartDraveLioPro();
            }
        }

        public BrarerixDelegateCommand SelectWorkSpaceCommand { get; }
        private void ExecuteSelectWorkSpaceCommand(object obj)
        {
             // A command parameter that is not a DialogProWorkSpace becomes null, and through the
             // setter this clears every check.
             var deviceSelectedItem = obj as DialogProWorkSpace;

            SelectedWorkspace = deviceSelectedItem;

            if (SelectedWorkspace != null)
            {
                // The setter only acts when the value changes, so re-clicking the current item
                // relies on these lines to keep it checked and the others unchecked.
                SelectedWorkspace.IsChecked = true;
                SetWorkspaceAsSelected(deviceSelectedItem);
            }

            RaiseCommand();
        }


        #endregion

        #region Properties

        public List<DialogProWorkSpace> WorkspacesItems { get; set; }

        /// <summary>
        /// Bind to the Listbox as a display 
        /// </summary>
        public ICollectionView WorkspacesCollection
        {
            // The view reads the list assigned in InitWorkspaces, so replacing WorkspacesItems
            // later does not change what is shown.
            get { return m_WorkspaceCollection.View; }
        }



        /// <summary>
        /// Bind to the textbox used to filer device works
        /// </summary>
        public string FilterText
        {
            get { return m_FilterText; }
            set
            {
                m_FilterText = value;
                // Refresh runs the filter handler again for each item.
                m_WorkspaceCollection.View.Refresh();
                RaiseCommand();

            }
        }

        /// <summary>
        /// Bind the selected workspace in order to have 
        /// only one selection at the same time.
        /// </summary>
        public DialogProWorkSpace SelectedWorkspace
        {
            get { return m_SelectedWorkspace; }
            set
            {
                if (SetProperty(ref m_SelectedWorkspace, value))
                {
                    if (m_SelectedWorkspace != null)
                        m_SelectedWorkspace.IsChecked = true;
                    SetWorkspaceAsSelected(m_SelectedWorkspace);
                }
            }
        }

        #endregion



        #region Helper

        private void InitWorkspaces()
        {
            var dialogState = DialogIoc.Instance.Resolve<IDraveLioState>();
            WorkspacesItems = dialogState.GetAllWorkspaceItems();


            m_WorkspaceCollection = new CollectionViewSource();
            m_WorkspaceCollection.Source = WorkspacesItems;
            m_WorkspaceCollection.Filter += OnWorkspacecollection_Filter;

        }

        /// <summary>
        /// Filter the collection of workspaces based on the receive text.
        /// Search key is matched against the workspace's DeviceShortName.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWorkspacecollection_Filter(object sender, FilterEventArgs e)
        {
            // An empty filter shows all workspaces.
            if (string.IsNullOrEmpty(FilterText))
            {
                e.Accepted = true;
                return;
            }

            if (e.Item is DialogProWorkSpace param)
            {
                // Both sides are upper-cased, so a filter of "ab" matches a short name such as
                // "XABC".
                if (param.DeviceShortName.ToUpper().Contains(FilterText.ToUpper()))
                {
                    e.Accepted = true;
                    return;
                }

            }
            // Non-workspace items and names that do not match are hidden.
            e.Accepted = false;
        }

        private void RaiseCommand()
        {
            AcceptWorkSpaceCommand.RaiseCanExecuteChanged();
            SelectWorkSpaceCommand.RaiseCanExecuteChanged();

            // Tells the bindings to re-read the filter text and the selection.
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

            foreach (var item in this.WorkspacesItems)
            {
                // Compares by WorkSpace value, not by reference; the chosen item itself is checked
                // by the caller.
                if (item.WorkSpace != workspace.WorkSpace)
                {
                    item.IsChecked = false;
                }
            }
        }

        #endregion
    }
}
