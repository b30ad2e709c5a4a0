/*
 * Runs the main window's archive commands: archiving the current project folder, clearing the
 * workspace, and opening an archived project. Opening an archive may first archive the current
 * solution by calling ArchiveCurrentProjectFolderAsync through the container. Before that call the
 * view model's TagBooleanProperty is set to true, so the confirmation boxes in that method and in
 * HelperDialogResultImportingSolution are skipped and treated as OK. The chosen archive passes
 * from HelperDialogResultImportingSolution to the import step through the archive window's Tag.
 * Each command toggles the busy indicator, reports through a toast and the status bar, and logs
 * exceptions instead of rethrowing them.
 */
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.Application;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.ArchivedApp;
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;
using Resources = DraveLio.Core.Resources.Resources;
using System;
using System.Windows;
using System.Threading.Tasks;

namespace DraveLio.Modul.MainGUI.Services
{
   /// <summary>
   /// Works with the main view model, the dialog state helpers and services resolved from
   /// DialogIoc; the archive service is the only dependency passed in through the constructor.
   /// </summary>
   internal class AppCommandsArchiveService : IAppCommandsArchiveService
   {
      public AppCommandsArchiveService(IBrarerixAppArchiveService appArchiveService)
      {
         ArchiveService = appArchiveService;
      }

      /// <summary>
      /// Writes the archive and holds the unzipped archive list whose CurrentSelectedBrarerixApp is
      /// read when importing.
      /// </summary>
      public IBrarerixAppArchiveService ArchiveService { get; }

      /// <summary>
      /// Resolved on every access, so each read goes back to the container; the cast yields null if
      /// the registered view model is not an DraveLioProViewModel.
      /// </summary>
      public DraveLioProViewModel MainViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

      /// <summary>
      /// Resolved from the container on each access, like MainViewModel; used after an import to
      /// deserialize device selections and global settings.
      /// </summary>
      private IBrarerixAppSerializerService ServiceRepository => DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>();

