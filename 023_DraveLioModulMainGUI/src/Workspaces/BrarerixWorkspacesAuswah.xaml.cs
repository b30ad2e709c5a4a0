/*
 * Provides a dialog for switching the workspace: it lists released workspaces other than the
 * current one and filters them by device short name. The window hands itself to its view model as
 * an IWindowDialog so the view model can hide, show or close it. A chosen workspace is marked
 * through IsChecked while every other item is cleared. Accepting asks for confirmation, serializes
 * the current app on a worker thread, stores the new workspace and restarts the application;
 * declining shows the window again.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.UIs.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Modul.MainGUI.Workspaces
{
	/// <summary>
	/// Interaction logic for BrarerixWorkspacesAuswahWin.xaml
	/// </summary>
	public partial class BrarerixWorkspacesAuswahWin : Window, IWindowDialog
	{
		public BrarerixWorkspacesAuswahWin()
		{
			InitializeComponent();
			// The view model keeps this window only through IWindowDialog.
			DataContext = new BrarerixWorkspacesAuswahWinVm(this);
		}

		void IWindowDialog.Close()
		{
			Close();
		}


#region Interface Implementaition


		Visibility IWindowDialog.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}


#endregion Interface Implementaition
	}

	public class BrarerixWorkspacesAuswahWinVm : BindableBase
	{
		private readonly IWindowDialog _mainWindow;
		private CollectionViewSource _workspaceCollection;
		private string _filterText;
		private DialogProWorkSpace _mSelectedWorkspace;

		public List<DialogProWorkSpace> WorkspacesItems { get; private set; } =
			new List<DialogProWorkSpace>();

		public BrarerixWorkspacesAuswahWinVm(IWindowDialog window)
		{
			SelectWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteSelectWorkSpaceCommand, p => true);
			AcceptWorkSpaceCommand =
				new BrarerixDelegateCommand(ExecuteAcceptWorkSpaceCommand, CanAcceptWorkSpaceCommand);

			CancelSpaceCommand = new BrarerixDelegateCommand(ExecuteCancelSpaceCommand, p => true);
			// InitWorkSpaces does not use _mainWindow, so assigning it afterwards is harmless.
			InitWorkSpaces();
			_mainWindow = window;
		}

		public BrarerixDelegateCommand AcceptWorkSpaceCommand { get; }

		public BrarerixDelegateCommand CancelSpaceCommand { get; }

		/// <summary>
		/// Setting the filter re-runs the view's filter for every item and re-raises command state
		/// and property notifications.
		/// </summary>
		public string FilterText
		{
			get { return _filterText; }
			set
			{
				_filterText = value;
				_workspaceCollection.View.Refresh();
				RaiseCommand();
			}
		}

		public DialogProWorkSpace SelectedWorkspace
		{
			get { return _mSelectedWorkspace; }
			set
			{
				// SetProperty is true only when the value changes, so reselecting the same
				// workspace does nothing; a null value clears every check mark.
				if (SetProperty(ref _mSelectedWorkspace, value, "SelectedWorkspace"))
				{
					if (_mSelectedWorkspace != null)
					{
						_mSelectedWorkspace.IsChecked = true;
					}

					SetWorkspaceAsSelected(_mSelectedWorkspace);
				}
			}
		}
		public BrarerixDelegateCommand SelectWorkSpaceCommand { get; }

		public ICollectionView WorkspacesCollection => _workspaceCollection.View;

		private bool CanAcceptWorkSpaceCommand(object obj)
		{
			if (SelectedWorkspace == null)
			{
				return false;
			}

			// The unknown-workspace key is never accepted, even when selected.
			if (SelectedWorkspace.WorkSpace == BrarerixMessageWorkspaces.DraveLioProUnknownWorkspaceGuid)
			{
				return false;
			}

			return true;
		}

		private async void ExecuteAcceptWorkSpaceCommand(object obj)
		{
			// Hidden while the confirmation box is open; only the Cancel branch makes it visible
			// again.
			_mainWindow.Visibility = Visibility.Hidden;

			var navigationService = DialogIoc.Instance.Resolve<IAppNavigationService>();

			if (SelectedWorkspace != null)
			{
				var workSpace = navigationService.GetCurrentWorkspaceByKey(SelectedWorkspace.WorkSpace);
				string textMsg =
					 string.Format(DraveLio.Core.Resources.Resources.TextSelectedDialogWorkspace, workSpace);

				if (DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(Resources.TextMessageBoxTitleRestartApplication, null,
					textMsg) == MessageBoxResult.OK)
				{
					// Serialization runs on the thread pool so the UI is not blocked while saving
					// before the restart.
					await Task.Run(() =>
					{
						AppDataContext.MainViewModel.SerializeCurrentBrarerixApp();
					});
					AppDataContext.MainViewModel.CurrentWorkspaceView = SelectedWorkspace.WorkSpace;
					App.RestartDraveLioPro();
				}
				else
				{
					_mainWindow.Visibility = Visibility.Visible;
				}
			}
		}

		private void ExecuteCancelSpaceCommand(object obj)
		{
			_mainWindow.Close();
		}

		private void ExecuteSelectWorkSpaceCommand(object obj)
		{
			// A parameter that is not a DialogProWorkSpace becomes null, which clears all check
			// marks.
			var workspace = obj as DialogProWorkSpace;
			SelectedWorkspace = workspace;
			if (SelectedWorkspace != null)
			{
				SelectedWorkspace.IsChecked = true;
			}

			SetWorkspaceAsSelected(workspace);
			RaiseCommand();
		}

		private void InitWorkSpaces()
		{
			var dialogStateService = DialogIoc.Instance.Resolve<IDraveLioState>();
			var workSpaceList = dialogStateService.GetAllWorkspaceItems();
			WorkspacesItems = new List<DialogProWorkSpace>();
			// Drops the current workspace and unreleased ones: from A (current), B (released) and
			// C (not released), only B is listed.
			workSpaceList.Where(item => item.WorkSpace != AppDataContext.MainViewModel.CurrentWorkspaceView).
				Where(item=> item.IsReleased).
				ToList().ForEach(item => WorkspacesItems.Add(item));

			_workspaceCollection = new CollectionViewSource();
			_workspaceCollection.Source = WorkspacesItems;
			_workspaceCollection.Filter += OnWorkspacecollection_Filter;
		}

		private void OnWorkspacecollection_Filter(object sender, FilterEventArgs e)
		{
			if (string.IsNullOrEmpty(FilterText))
			{
				e.Accepted = true;
				return;
			}

			// Case-insensitive substring match via ToUpper: filter "ab" accepts a device short
			// name "XABY".
			if ((e.Item as DialogProWorkSpace).DeviceShortName.ToUpper().Contains(FilterText.ToUpper()))
			{
				e.Accepted = true;
				return;

			}

			e.Accepted = false;

		}

		private void RaiseCommand()
		{
			AcceptWorkSpaceCommand.RaiseCanExecuteChanged();
			SelectWorkSpaceCommand.RaiseCanExecuteChanged();

			OnNotifyPropertyChanged(nameof(FilterText));
			OnNotifyPropertyChanged(nameof(SelectedWorkspace));
		}
		/// <summary>
		/// Clears IsChecked on every item whose key differs from the given workspace; it leaves the
		/// matching item unchanged, so callers set IsChecked themselves.
		/// </summary>
		private void SetWorkspaceAsSelected(DialogProWorkSpace workspace)
		{
			if (workspace == null)
			{
				WorkspacesItems?.ForEach(item => item.IsChecked = false);
				return;
			}

			foreach (var ws in WorkspacesItems)
			{
				if (ws.WorkSpace != workspace.WorkSpace)
				{
					ws.IsChecked = false;
				}
			}

		}

	}
}
