/*
 * Code-behind and view model for a detail view that browses a project's attached images in a flip
 * view and adds or removes them. The control builds its view model from the main view model, whose
 * current project is read once at construction. Menu clicks run the view-model commands with the
 * flip view's selected index and then rebind the flip view, so it shows the changed list. Removal
 * asks for confirmation, passes the removed entry to the main view model and drops it from the
 * list. When the control unloads, files in the main view model's deletion list are erased from
 * disk.
 */
#region Using
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// Interaction logic for OtherDataUserControlDetailsAnsicht.xaml
    /// </summary>
    public partial class OtherDataUserControlDetailsAnsicht : UserControl
    {
        /// <summary>
        /// Main view model from the constructor; the source of the current project and of the
        /// deletion list.
        /// </summary>
        DraveLioProViewModel ViewModel = null;
        private OtherDataUserControlDetailsAnsichtViewModel ViewModelProject = null;
        public OtherDataUserControlDetailsAnsicht(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            this.InitializeDataContext();
        }


        /// <summary>
        /// init flipview
        /// </summary>
        public void InitializesFlipViewDataContext()
        {
            // Binds both the flip view and the text block to the current project's other data and
            // selects the first image if there is one; errors are logged, not rethrown.
            try
            {
                var otherData = ViewModelProject?.CurrentProject?.ProjectUserSettings?.OtherData ?? null;
                this.flipViewProjectMetaData.DataContext = otherData;
                // Clearing first ensures that setting the same collection again still triggers a
                // rebind and discards a stale selection.
                this.flipViewProjectMetaData.SelectedItem = null;
                this.flipViewProjectMetaData.ItemsSource = null;
                this.flipViewProjectMetaData.ItemsSource = otherData?.ListBrarerixDateien;
                this.textBlockTextMetaDta.DataContext = otherData;
                // Only an ObservableCollection<Datei> passes this cast; any other collection type
                // leaves the selection unset.
                var myListItems = this.flipViewProjectMetaData.ItemsSource as ObservableCollection<Datei>;
                if (myListItems != null && myListItems.Count > 0)
                {
                    this.flipViewProjectMetaData.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("init_flipview(3005QA)", ex);
            }
        }
        /// <summary>
        /// Rebinds on Loaded as well, since the constructor's binding happened before the control
        /// was shown.
        /// </summary>
        private void flipViewProjectMetaData_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitializesFlipViewDataContext();
        }

        private void InitializeDataContext()
        {
            // Must run before InitializesFlipViewDataContext, which reads the project through this
            // view model.
            this.ViewModelProject = new OtherDataUserControlDetailsAnsichtViewModel(ViewModel);
            this.DataContext = this.ViewModelProject;
            this.InitializesFlipViewDataContext();
        }

        private void menuItemAddImage_Click(object sender, RoutedEventArgs e)
        {
            // After the command runs, the flip view is rebound so a newly added image appears.
            ViewModelProject?.AddProjectImageCommand?.Execute(this.flipViewProjectMetaData.SelectedIndex);
            this.InitializesFlipViewDataContext();
        }

        private void menuItemRemoveImage_Click(object sender, RoutedEventArgs e)
        {
            // The selected index is the position the remove command erases after confirmation.
            ViewModelProject?.RemoveProjectImageCommand?.Execute(this.flipViewProjectMetaData.SelectedIndex);
            this.InitializesFlipViewDataContext();
        }

        private void menuItemRemoveImage_Loaded(object sender, RoutedEventArgs e)
        {
            // The item is dimmed and disabled when the project has no images; this is evaluated
            // only when the menu item loads.
            var flag = ViewModelProject?.CAnexecuteProjectImageTask() ?? false;
            if (flag)
            {
                this.menuItemRemoveImage.Opacity = 1.0;
            }
            else
            {
                this.menuItemRemoveImage.Opacity = 0.5;
            }
            this.menuItemRemoveImage.IsEnabled = flag;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading deletes from disk the files the main view model has queued for deletion.
            ViewModelProject?.DeleteProjectImageCommand?.Execute(null);
        }
    }
    /// <summary>
    /// View model holding the current project and the commands that add, remove and physically
    /// delete its attached images.
    /// </summary>
    public class OtherDataUserControlDetailsAnsichtViewModel : BindableBase
    {
        #region Public Commands
        public BrarerixDelegateCommand AddProjectImageCommand;
        public BrarerixDelegateCommand DeleteProjectImageCommand;
        public BrarerixDelegateCommand RemoveProjectImageCommand;
        #endregion

        /// <summary>
        /// Start folder for the add-image dialog: the user's My Pictures folder.
        /// </summary>
        private string imagePath;
        public ABrarerixProject CurrentProject { get; set; }
        private DraveLioProViewModel ViewModel;

        #region Constructors

        public OtherDataUserControlDetailsAnsichtViewModel(DraveLioProViewModel viewModel)
        {
            this.ViewModel = viewModel;
            this.CurrentProject = ViewModel.CurrentProject;
            this.AddProjectImageCommand = new BrarerixDelegateCommand(this.ExecuteAddProjectImageCommand, CanExecuteExecuteLoadProjectImageCommand);
            this.RemoveProjectImageCommand = new BrarerixDelegateCommand(this.ExecuteRemoveImageCommandCommand, CanExecuteExecuteRemoveImageCommandeCommand);
            this.DeleteProjectImageCommand = new BrarerixDelegateCommand(this.ExecuteDeleteProjectImageCommand, (p)=> { return true; });

            this.imagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }
        public bool CAnexecuteProjectImageTask()
        {
            // Any null link makes the lifted comparison null > 0, which is false, so this returns
            // true only for a non-empty list.
            return CurrentProject?.ProjectUserSettings?.OtherData?.ListBrarerixDateien?.Count > 0;
        }
        public void RaiseCanExecuteProjectImageTask()
        {
            // Both commands use the list-count predicate, so bound controls must be told to
            // re-query after the list changes.
            this.AddProjectImageCommand?.RaiseCanExecuteChanged();
            this.RemoveProjectImageCommand?.RaiseCanExecuteChanged();
        }

        #endregion // Constructors

        #region CommandBase-Command
        private bool CanExecuteExecuteLoadProjectImageCommand(object obj)
        {
            return this.CAnexecuteProjectImageTask();
        }
        private bool CanExecuteExecuteRemoveImageCommandeCommand(object obj)
        {
            return this.CAnexecuteProjectImageTask();
        }
        private void ExecuteAddProjectImageCommand(object objectParameter)
        {
            // Single-file selection limited by default to .png and .jpg images.
            var openFileDialog = new Microsoft.Win32.OpenFileDialog()
            {
                Filter = $"Image files (*.png;*.jpg)|*.png;*.jpg|All files (*.*)|*.*",
                InitialDirectory = imagePath,
                Multiselect = false
            };

            if (openFileDialog.ShowDialog() == true)
            {
                Datei datei = new Datei(openFileDialog.FileName)
                {
                    FileFullName = openFileDialog.FileName
                };
                // The result of TryAddDoc is ignored; the command state is refreshed below even
                // when the dialog was cancelled.
                this.CurrentProject?.ProjectUserSettings?.OtherData?.TryAddDoc(datei);
            }

            this.RaiseCanExecuteProjectImageTask();
        }
        private void ExecuteDeleteProjectImageCommand(object obj)
        {
            // Each queued file that still exists is deleted; errors for individual files are
            // swallowed so the loop continues.
            var filesForDelete = ViewModel.ListImagesToDeleted;
            if(filesForDelete == null) return;
            foreach (var file in filesForDelete)
            {
                try
                {
                    if (File.Exists(file.FileFullName))
                    {
                        File.Delete(file.FileFullName);
                    }
                }
                catch (Exception) { }//nop 
            }
        }
        private void ExecuteRemoveImageCommandCommand(object objectParameter)
        {
            // The parameter must be a boxed int index; any other value ends the command silently.
            if (!(objectParameter is int))
            {
                return;
            }

            string DialogTitle = DraveLio.Core.Resources.Resources.TextTitleDeleteImage;
            string DialogText = DraveLio.Core.Resources.Resources.strDeleteProjectMetadataImage;

            // Any answer other than OK aborts the removal.
            if (DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(DialogTitle, DialogViewsState.MainWindow,
                    DialogText, ""
                    , System.Windows.MessageBoxImage.Warning, true, System.Windows.MessageBoxOptions.None)
                != System.Windows.MessageBoxResult.OK)
            {
                return;
            }

            // When called off the UI thread, the update is queued on the UI thread with
            // BeginInvoke and runs later, not before this method returns.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    UpdateProjectSettings(objectParameter);
                }));
            }
            else
                UpdateProjectSettings(objectParameter);
        }

        private void UpdateProjectSettings(object objectParameter)
        {
            var indexToErase = (int)objectParameter;
            // The entry is handed to the main view model before RemoveAt; for [a,b,c] and index 1,
            // b is passed on and the list becomes [a,c]. Swapping the two lines would pass on c
            // instead.
            this.ViewModel?.RemoveProjectMetaDataToBeBeleted(this.CurrentProject.ProjectUserSettings.OtherData.ListBrarerixDateien[indexToErase]);
            this.CurrentProject?.ProjectUserSettings?.OtherData?.RemoveAt(indexToErase);
            this.RaiseCanExecuteProjectImageTask();
        }
        #endregion
    }
}