      /// <summary>
      /// Returns true only when the archive step finished with an OK response, either acknowledged
      /// by the user or supplied because TagBooleanProperty was set. A cancelled dialog, or an
      /// exception thrown before the response is assigned, leaves the initial Cancel and yields
      /// false.
      /// </summary>
      public async Task<bool> ArchiveCurrentProjectFolderAsync()
      {
         // The view model here comes from AppDataContext rather than from the MainViewModel
         // property.
         DraveLioProViewModel viewmodel = AppDataContext.MainViewModel as DraveLioProViewModel;
         // The busy indicator stays on through the dialog and the archive run and is switched off
         // at the end of the method.
         DialogViewsState.EnableRadBusyIndicator(true);
         MessageBoxResult response = MessageBoxResult.Cancel;

         // Created collapsed and owned by the main window so it opens centred over it;
         // ProjectAction and Instruction set the window up for archiving.
         WindowUControlArchive window = new WindowUControlArchive(viewmodel)
         {
            Height = 500,
            Width = 650,
            MinHeight = 350,
            MinWidth = 410,
            MaxHeight = 750,
            MaxWidth = 800,
            Visibility = Visibility.Collapsed,
            Owner = DialogViewsState.MainWindow,
            Icon = DialogViewsState.MainWindow.Icon,
            ProjectAction = Resources.strProjectActionArchive,
            Instruction = Resources.strProjectInstructionArchive,
            Title = Resources.strProjectActionArchive,
            WindowStartupLocation = WindowStartupLocation.CenterOwner
         };

         // Only a true result continues; false or null closes the window and returns false.
         bool? dr = window.ShowDialog();
         if (dr is true)
         {
            // Serialization runs on a thread-pool thread and is awaited, so it completes before
            // the report window is closed and the archive is written.
            await Task.Run(() =>
            {
               viewmodel?.SerializeCurrentBrarerixApp();
            });

            // The report window, the archive window and all tabs are closed before archiving
            // starts.
            DialogIoc.Instance.Resolve<IChargeReportService>().CloseReportWindow();
            window.Close();
            DialogViewsState.ClearTabControlTabItems();

            try
            {
               // Failures from here on are logged rather than rethrown, so the caller only sees
               // the resulting response.
               await ArchiveService.ArchiveTheCurrentAppAsync(viewmodel.BrarerixApp);
               string strTitle = Resources.TextSolutionArchivedTtile;
               // The message is formatted from the name in the window's view model before the
               // solution name is reset below.
               string strMessage = string.Format(Resources.TextSolutionArchivedDescription, window.ViewModel.NameSolution);
               // reset the current DraveLio Project to empty
               viewmodel.BrarerixApp.SetNameSolution("");
               string strImage = "new_solution_archived";
               // The toast is published through the application events, and the same text is
               // mirrored in the status bar.
               BrarerixToastMessage toast = new BrarerixToastMessage(strTitle, strMessage, strImage, 5);
               AppDataContext.Events.PublishToastNotificationOpening(toast);
               viewmodel.TextStatusBarMessage = strMessage;
               // DoExecuteOpenArchivedProjectAsync sets TagBooleanProperty to true before calling
               // this method; in that case OK is used without showing the result box.
               if (!viewmodel.TagBooleanProperty)
               {
                  response = MessageBoxExit.ShowWarning(strTitle, DialogViewsState.MainWindow, strMessage, "", MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
               }
               else
               {
                  response = MessageBoxResult.OK;
               }

               // If the action log throws, response is already OK at that point, so the method
               // still returns true.
               await AppDataContext.ActionsService.LogActionAsync(EActionType.Archive, "", "Projectmappe wurde archiviert!");
            }
            catch (Exception e)
            {
               BrarerixLogger.LogBook.LogEntry("ArchiveCurrentBrarerixApplicationAsync()", e);
            }
         }
         else
         {
            window.Close();
         }

         // disable dialog busy message
         DialogViewsState.DisableRadBusyIndicator();
         return response == MessageBoxResult.OK;
      }

      /// <summary>
      /// Does nothing unless the user answers OK in a box that offers cancel. It then deletes the
      /// workspace images, clears the workspace, blanks the solution name and notifies the user.
      /// Next it removes all tabs on the UI thread, and finally deletes the project and charge XML
      /// metadata. Each MainViewModel access resolves the view model again.
      /// </summary>
      public async Task ClearCurentDraveLioProWorkspaceAsync()
      {
         string msg = Resources.TextDeleteSolutionDescrription;
         string title = Resources.TextDeleteSolutionTitle;
         if (MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Exclamation, true, MessageBoxOptions.None) == MessageBoxResult.OK)
         {
            // Delete all images on file system
            await MainViewModel.DeleteAllWorkSpaceImagesAsync();

            // Clear the current workspace
            await MainViewModel.ClearCurrentWorkspaceAsync();

            // Finally notify the user about status information
            string msgg = Resources.TextCurrentSolutionClearMessage;
            MainViewModel.BrarerixApp.SetNameSolution("");
            string strImage = "new_solution_imported";
            BrarerixToastMessage toast = new BrarerixToastMessage(title, msgg, strImage, 5);
            AppDataContext.Events.PublishToastNotificationOpening(toast);
            MainViewModel.TextStatusBarMessage = msgg;
            // Tab items belong to the UI thread, so from a background thread the clearing is sent
            // to the dispatcher through BeginInvoke and awaited; on the UI thread it runs
            // directly.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
               await AppDataContext.BeginInvoke(new Action(() =>
               {
                  // first remove all TabControl tabs
                  DialogViewsState.ClearTabControlTabItems();
               }));
            }
            else
            {
               // first remove all TabControl tabs
               DialogViewsState.ClearTabControlTabItems();
            }
            // Runs last, after the name reset and the tab removal.
            await MainViewModel.BrarerixApp.DeleteAllProjectsAndChargeXmlMetaDataAsync();
         }
      }

