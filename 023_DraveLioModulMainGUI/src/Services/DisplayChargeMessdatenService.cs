/*
 * Shows a selected charge in the tab matching the requested display mode, with one method per
 * mode: data table, lines chart, histogram, box plot, grid image and configuration. Each display
 * method returns early unless the charge is an ABrarerixCharge and the mode is its own, though
 * several prepare or add their tab before those checks. Tab items come from
 * ICloseableTabItemService, which is resolved from DialogIoc on each access. Usually the
 * application is told which charge is selected before view model commands plot it, and the busy
 * indicator is switched off afterwards. The data table view is looked up once and cached in
 * fields.
 */
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Charts.Utilities.datagridview;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Projects;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using System.Diagnostics;
using System.Windows.Media;

namespace DraveLio.Modul.MainGUI.Services
{
    public class DisplayChargeMessdatenService : IDisplayChargeMessdatenService
    {
        /// <summary>
        /// Content of the data table tab. It is filled on the first
        /// GetTelerikMeasurementDataGridView call and then reused whichever application is passed.
        /// </summary>
        private TelerikMeasurementDataGridView _dataGridView;

        private UIs.Interfaces.Views.CloseableBrarerixTabItem _tabitemChargeDataGridModeDisplay;
        /// <summary>
        /// Makes the busy indicator come on only for the first data table display.
        /// </summary>
        private bool _mIsDataGridViewLoaded;
        private bool _mIsLinesChartViewLoaded;

        /// <summary>
        /// Resolved anew on every access; the null-forgiving operator assumes the container has a
        /// registration.
        /// </summary>
        public ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>()!;

        /// <summary>
        /// Reassigned on each DisplayTelerikMeasurementDatatable call, and it holds the cached
        /// _dataGridView each time.
        /// </summary>
        public TelerikMeasurementDataGridView DataGridView { get; private set; }

        public void ChartsDisplayTelerikDataHistogramm(IBrarerixApplication coregannApp, IBrarerixCharge charge, EDataDisplayMode currentDisplayMode)
        {
            var brarerixApp = coregannApp as ABrarerixApplication;

            var tabitem = CloseableTabItemService.TabItemChargeDetailsListenMessungBarChart;
            // The tab and its bar chart view get a white background before any check, so this
            // happens even when the mode is not Histogram.
            tabitem.Background = Brushes.White;

            var tabItemMainBartTelerikView = tabitem.Content as global::DraveLio.BarCharts.Utilities.TabItemMainBartTelerikView;
            tabItemMainBartTelerikView.Background = Brushes.White;
            if (charge is not ABrarerixCharge brarerixCharge)
            {
                return;
            }
            if (currentDisplayMode != EDataDisplayMode.Histogram)
            {
                return;
            }

            // Marks the charge as selected in the application before the tab is shown and the bar
            // charts are plotted for it.
            brarerixApp.SetCurrentChargeAsCurrentlySelected(brarerixCharge);
            tabitem.IsSelected = true;

            tabitem.Title = Core.Resources.Resources.TextHistogram;
            CloseableTabItemService.AddTabItem(tabitem);

            // Plots the bar charts for the charge first, then runs the statistics display of the
            // export UI; only after both is the busy indicator turned off.
            tabItemMainBartTelerikView?.BarChartViewModel?.OnExecutePlotBarCharts?.Execute(brarerixCharge);
            tabItemMainBartTelerikView?.BarChartViewModel?.ViewModelExportUI?.OnDisplayingStatistics?.Execute(null!);
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// The config tab is always detached and re-enabled first; it is added back only for a
        /// brarerix charge in configuration mode, so any other mode leaves it removed.
        /// </summary>
        public void DataSettingsDisplayModeForSelectedSensors(IBrarerixApplication brarerixApp,
                       IBrarerixCharge charge, EDataDisplayMode currentDisplayMode)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
            var tabitem = CloseableTabItemService.TabItemChargeDetailsListenMessungConfig;
            DialogViewsState.CH17Views.RemoveCloseableTabItemControl(tabitem);
            AppDataContext.Events.PublishRemoveTabitemConfigRequested();
            tabitem.Background = Brushes.White;
            tabitem.IsEnabled = true;
            // Only content that is a UserControl is re-enabled; other content keeps its current
            // enabled state.
            if (tabitem.Content is System.Windows.Controls.UserControl viewsBrarerixChargeConfigDataDisplayModeUi)
            {
                viewsBrarerixChargeConfigDataDisplayModeUi.IsEnabled = true;
            }

            if (charge is not ABrarerixCharge)
            {
                return;
            }

            if (currentDisplayMode != EDataDisplayMode.ConfigurationMode)
            {
                return;
            }

            CloseableTabItemService.AddTabItem(tabitem);
        }

