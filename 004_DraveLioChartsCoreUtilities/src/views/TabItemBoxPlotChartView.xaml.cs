/*
 * Hosts the box plot chart and its export toolbar, with its own view model bound as DataContext.
 * InitBoxPlotsRefs hands the current project and charge to the toolbar, attaches the chart area,
 * lets the view model rebuild the boxes and then lets the toolbar select its combo item. The
 * toolbar is placed into its border on Loaded or during InitBoxPlotsRefs, whichever comes first
 * while it has no chart area yet. Double-clicking the chart resets its axes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;

using OxyPlot.Wpf;

using Plot = OxyPlot.Wpf.Plot;

namespace DraveLio.Charts.Core.Utilities.views
{
    /// <summary>
    /// Interaction logic for TabItemBoxPlotChartView.xaml
    /// </summary>
    public partial class TabItemBoxPlotChartView : UserControl, IBrarerixBoxPlotChartView
    {
        #region Constructor

        /// <summary>
        /// The view model is assigned only here, so the bindings and InitBoxPlotsRefs always work
        /// on the same instance.
        /// </summary>
        public TabItemBoxPlotChartView()
        {
            this.InitializeComponent();
            this.plotViewModel = new TabItemBoxPlotChartViewViewModel();
            DataContext = this.plotViewModel;
            this.Loaded += this.TabItemBoxPlotChartView_Loaded;
        }
        #endregion

        private void TabItemBoxPlotChartView_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitilaizeBoxPlotChartArea();
        }
        #region Properties
        public IBoxPlotToolbarExportView ToolBarExportView { get; set; }

        #endregion

        #region Private Methods
        /// <summary>
        /// Resolved from the container on every access; the as cast yields null when the registered
        /// object is of another type, which the null-conditional calls below tolerate.
        /// </summary>
        public DraveLioProViewModel ViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
        private void BoxPlotCharts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.boxPlotCharts.ResetAllAxes();
        }
        private TabItemBoxPlotChartViewViewModel plotViewModel;
        private System.Windows.Controls.UserControl m_ToolBarExportView = null;
        private int _ToolTipOpeningCounter = 0;
        #endregion

        public void InitBoxPlotsRefs()
        {
            // Any exception is logged and not rethrown, and the steps after the failing one are
            // skipped.
            try
            {
                this.ToolBarExportView?.SetCurrentCharge(ViewModel?.CurrentProject?.SelectedCharge);
                this.ToolBarExportView?.SetCurrentProject(ViewModel?.CurrentProject);
                this.InitilaizeBoxPlotChartArea();
                this.plotViewModel.SetProject(ViewModel?.CurrentProject);
                plotViewModel?.BoxPlotChartDisplayCommand?.Execute(null);
                this.ToolBarExportView?.InitializeSelectedComboBoxItem();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry(" InitControls(44)", ex);
            }

        }

        private void InitilaizeBoxPlotChartArea()
        {
            if (this.ToolBarExportView?.BoxPlotChartArea == null)
            {
                this.ToolBarExportView?.SetBoxPlotChartArea(this.BorderBoxPlotChartArea);
                this.m_ToolBarExportView = this.ToolBarExportView as System.Windows.Controls.UserControl;
                this.BorderSeriesExportToolBarExportView.Child = this.m_ToolBarExportView;
            }
        }

        private void BoxPlotCharts_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // The counter starts at 0 and is never reset here, so openings 1 to 11 pass and the
            // twelfth disables tooltips on the chart.
            if (this._ToolTipOpeningCounter > 10)
            {
                ToolTipService.SetIsEnabled(this.boxPlotCharts, false);
                return;
            }
            this._ToolTipOpeningCounter++;
        }
    }
}