      /// <summary>
      /// Opens the archive selector and, if the user confirms, imports the chosen archive into the
      /// main workspace. A non-empty current solution is first offered for archiving, and declining
      /// that shows an abort notice and imports nothing. The display mode flag and busy indicator
      /// are reset at the end, and exceptions are logged rather than rethrown.
      /// </summary>
      public async Task DoExecuteOpenArchivedProjectAsync()
      {
         try
         {
            MainViewModel.IsMeasurementArchiveDisplayMode = true;

            // show the archive selector control
            MainViewModel.TagBooleanProperty = false;
            try
            {
               WindowArchiveBrarerixSolution windowDialog = new WindowArchiveBrarerixSolution();
               bool isAcknowledge = false;
               bool? dialogResult = windowDialog.ShowDialog();
               // The indicator is switched on even when the dialog is cancelled; it is turned off
               // again at the end of the method.
               DialogViewsState.EnableRadBusyIndicator(true);
               if (dialogResult is true)
               {
                  DialogViewsState.EnableRadBusyIndicator(true, Resources.TextArchiveRadBusyIndicatorText);

                  // With an empty current solution there is nothing to archive, so the response
                  // starts as OK and the import continues.
                  MessageBoxResult response = MessageBoxResult.OK;
                  if (MainViewModel.BrarerixApp.IsSolutionEmpty() is false)
                  {
                     // the first check will arise - the user will be asked if he want to clear a current BrarerixApplication/Workspace
                     response = MessageBoxResult.Cancel;
                     string title = Resources.TextArchiveCurrentSolutionTitle;
                     string msg = Resources.TextArchiveCurrentSolutionMessage;
                     response = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
                     if (response == MessageBoxResult.OK)
                     {
                        // do archiving the current Brarerix solution
                        MainViewModel.TagBooleanProperty = true;
                        // Goes through the container rather than this instance; the boolean result
                        // maps to OK or Cancel, so a cancelled or failed archive step stops the
                        // import below.
                        bool archived = await DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().ArchiveCurrentProjectFolderAsync();
                        response = archived ? MessageBoxResult.OK : MessageBoxResult.Cancel;
                        DialogViewsState.ClearTabControlTabItems();
                        await AppDataContext.ActionsService.LogActionAsync(EActionType.OpenArchive, "", "Archives geöffnet!");
                     }
                  }

                  // A non-OK response shows the abort notice; the helper is then skipped and
                  // nothing is imported.
                  if (response != MessageBoxResult.OK)
                  {
                     // quit the current task - the user doesn't want to continue
                     string title = Resources.TextArchiveCurrentSolutionTaskAbortedTitle;
                     string msg = Resources.TextArchiveCurrentSolutionTaskAbortedDescription;
                     MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
                  }

                  // user selected App project
                  var selectedApp = ArchiveService.UnzippedBrarerixApp.CurrentSelectedBrarerixApp as ABrarerixApplication;

                  // ask the user if he want to delete the current DraveLio Project
                  response = response == MessageBoxResult.OK ? HelperDialogResultImportingSolution(windowDialog, selectedApp) : response;
                  // The helper call just above runs only when response is OK; it confirms the
                  // import and stores the selected archive in windowDialog.Tag, which is read
                  // below.
                  if (response == MessageBoxResult.OK)
                  {
                     // set the flag to avoid charge extraction on import
                     AppDataContext.IsUnZipOperationStarted = true;

                     // Tag is null if MainViewModel was null when the helper ran; unzipping is
                     // then skipped, but settings are still deserialized and the success path
                     // runs.
                     var appImported = windowDialog.Tag as ABrarerixApplication;
                     if (appImported is not null)
                     {
                        // unzip the application archive
                        await UnZipArchivedBrarerixAppList.DoExecuteUnzipApplicationWorkspaceAsync(appImported);

                        // check log data file exists and set log-data flag
                        if (appImported is not null)
                        {
                           // The log data check and the initialisation use the main view model's
                           // application, not appImported.
                           await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(MainViewModel.BrarerixApp);
                        }

                        // init the current selected brarerix app
                        MainViewModel.InitBrarerixApplication(MainViewModel.BrarerixApp);
                     }

                     // Set as soon as this branch is reached, whether or not an archive was
                     // unzipped, so the success notice and data loading below run.
                     isAcknowledge = true;

                     // Device selections are restored only for BrarerixCH17Application archives;
                     // global settings are restored for any application type.
                     if (appImported is BrarerixCH17Application brarerix)
                     {
                        ServiceRepository.DeSerializeCurrentSelectedDevices(brarerix);
                     }
                     await ServiceRepository.DeSerializeGlobalAppSettingsAsync(MainViewModel.BrarerixApp);

                     // delete the old directory after application unzip operation
                     DeleteOldDirectoryAndFilesLocationFromPreviousImplementationAfterUnzip();
                  }
               }

               // Runs regardless of the dialog result, so the window title and the archive dialog
               // preferences are updated after a cancel too.
               DialogUiState.SetMainWindowApplicationTitle(MainViewModel);
               UserPreferencesUtilities.SaveArchiveUserControlUserPreferences(windowDialog);

               if (isAcknowledge)
               {
                  string title = Resources.TextUnzippedSolutionName;
                  string msg = string.Format(Resources.TextUnzippedSolutionDescription, MainViewModel.BrarerixApp.NameSolution);
                  string strImage = "new_solution_imported";
                  BrarerixToastMessage toast = new BrarerixToastMessage(title, msg, strImage, 5);
                  AppDataContext.Events.PublishToastNotificationOpening(toast);
                  MainViewModel.TextStatusBarMessage = msg;

                  MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
                  // The project is marked as not loaded before the type-specific loading below.
                  MainViewModel.BrarerixApp.SetCurrentProjectAsLoaded(false);

                  // load the charges
                  if (MainViewModel.BrarerixApp is BrarerixCH17Application ch17)
                  {
                     // BrarerixCH17Application loads its project folder into the workspace; an
                     // ABrarerixBlueSeriesApplication first clears its projects and then extracts
                     // configuration and CSV data from the archive.
                     await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().ImportDraveLioProjectFolderToMainWorkspaceAsync(ch17);
                  }
                  else if (MainViewModel.BrarerixApp is ABrarerixBlueSeriesApplication h42App)
                  {
                     await h42App.ClearAllProjectsAsync();

                     // extract the H42-Configuration and csv-messdate from zip archive
                     await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ExtractAllH42ChargenConfigAndCsvDatenAsync(h42App);
                  }

                  // A 200 ms pause comes before the XML metadata is read.
                  await Task.Delay(200);

                  // reads the xml meta data for the current brarerix application
                  await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ReadAllBrarerixProjectsAndChargeMetaDataAsync(MainViewModel.BrarerixApp);
               }
            }
            catch (Exception e)
            {
               // Import errors are logged here, and the default selection step below still runs.
               BrarerixLogger.LogBook.LogEntry("UnzipBrarerixApplicationAsync(144)", e);
               DialogViewsState.DisableRadBusyIndicator();
            }

            // The null-conditional chain makes this step do nothing when no project or charge
            // exists; other exceptions are logged in their own block so the cleanup after it still
            // runs.
            try
            {
               // set the default select project for charges in UI
               MainViewModel?.BrarerixApp?.UpdateDefaultSelectedProject();
               MainViewModel?.BrarerixApp?.CurrentProject?.SetDefaultSelectedCharge();
               ABrarerixCharge selectedCharge = MainViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
               selectedCharge?.LoadSensorListOnFirstAndSecondMeasuringChannels(false);

               // All charges of the current project are set to non-graph mode, then the selected
               // charge, possibly null, is published to refresh the UI.
               MainViewModel?.CurrentProject?.SetDisplayModeForAllCharges(EDataDisplayMode.NonGraphMode);

               // update the gui
               AppDataContext.Events.PublishChargeDetailsUpdating(selectedCharge);
            }
            catch (Exception e)
            {
               // this bug is only launched when the last stored project did't have loaded charges
               BrarerixLogger.LogBook.LogEntry("update-default-selection(1)", e);
            }

            // always disable the BusyIndicator of the WorkSpaceControl
            DialogViewsState.DisableRadBusyIndicator();
            // Reset so that later archive or import calls show their confirmation boxes again.
            MainViewModel.TagBooleanProperty = false;
         }
         catch (Exception e)
         {
            DialogViewsState.DisableRadBusyIndicator();
            BrarerixLogger.LogBook.LogEntry("DoExecuteOnAppsUnzipped(1)", e);
         }

         // Also runs after the outer catch, so archive display mode is left once the flow ends.
         MainViewModel.IsMeasurementArchiveDisplayMode = false;

         // disable GeneralBusy UI
         DialogViewsState.DisableRadBusyIndicator();
      }