        public void DisplayBoxPlotChartView(IBrarerixApplication coregannApp, IBrarerixCharge corecharge, EDataDisplayMode chargeDisplayMode)
        {
            if (corecharge is not ABrarerixCharge brarerixCharge)
            {
                return;
            }

            if (chargeDisplayMode != EDataDisplayMode.BoxPlotChart)
            {
                return;
            }

            CloseableTabItemService.TabItemChargeDetailsListenMessungBoxPlot.Content = null;
            var tabitem = CloseableTabItemService.TabItemChargeDetailsListenMessungBoxPlot;
            tabitem.Background = Brushes.White;
            // Removed if already present, then added again under the box plot title and selected,
            // so the tab is re-shown on every box plot display.
            CloseableTabItemService.RemoveCloseableTabItemIfExists(tabitem);
            tabitem.Title = Core.Resources.Resources.TextBoxPlotChartTitle;
            CloseableTabItemService.AddTabItem(tabitem);
            tabitem.IsSelected = true;

            (tabitem?.Content as TabItemBoxPlotChartView)?.InitBoxPlotsRefs();
        }

        /// <summary>
        /// Needs four conditions: a concrete charge, a charge measured in Grid mode, a charge whose
        /// IsDataGridModeDisplayMode returns true, and the GridMode display mode. A charge failing
        /// any one of them is not shown.
        /// </summary>
        public void DisplayGRIDDataWithImageExtractedMeasurementDataToGivenForm(IBrarerixApplication coregannApp,
                                                                                IBrarerixCharge corecharge,
                                                                                EDataDisplayMode currentDisplayMode)
        {
            var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>();

            var brarerixApp = coregannApp as ABrarerixApplication;
            if (corecharge is not ABrarerixCharge brarerixCharge)
            {
                return;
            }

            if (brarerixCharge.MessModus != EMeasMode.Grid)
            {
                return;
            }

            if (!brarerixCharge.IsDataGridModeDisplayMode())
            {
                return;
            }

            if (currentDisplayMode != EDataDisplayMode.GridMode)
            {
                return;
            }


            // Fills the grid image with the application's measured data before the tab is
            // refreshed and shown.
            Extension.ViewModel.HelperClasses.BrarerixProjectMainVMHelperClass.ForGridDataModusFillImageWithMeasuredData(brarerixApp);

            var tabitem = CloseableTabItemService.TabItemChargeDetailsGridMessungConfig;
            // The tab is detached from the main views and announced as removed before it is
            // configured and added again.
            DialogViewsState.CH17Views.RemoveCloseableTabItemControl(tabitem);
            AppDataContext.Events.PublishRemoveTabitemConfigRequested();
            tabitem.Background = Brushes.White;

            if (tabitem.Content is global::DraveLio.Modul.MainGUI.TabItemsMainView.TabItemCustomChargeDataGridDisplayModeUi custom)
            {
                // When the tab holds the custom grid UI, its flip view content is updated for the
                // current data.
                custom.ChargeGridView.UpdateFlipViewContent();
            }

            tabitem.IsSelected = true;

            tabitem.Title = Core.Resources.Resources.TextGridMeasurementTypeDescription;
            CloseableTabItemService.AddTabItem(tabitem);
            tabitem.IsSelected = true;
        }

