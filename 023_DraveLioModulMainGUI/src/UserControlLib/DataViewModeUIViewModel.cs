/*
 * Switches the main window between the data display modes of the selected charge: data grid, line
 * chart, histogram bar chart, box plot, GRID image views and sensor settings. Each display method
 * takes the requested mode and returns early unless the application has a current project with a
 * selected charge and the mode matches that method. It then marks the charge as currently
 * selected, adds or re-adds a closeable tab item from PlugInUserControlReferences to the main tab
 * control, and runs commands on the hosted view's view model. The grid and line chart views are
 * fetched through the two Get helpers, which the constructor calls once before hiding both views.
 */
using DraveLio.BarCharts.Utilities;
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Charts.Utilities.datagridview;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.HelperClasses;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.TabItemsMainView;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class DataViewModeUIViewModel : BindableBase
    {
        #region Fields
        /// <summary>
        /// Set on the first call to DisplayTelerikMeasurementDatatable, so the busy indicator is
        /// switched on only during that first call; nothing in this class resets it.
        /// </summary>
        private bool m_IsDataGridViewLoaded = false;
        /// <summary>
        /// Same role as the grid flag, but for DisplayTelerikLinesMeasurementDataPoints.
        /// </summary>
        private bool m_IsLinesChartViewLoaded = false;
        /// <summary>
        /// Cached hosted views, replaced by a fresh lookup through the Get helpers on each display
        /// call.
        /// </summary>
        private TelerikMeasurementDataGridView telerikDataGridView;
        private TabItemTelerikLinesChartView telerikLineChartView;
        #endregion Fields

        #region Properties
        public ApplicationViewModel ViewModel
        {
            get
            {
                // Resolved from the running App on every access, so the view model passed to the
                // constructor is not what this property returns.
                return ((App)App.Current).ViewModel;
            }
        }

        public BrarerixApplication BrarerixApp
        {
            get
            {
                return ViewModel?.BrarerixApp;
            }
        }
        private TabControl mainTabControl
        {
            get
            {
                // Main tab control kept by DialogViewsState; the GRID bar chart method checks it
                // directly to remove its tab before adding it again.
                return DialogViewsState.CH17Views.TabControlMainUI;
            }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The viewModel argument only supplies the line chart's CurrentProject. Both Get helpers
        /// may add their tabs here when the solution is not empty, and both views start hidden. Any
        /// exception is logged, which can leave the cached views null.
        /// </summary>
        public DataViewModeUIViewModel(ApplicationViewModel viewModel)
        {
            try
            {
                telerikDataGridView = GetTelerikMeasurementDataGridView();
                telerikLineChartView = GetTelerikLinesChart();

                telerikLineChartView.CurrentProject = viewModel?.CurrentProject;

                telerikDataGridView.Visibility = Visibility.Hidden;
                telerikLineChartView.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("data_view_mode(2020(CAC40)", ex);
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Only one view displayed at a time
        /// </summary>
        /// <returns></returns>
        public void DisplayTelerikMeasurementDatatable(EDataDisplayMode currentDisplayMode)
        {
            if (!IsSelectedItemValid(ViewModel))
                return;

            // Looked up again so the tab is reselected and, if needed, re-added on each call.
            telerikDataGridView = GetTelerikMeasurementDataGridView();
            telerikDataGridView.Visibility = Visibility.Visible;

            if (!m_IsDataGridViewLoaded)
            {
                DialogViewsState.EnableRadBusyIndicator(true);
                m_IsDataGridViewLoaded = true;
            }

            var charge = ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            if (charge == null)
                return;

            // This check comes after the view is made visible and the load flag is set, so a
            // different mode still shows the grid tab.
            if (currentDisplayMode != EDataDisplayMode.DATA_GRID_MODE_DISPLAY)
                return;

            // At least one of CSV, GRID or log data must exist. The inner check further down
            // accepts only CSV or log, so a GRID-only charge reaches the busy indicator shutdown
            // without loading a table.
            if(currentDisplayMode == EDataDisplayMode.DATA_GRID_MODE_DISPLAY && 
               (charge.IsCSVFileExists || charge.IsGRIDFileExists || charge.IsLogFileExists))
            {
                // Loading happens only when the charge is not already in grid display mode.
                if (!charge.IsDataGridModeDisplayMode())
                {
                    ViewModel.SetCurrentChargeAsCurrentlySelected(charge);
                    telerikDataGridView = GetTelerikMeasurementDataGridView();

                    if (telerikDataGridView != null)
                    {
                        if (ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge != null)
                        {
                            if (ViewModel.BrarerixApp.CurrentProject.SelectedCharge.IsCSVFileExists ||
                                ViewModel.BrarerixApp.CurrentProject.SelectedCharge.IsLogFileExists)
                            {
                                if (telerikDataGridView != null)
                                {
                                    // The table is loaded before the statistics, which are
                                    // computed over the displayed data.
                                    telerikDataGridView.ViewModel.OnDisplayedChargeDataTable.Execute(null);
                                    telerikDataGridView.ViewModel.OnDisplayedChargeStatistics.Execute(null);
                                }
                            }
                        }
                    }
                    // Only this path turns the busy indicator off; the earlier returns leave it as
                    // it was.
                    DialogViewsState.DisableRadBusyIndicator();
                }
            }
        }

        /// <summary>
        /// Only one view displayed at a time
        /// </summary>
        /// <returns></returns>
        public void DisplayTelerikLinesMeasurementDataPoints(EDataDisplayMode currentDisplayMode)
        {
            if (!IsSelectedItemValid(ViewModel))
                return;

            var charge = ViewModel.BrarerixApp.CurrentProject.SelectedCharge;
            if (charge == null)
                return;

            if (currentDisplayMode != EDataDisplayMode.DATA_LINE_CHART_MODE)
                return;

            if (!m_IsLinesChartViewLoaded)
            {
                DialogViewsState.EnableRadBusyIndicator(true);
                m_IsLinesChartViewLoaded = true;
            }

            // The line chart view is read straight from the tab's content rather than from the
            // cached field.
            TabItemTelerikLinesChartView itemm = PlugInUserControlReferences.TabItemBrarerixECloseableTelerikLineChartView.Content as TabItemTelerikLinesChartView;

            if (BrarerixApp?.CurrentProject != null)
                itemm.CurrentProject = BrarerixApp?.CurrentProject;

            if (itemm == null)
                return;

            // Clears the previous plot so the series of the newly selected charge are not drawn
            // over old ones.
            if (itemm != null)
                itemm.ViewModel?.OnPClearChartCommand?.Execute(null);
            ViewModel.SetCurrentChargeAsCurrentlySelected(charge);
            telerikLineChartView = GetTelerikLinesChart();
            telerikLineChartView.Visibility = Visibility.Visible;

            telerikLineChartView.CurrentProject = ViewModel.CurrentProject;

            // Plots the selected charge first, then draws strip lines from the whole application
            // state.
            telerikLineChartView?.ViewModel?.OnPlotingLinesChart?.Execute(ViewModel.BrarerixApp?.CurrentProject?.SelectedCharge);
            telerikLineChartView?.ViewModel?.OnDrawStripLines?.Execute(this.ViewModel.BrarerixApp);

            DialogViewsState.DisableRadBusyIndicator();
        }


        /// <summary>
        /// Only one view displayed at a time
        /// </summary>
        /// <returns></returns>
        public void ChartsDisplayTelerikDataHistogramm(EDataDisplayMode currentDisplayMode)
        {
            if (!IsSelectedItemValid(ViewModel))
                return;

            // The tab and its content are styled before the charge and mode checks, so the white
            // background is applied even when the method returns early.
            CloseableBrarerixTabItem itemm = PlugInUserControlReferences.TabItemECloseableTelerikBarChart;
            itemm.Background = Brushes.White;
            TabItemMainBartTelerikView controlI = itemm.Content as TabItemMainBartTelerikView;
            controlI.Background = Brushes.White;

            var charge = ViewModel.BrarerixApp.CurrentProject.SelectedCharge;
            if (charge == null)
                return;

            if (currentDisplayMode != EDataDisplayMode.DATA_BAR_CHART_MODE)
                return;

            ViewModel.SetCurrentChargeAsCurrentlySelected(charge);

            itemm.IsSelected = true;
            itemm.Title = Resources.TextHistogram;
            // The tab is added before plotting, so the bar chart control is in the tab control
            // when OnExecutePlotBarCharts runs on it.
            PlugInUserControlReferences.MainTabControlAddTabItem(itemm);
            controlI?.BarChartViewModel?.OnExecutePlotBarCharts?.Execute(charge);

            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// The mode argument is not checked here. The charge needs a GRID file and must be in grid
        /// display mode. The tab is removed if present and then added again.
        /// </summary>
        public void DisplayGRIDDataWithImageBarChartExtractedMeasurementDataToGivenForm(EDataDisplayMode currentDisplayMode)
        {
            var currentCharge = BrarerixApp?.CurrentProject?.SelectedCharge;

            if (currentCharge == null)
                return;

            if (!currentCharge.IsGRIDFileExists)
                return;

            if (!currentCharge.IsDataGridModeDisplayMode())
                return;

            CloseableBrarerixTabItem itemm = PlugInUserControlReferences.TabItemCustomChargeDataBarChartGridDisplayModeUI;
            itemm.Background = Brushes.White;
            if (mainTabControl.Items.Contains(itemm))
                mainTabControl.Items.Remove(itemm);
            itemm.IsSelected = true;
            itemm.Title = Resources.TextGridMeasurementTypeDescription;
            PlugInUserControlReferences.MainTabControlAddTabItem(itemm);
            // Selection is set again after the add so the re-added tab becomes the active one.
            itemm.IsSelected = true;
        }

        /// <summary>
        /// Needs DATA_BOXPLOT_MODE. The tab's content is cleared and the tab is removed if it
        /// exists, then re-added and selected before InitBoxPlotsRefs runs on whatever content the
        /// tab then holds.
        /// </summary>
        internal void DisplayBoxPlotChartView(EDataDisplayMode chargeDisplayMode)
        {
            // Unlike the other display methods, this one has no IsSelectedItemValid guard.
            // BrarerixApp and CurrentProject must not be null here.
            var currentCharge = BrarerixApp.CurrentProject.SelectedCharge;
            if (currentCharge == null)
                return;

            if (chargeDisplayMode != EDataDisplayMode.DATA_BOXPLOT_MODE)
                return;

            PlugInUserControlReferences.TabItemEcloseableBoxPlot.Content = null;
            CloseableBrarerixTabItem itemm = PlugInUserControlReferences.TabItemEcloseableBoxPlot;
            itemm.Background = Brushes.White;
            PlugInUserControlReferences.RemoveCloseableTabItemIfExists(itemm);
            itemm.Title = Resources.TextBoxPlotChartTitle;
            PlugInUserControlReferences.MainTabControlAddTabItem(itemm);
            itemm.IsSelected = true;
            (itemm?.Content as TabItemBoxPlotChartView)?.InitBoxPlotsRefs();
        }

        public void DisplayGRIDDataWithImageExtractedMeasurementDataToGivenForm(EDataDisplayMode currentDisplayMode)
        {
            // There is no null guard on BrarerixApp or CurrentProject here.
            var currentCharge = BrarerixApp.CurrentProject.SelectedCharge;
            if (currentCharge == null)
                return;

            if (!currentCharge.IsGRIDFileExists)
                return;

            if (!currentCharge.IsDataGridModeDisplayMode())
                return;

            if (currentDisplayMode != EDataDisplayMode.DATA_GRID_CHART_MODE)
                return;
            // The image is filled with the measured GRID values before the tab is rebuilt, so the
            // flip view update further down reads the new data.
            BrarerixProjectMainVMHelperClass.ForGridDataModusFillImageWithMeasuredData(ViewModel.BrarerixApp);
            CloseableBrarerixTabItem itemm = PlugInUserControlReferences.TabitemChargeDataGridMessMode;

            // The old tab is removed before VIEW_CHARGE_DATA_GRID_BUTTON runs and before the tab
            // is added back.
            PlugInUserControlReferences.RemoveCloseableTabItemControl(itemm);

            ViewModel.StartCommand(EAction.VIEW_CHARGE_DATA_GRID_BUTTON);

            itemm.Background = Brushes.White;
            TabItemCustomChargeDataGRIDDisplayModeUI controlI = itemm.Content as TabItemCustomChargeDataGRIDDisplayModeUI;
            // This runs only when the tab holds the expected GRID control; otherwise the tab is
            // still shown without the refresh.
            if (controlI != null)
                controlI.ChargeGridView.UpdateFlipViewContent();
            itemm.IsSelected = true;
            itemm.Title = Resources.TextGridMeasurementTypeDescription;
            PlugInUserControlReferences.MainTabControlAddTabItem(itemm);
            itemm.IsSelected = true;
        }


        /// <summary>
        /// The tab removal, the VIEW_CHARGE_DATA_GRID_BUTTON command and enabling the tab and its
        /// content all run before any guard. They therefore happen even without a selected charge
        /// or with another mode.
        /// </summary>
        public void DataSettingsDisplayModeForSelectedSensors(EDataDisplayMode currentDisplayMode)
        {
            CloseableBrarerixTabItem itemm = PlugInUserControlReferences.TabItemBrarerixECloseableChargeConfigDataDisplay;

            PlugInUserControlReferences.RemoveCloseableTabItemControl(itemm);
            ViewModel.StartCommand(EAction.VIEW_CHARGE_DATA_GRID_BUTTON);
            itemm.Background = Brushes.White;
            itemm.IsEnabled = true;
            UserControl controlI = itemm.Content as UserControl;
            if (controlI != null)
                controlI.IsEnabled = true;

            if (!IsSelectedItemValid(ViewModel))
                return;

            var charge = ViewModel.BrarerixApp.CurrentProject.SelectedCharge;
            if (charge == null)
                return;

            if (currentDisplayMode != EDataDisplayMode.CHART_MODE)
                return;

            // The tab is re-added and DATA_CHART started only for CHART_MODE with a valid selected
            // charge.
            PlugInUserControlReferences.MainTabControlAddTabItem(itemm);
            ViewModel.StartCommand(EAction.DATA_CHART);
        }

        /// <summary>
        /// Sets up the line chart tab's image type, background, title and project. The tab is added
        /// to the main tab control only when the solution is not empty. Returns the hosted
        /// TabItemTelerikLinesChartView from the tab's content.
        /// </summary>
        public TabItemTelerikLinesChartView GetTelerikLinesChart()
        {
            CloseableBrarerixTabItem cTabItem = PlugInUserControlReferences.TabItemBrarerixECloseableTelerikLineChartView;

            cTabItem.EImageType = ECloseableType.Chart;
            cTabItem.Background = Brushes.White;
            TabItemTelerikLinesChartView itemm = cTabItem.Content as TabItemTelerikLinesChartView;
            itemm.CurrentProject = ViewModel?.CurrentProject;
            itemm.Background = Brushes.White;
            cTabItem.Title = Resources.TextLineSeriesContextHeader;

            if (!BrarerixApp.IsSolutionEmpty())
                PlugInUserControlReferences.MainTabControlAddTabItem(cTabItem);

            return itemm;
        }

        /// <summary>
        /// Gives the grid tab the main tab control's Tag and the application view model as
        /// DataContext, then selects it. The tab is added only for a non-empty solution.
        /// </summary>
        public TelerikMeasurementDataGridView GetTelerikMeasurementDataGridView()
        {
            CloseableBrarerixTabItem itemm = PlugInUserControlReferences.TabitemChargeTelerikDataGridModeDisplay;

            itemm.Background = Brushes.White;

            itemm.Tag = DialogViewsState.CH17Views.TabControlMainUI?.Tag;
            itemm.DataContext = ViewModel;
            TelerikMeasurementDataGridView itemControl = itemm.Content as TelerikMeasurementDataGridView;

            itemm.IsSelected = true;
            if (!BrarerixApp.IsSolutionEmpty())
                PlugInUserControlReferences.MainTabControlAddTabItem(itemm);
            return itemControl;
        }

        /// <summary>
        /// True only when the application, its current project and that project's selected charge
        /// are all non-null; the argument itself must not be null.
        /// </summary>
        private static bool IsSelectedItemValid(ApplicationViewModel brarerixAppViewModel)
        {
            BrarerixApplication app = brarerixAppViewModel.BrarerixApp;
            return app != null && app.CurrentProject != null && app.CurrentProject.SelectedCharge != null;
        }
        #endregion Methods
    }
}