      /// <summary>
      /// Clears the CH17 views' tab items and also clears the selection of the main tab control.
      /// </summary>
      private static void ClearTabControlItems()
      {
         DialogViewsState.CH17Views.ClearTabControlItems();
         DialogViewsState.CH17Views.TabControlMainUI.SelectedItem = null;
      }

      /// <summary>
      /// Removes the AppSettings folder under the apps database directory and the old global
      /// settings file after an import.
      /// </summary>
      private void DeleteOldDirectoryAndFilesLocationFromPreviousImplementationAfterUnzip()
      {
         try
         {
            // first remove the AppSettings folder from the program data
            string oldAppSettingsDirectory = System.IO.Path.Combine(MainViewModel.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, "AppSettings");
            if (System.IO.Directory.Exists(oldAppSettingsDirectory))
            {
               // Called without the recursive flag, so it removes only an empty folder; an
               // exception here is logged and the global file deletion below still runs.
               System.IO.Directory.Delete(oldAppSettingsDirectory);
            }
         }
         catch (Exception e)
         {
            BrarerixLogger.LogBook.LogEntry("DeleteOldDirectory(1)", e);
         }

         // delete the old global-settings - now its the part of db
         MainViewModel.BrarerixApp.BrarerixAppConfigData.DeleteOldAppDraveLioGlobalFile();
      }

