/*
 * Drives what the main window shows when the user picks a tree item.
 * DoExecutedOnTreeViewSelectionChanged records the selection on the main view model and awaits
 * LoadChargeMessdatenAsync to reload measurement data for the current project. It then calls
 * ShowSelectedChargeMessdatenDetails, whose HandlerDisplayMeasurementDataOnDifferentViews resets
 * the charge-details tab and dispatches on the selected charge's DataDisplayMode to one
 * IDisplayChargeMessdatenService rendering call before publishing the charge and updating the
 * status bar. Re-entry into rendering is guarded by the instance field _isAlreadyStarted and the
 * shared AppDataContext.IsHandleMeasuringDataDisplaying. Tab changes requested from a background
 * thread are queued to the UI thread with BeginInvoke, and errors inside each stage are logged and
 * swallowed so that later steps still run.
 */
using System;
using System.Threading.Tasks;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.Modul.MainGUI.Services
{
    public class AppMeasurementDataDisplayService : IAppMeasurementDataDisplayService
    {
        /// <summary>
        /// True only while HandlerDisplayMeasurementDataOnDifferentViews is running, so a repeated
        /// or nested call returns at once. It is cleared on the no-charge exit and after the try
        /// block.
        /// </summary>
        private bool _isAlreadyStarted;
        /// <summary>
        /// Set the first time a selection arrives that is not a project, and never reset
        /// afterwards.
        /// </summary>
        private bool _mIsControlFirstLoaded;
        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        public ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

        public void CloseAllTabItems()
        {
            try
            {
                // Off the UI thread the clear is only queued, so the method returns before the
                // tabs are gone, and an exception thrown inside the queued delegate is not caught
                // by this try.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(() => { DialogViewsState.CH17Views.ClearTabControlItems(); });
                }
                else
                {
                    DialogViewsState.CH17Views.ClearTabControlItems();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Tab.CloseAllTabItems()", ex);
            }
        }

        /// <summary>
        /// The parameter may be a project, a charge or anything else, and the two casts decide
        /// which branches run. Nothing happens while an import or export task is running.
        /// </summary>
        public async Task DoExecutedOnTreeViewSelectionChanged(object objCmdParameter)
        {
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
            {
                return;
            }

            DialogViewsState.EnableRadBusyIndicator();
            var selectedProject = objCmdParameter as ABrarerixProject;
            // Taken together, these two blocks call SetProjectAsCurrentlySelected whenever the
            // parameter is not a project. On the first such call it runs twice, because the flag
            // is set between the two checks.
            if (selectedProject == null && !_mIsControlFirstLoaded)
            {
                viewModel?.SetProjectAsCurrentlySelected();
                _mIsControlFirstLoaded = true;
            }

            if (_mIsControlFirstLoaded && selectedProject == null)
            {
                viewModel?.SetProjectAsCurrentlySelected();
            }

            // The charge is null when a project was clicked, and LoadChargeMessdatenAsync then
            // only switches the busy indicator off.
            var charge = objCmdParameter as ABrarerixCharge;
            if (charge != null)
            {
                viewModel?.SetCurrentChargeAsCurrentlySelected(charge);
            }

            DialogViewsState.EnableRadBusyIndicator();
            try
            {
                await LoadChargeMessdatenAsync(charge);
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.treeviewBrarerixProjects_SelectedItemChanged()", e);
            }

            try
            {
                // Runs even if loading failed, because that exception was logged and swallowed
                // above.
                ShowSelectedChargeMessdatenDetails();
                if (selectedProject != null)
                {
                    DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().SetMeasurementDataViewMode();
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.treeviewBrarerixProjects_SelectedItemChanged()", e);
            }

            // The charge and its display mode are applied again after the display steps, which
            // read the selection from BrarerixApp.CurrentProject, so the view model ends on the
            // clicked charge.
            if (charge != null)
            {
                viewModel?.SetCurrentChargeAsCurrentlySelected(charge);
                viewModel?.SetDataViewMode(charge.DataDisplayMode);
            }
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Any input that is not an ABrarerixCharge, including null, switches the busy indicator
        /// off and returns. While a USB background task runs, the method returns without touching
        /// the indicator.
        /// </summary>
        public async Task LoadChargeMessdatenAsync(IBrarerixCharge charge)
        {
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            var selectedCharge = charge as ABrarerixCharge;
            if (selectedCharge == null)
            {
                DialogViewsState.DisableRadBusyIndicator();
                return;
            }

            if (viewModel.IsUsbBackgroundTaskRunning)
            {
                return;
            }

            DialogViewsState.EnableRadBusyIndicator();
            try
            {
                // The extractor receives the application and its current project, not the charge,
                // so data is reloaded at project level. The charge is marked selected on the
                // project only once that load succeeds.
                await DialogIoc.Instance
                   .Resolve<IProjectMessdatenExtractor>()
                   .LoadMeasurementDataAndUpdateChargeAsync(viewModel.BrarerixApp, viewModel?.BrarerixApp?.CurrentProject);
                viewModel?.BrarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(selectedCharge);
            }
            catch (Exception ex) // do nothing process will continue
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.TreeViewMeasurmentSelectedHelperMethodAsync(in(2))", ex);
            }

            // Reached whether or not loading threw, so the view model selection and data view mode
            // still follow the requested charge.
            viewModel?.SetCurrentChargeAsCurrentlySelected(selectedCharge);
            if (viewModel?.SelectedCharge != null)
            {
                viewModel?.SetDataViewMode(viewModel.SelectedCharge.DataDisplayMode);
            }
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Uses the same UI-thread marshalling as CloseAllTabItems but has no exception handling.
        /// </summary>
        public void ShowLogViewerUSBTraffic()
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(() =>
                    CloseableTabItemService.AddTabItem(CloseableTabItemService.TabItemBrarerixECloseableUsbLogViewer));
            }
            else
            {
                CloseableTabItemService.AddTabItem(CloseableTabItemService.TabItemBrarerixECloseableUsbLogViewer);
            }
        }

        /// <summary>
        /// The busy indicator spans both the rendering and the switch to the details tab.
        /// </summary>
        public void ShowSelectedChargeMessdatenDetails()
        {
            DialogViewsState.EnableRadBusyIndicator();
            HandlerDisplayMeasurementDataOnDifferentViews();
            AppDataContext.Events.DisplayDetailsTabControlSelectedItem();
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Builds the status text from the selected charge's name, falling back to its GUID when
        /// the name is blank. A name of "  " fails the whitespace test, so the GUID is shown
        /// instead.
        /// </summary>
        private static void SetSelectedChargeInStatusBar(DraveLioProViewModel viewModel)
        {
            if (viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge == null)
                return;

            try
            {
                // CH21QA Ausgabe Statusbar Chargenauswahl erst nach Laden des Chargennamens
                string strChargenName =
                    viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.Name;

                if (string.IsNullOrEmpty(strChargenName) || string.IsNullOrWhiteSpace(strChargenName))
                {
                    strChargenName = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.GUID;
                }

                // A null GUID becomes an empty string, so the formatted status still renders with
                // an empty value.
                if (string.IsNullOrEmpty(strChargenName))
                {
                    strChargenName = "";
                }

                var status = string.Format(Resources.strActualSelectedCharge, strChargenName);
                viewModel.TextStatusBarMessage = status;
                viewModel.AppToolTip.ToolTipBrarerixStatusBar.MessageSeverity = EErrorSeverity.Info;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixProjectMainContent.SetSelectedChargeInStatusBar()", ex);
            }
        }

        /// <summary>
        /// Runs synchronously and returns early when the view model has no selected charge. The
        /// shared flag stops a second entry while a rendering call is in progress.
        /// </summary>
        private void HandleDifferentMeasurementDisplayModeAsync()
        {
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            if (viewModel?.CurrentProject?.SelectedCharge == null)
            {
                return;
            }
            // Resolved before the re-entry check, so it is resolved even when the method returns
            // at the guard.
            var displayChargeData = DialogIoc.Instance.Resolve<IDisplayChargeMessdatenService>();

            if (AppDataContext.IsHandleMeasuringDataDisplaying)
            {
                return;
            }
            AppDataContext.IsHandleMeasuringDataDisplaying = true;
            try
            {
                // The progress bar is zeroed both before and after rendering.
                AppDataContext.MainViewModel.ProgressBarValue = 0;
                viewModel.CurrentProject.IsOnDisplayProjectMetaData = true;

                // SelectedCharge is known non-null here via CurrentProject; this fallback only
                // matters if BrarerixApp.CurrentProject points to a different project.
                if (viewModel.BrarerixApp?.CurrentProject?.SelectedCharge == null)
                {
                    viewModel.BrarerixApp?.CurrentProject?.SetDefaultSelectedCharge();
                }

                if (viewModel.SelectedCharge == null)
                {
                    DialogViewsState.DisableRadBusyIndicator();
                    return;
                }
                DialogViewsState.EnableRadBusyIndicator();
                var viewmode = viewModel.SelectedCharge.DataDisplayMode;
                // Each listed mode maps to exactly one rendering call with the same three
                // arguments, and a mode not listed here renders nothing.
                switch (viewmode)
                {
                    case EDataDisplayMode.ChargeTag:

                        displayChargeData.DataSettingsDisplayModeForSelectedSensors(
                            viewModel.BrarerixApp,
                            viewModel.SelectedCharge,
                            viewmode);
                        break;
                    case EDataDisplayMode.ChartDiagram:
                        displayChargeData.ChartsDisplayTelerikDataHistogramm(
                            viewModel.BrarerixApp,
                            viewModel.SelectedCharge,
                            viewmode);
                        break;
                    // This case has its own try so that IsChartPlottingStarted is cleared on the
                    // next line after it even when plotting throws. The dialog title defaults to
                    // empty and becomes the project's custom name when one is set, while the label
                    // is the same resource either way.
                    case EDataDisplayMode.GraphErfassteDaten:    // CH2210RB // CH2302 // CH2404
                        try
                        {
                            string displayMessage = viewModel?.BrarerixApp?.CurrentProject?.CustomNameSelectedProject; // CH26
                            DialogViewsState.MainProgressDialog.ProgressBarTitle = "";
                            DialogViewsState.MainProgressDialog.Label = Resources.TextMeasurementDataArePlottedDescription;

                            if (!string.IsNullOrEmpty(displayMessage))
                            {
                                DialogViewsState.MainProgressDialog.ProgressBarTitle = displayMessage;
                                DialogViewsState.MainProgressDialog.Label = Resources.TextMeasurementDataArePlottedDescription;
                            }

                            AppDataContext.MainViewModel.IsChartPlottingStarted = true;
                            displayChargeData.DisplayTelerikLinesMeasurementDataPoints(
                                viewModel.BrarerixApp,
                                viewModel.SelectedCharge,
                                viewmode);
                            DialogViewsState.DisableRadBusyIndicator();
                        }
                        catch (Exception exxx)
                        {
                            BrarerixLogger.LogBook.LogEntry($"HandleDifferent(3345QA)", exxx);
                        }
                        AppDataContext.MainViewModel.IsChartPlottingStarted = false;
                        break;
                    case EDataDisplayMode.GridMeasurementDataTable:
                        displayChargeData.DisplayTelerikMeasurementDatatable(
                            viewModel.BrarerixApp,
                            viewModel.SelectedCharge,
                            viewmode);
                        break;
                    case EDataDisplayMode.GraphQSParameter:
                        displayChargeData.DisplayGRIDDataWithImageExtractedMeasurementDataToGivenForm(
                            viewModel.BrarerixApp,
                            viewModel.SelectedCharge,
                            viewmode);
                        break;
                    case EDataDisplayMode.BoxPlotDiagram:
                        displayChargeData.DisplayBoxPlotChartView(
                            viewModel.BrarerixApp,
                            viewModel.SelectedCharge,
                            viewmode);
                        break;
                }
            }
            catch (Exception exx)
            {
                BrarerixLogger.LogBook.LogEntry($"HandleDifferentMeasurementDisplayMode(001231)", exx);
                DialogViewsState.DisableRadBusyIndicator();
            }

            // Cleanup reached after normal completion and after a caught exception: the progress
            // bar is reset, the indicator is switched off and the shared flag is cleared.
            AppDataContext.MainViewModel.ProgressBarValue = 0;
            DialogViewsState.DisableRadBusyIndicator();
            AppDataContext.IsHandleMeasuringDataDisplaying = false;
        }

        /// <summary>
        /// The order is: reset the details tab, refresh charge properties, set measurement view
        /// mode, render, publish the handled charge, update the status bar, then set project view
        /// mode. Publishing happens even when rendering drew nothing.
        /// </summary>
        private void HandlerDisplayMeasurementDataOnDifferentViews()  // CH2211RB
        {
            if (_isAlreadyStarted)
            {
                return;
            }

            _isAlreadyStarted = true;
            // Cleared so that HandleDifferentMeasurementDisplayModeAsync is not blocked by a value
            // left set by an earlier run.
            AppDataContext.IsHandleMeasuringDataDisplaying = false;
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            var charge = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            if (charge == null)
            {
                _isAlreadyStarted = false;
                return;
            }
            DialogViewsState.CH17Views.TabControlMainUI.Opacity = 1;
            SetTabItemSettingsAsDefault();

            try
            {
                viewModel?.BrarerixApp?.UpdateChargeProperties();

                DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().SetMeasurementDataViewMode();
                HandleDifferentMeasurementDisplayModeAsync();
                DialogIoc.Instance.Resolve<IDraveLioState>().PublishSelectedChargeDataHandled(charge);
                SetSelectedChargeInStatusBar(viewModel);
                viewModel?.SetProjectViewModus();
            }
            catch (Exception exx)
            {
                BrarerixLogger.LogBook.LogEntry($"HandleSelectedCharge(303)", exx);
                DialogViewsState.DisableRadBusyIndicator();
            }

            _isAlreadyStarted = false;
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Resets the charge-details configuration tab to a white background and disables its
        /// content when that content is a UserControl. The tab is added to the tab control only
        /// when the solution is not empty.
        /// </summary>
        private void SetTabItemSettingsAsDefault()
        {
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            var tabItemChargeDetailsListenMessungConfig = CloseableTabItemService.TabItemChargeDetailsListenMessungConfig;
            tabItemChargeDetailsListenMessungConfig.Background = System.Windows.Media.Brushes.White;
            var control = tabItemChargeDetailsListenMessungConfig.Content as System.Windows.Controls.UserControl;
            if (control != null)
            {
                control.IsEnabled = false;
            }

            if (viewModel?.BrarerixApp != null && !viewModel.BrarerixApp.IsSolutionEmpty())
            {
                CloseableTabItemService.AddTabItem(tabItemChargeDetailsListenMessungConfig);
            }
        }
    }
}