        /// <summary>
        /// Both the application and the charge must be the concrete brarerix types; otherwise
        /// nothing is cleared or plotted.
        /// </summary>
        public void DisplayTelerikLinesMeasurementDataPoints(IBrarerixApplication coregannApp, IBrarerixCharge corecharge, EDataDisplayMode currentDisplayMode)
        {
            if (coregannApp is not ABrarerixApplication brarerixApp || corecharge is not ABrarerixCharge brarerixCharge)
            {
                return;
            }
            if (currentDisplayMode != EDataDisplayMode.LinesChart)
            {
                return;
            }

            if (!_mIsLinesChartViewLoaded)
            {
                _mIsLinesChartViewLoaded = true;
            }

            (CloseableTabItemService.TabItemBrarerixECloseableTelerikLineChartView.Content as TelerikLinesChartView)?.ViewModel?.OnPClearChartCommand?.Execute(null);
            brarerixApp.SetCurrentChargeAsCurrentlySelected(brarerixCharge);
            // Also adds the line-chart tab when the application's solution is not empty.
            var treeView = GetTelerikLinesChart(brarerixApp);
            treeView.Visibility = System.Windows.Visibility.Visible;
            // Plots the charge's lines first, then draws strip lines using the application.
            treeView?.ViewModel?.OnPlotingLinesChart?.Execute(brarerixCharge);
            if (treeView is null)
            {
                Debug.WriteLine($"UTilities LinesChartView");
            }
            treeView?.ViewModel?.OnDrawStripLines?.Execute(brarerixApp);
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// The data table view is fetched, its tab added and the view made visible before the
        /// charge and mode are checked, so the tab appears even when those checks return early.
        /// </summary>
        public void DisplayTelerikMeasurementDatatable(IBrarerixApplication coregannApp, IBrarerixCharge charge, EDataDisplayMode currentDisplayMode)
        {

            var application = coregannApp as ABrarerixApplication;
            DataGridView = GetTelerikMeasurementDataGridView(application);
            DataGridView.Visibility = System.Windows.Visibility.Visible;
            if (!_mIsDataGridViewLoaded)
            {
                DialogViewsState.EnableRadBusyIndicator();
                _mIsDataGridViewLoaded = true;
            }
            if (charge is not ABrarerixCharge brarerixCharge)
            {
                return;
            }
            if (currentDisplayMode != EDataDisplayMode.DataTable)
            {
                return;
            }

            // Only List, Grid and Histogram charges pass, since && binds tighter than || and the
            // three MessModus tests form one group. The mode test repeats the one above. A Grid
            // charge passes here but is not fed to the table below, so for it the view is only
            // made visible.
            if (currentDisplayMode != EDataDisplayMode.DataTable
                || brarerixCharge.MessModus != EMeasMode.List && brarerixCharge.MessModus != EMeasMode.Grid && brarerixCharge.MessModus != EMeasMode.Histogram)
            {
                return;
            }

            // Charges set to grid display are left to
            // DisplayGRIDDataWithImageExtractedMeasurementDataToGivenForm.
            if (brarerixCharge.IsDataGridModeDisplayMode())
            {
                return;
            }

            application.SetCurrentChargeAsCurrentlySelected(brarerixCharge);
            // Fetched again after the charge is selected; it returns the same cached view and
            // selects the tab again.
            DataGridView = GetTelerikMeasurementDataGridView(application);

            if (DataGridView != null && brarerixCharge != null)
            {
                if (brarerixCharge.MessModus == EMeasMode.List || brarerixCharge.MessModus == EMeasMode.Histogram)
                {


                    if (DataGridView != null)
                    {
                        // Fills the table with the charge's data first, then its statistics.
                        DataGridView.ViewModel.OnDisplayedChargeDataTable.Execute(brarerixCharge);
                        DataGridView.ViewModel.OnDisplayedChargeStatistics.Execute(brarerixCharge);
                    }

                }
            }
            DataGridView.Visibility = System.Windows.Visibility.Visible;

            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Sets the line-chart tab's image type, background and title on every call. It adds the
        /// tab only when the application's solution is not empty and returns the tab content as the
        /// chart view.
        /// </summary>
        public TelerikLinesChartView GetTelerikLinesChart(ABrarerixApplication brarerixApp)
        {
           var tabitem = CloseableTabItemService.TabItemBrarerixECloseableTelerikLineChartView;
                tabitem.EImageType = ECloseableType.BasicImage;
                tabitem.Background = Brushes.White;
            var linechart = tabitem.Content as TelerikLinesChartView;
            linechart.Background = Brushes.White;
                tabitem.Title = Core.Resources.Resources.TextLineSeriesContextHeader;

                if (!brarerixApp.IsSolutionEmpty())
                    CloseableTabItemService.AddTabItem(tabitem);
            return linechart;
        }

        /// <summary>
        /// The first call looks up the data table tab, caches it and its content, and copies the
        /// main tab control's Tag onto it. Every call then selects the tab and adds it when the
        /// solution is not empty.
        /// </summary>
        private TelerikMeasurementDataGridView GetTelerikMeasurementDataGridView(ABrarerixApplication brarerixApp)
        {
            if (_dataGridView == null)
            {
                _tabitemChargeDataGridModeDisplay = CloseableTabItemService.TabItemChargeDetailsListenMessungDataTable;
                _tabitemChargeDataGridModeDisplay.Background = Brushes.White;
                _dataGridView = _tabitemChargeDataGridModeDisplay.Content as TelerikMeasurementDataGridView;
                _tabitemChargeDataGridModeDisplay.Tag = DialogViewsState.CH17Views.TabControlMainUI?.Tag;
            }
            _tabitemChargeDataGridModeDisplay.IsSelected = true;
            if (!brarerixApp.IsSolutionEmpty())
                CloseableTabItemService.AddTabItem(_tabitemChargeDataGridModeDisplay);

            return _dataGridView;
        }
    }
}