      /// <summary>
      /// Helper method handling importing an archived DraveLio Application Archive
      /// </summary>
      private MessageBoxResult HelperDialogResultImportingSolution(Window window, ABrarerixApplication brarerixApp)
      {
         // When the current solution holds data and TagBooleanProperty is false, it shows a notice
         // without a cancel button and returns Cancel. Otherwise the prompt is
         // strTextImportSolutionMessage followed by strTextImportSolutionMessage2 with the quoted
         // name filled in; for example, the name Alpha becomes "Alpha". With TagBooleanProperty
         // set, OK is returned without asking.
         MessageBoxResult response = MessageBoxResult.Cancel;
         string title = Resources.TextMessageBoxImportSolution;
         // check if the solution or the app is empty
         if (MainViewModel?.BrarerixApp?.IsSolutionEmpty() == false && MainViewModel.TagBooleanProperty == false)
         {
            string msg = string.Concat(Resources.TextSolutionMessage);
            response = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Exclamation, false, MessageBoxOptions.None);
            return MessageBoxResult.Cancel;
         }

         string selString = brarerixApp.NameSolution;
         string selectedFile = $"\"{selString}\"";
         string required = Resources.strTextImportSolutionMessage2;
         required = string.Format(required, selectedFile);
         string dialogMessage = Resources.strTextImportSolutionMessage + required;
         if (MainViewModel.TagBooleanProperty == false)
         {
            response = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, dialogMessage, "", MessageBoxImage.Exclamation, true, MessageBoxOptions.None);
         }
         else
         {
            response = MessageBoxResult.OK;
         }

         // The selected archive is stored in the window's Tag even when the user answers Cancel;
         // the caller reads it only after OK.
         if (MainViewModel is not null)
         {
            window.Tag = brarerixApp;
         }

         return response;
      }
   }
}
