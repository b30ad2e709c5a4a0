using DraveLio.Core.UserControls.Library.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using Telerik.Windows.Controls;

namespace DraveLio.Charts.Utilities.datagridview
{
    /// <summary>
    /// Fills the table view's grids: the measurement data of the selected charge, and the charge's
    /// statistics (the given charge, else the selected one).
    /// </summary>
    public class TelerikMeasurementDataGridViewModel : BindableBase
    {
        private readonly TelerikBrarerixChartUtilities _chartUtilities = new TelerikBrarerixChartUtilities();

        public TelerikMeasurementDataGridViewModel(DraveLioProViewModel viewModel, RadGridView gridViewData, RadGridView gridViewStatistics)
        {
            OnDisplayedChargeDataTable = new BrarerixDelegateCommand(p => _chartUtilities.DoPlotChargeAsDataTable(gridViewData, viewModel));
            OnDisplayedChargeStatistics = new BrarerixDelegateCommand(p =>
                _chartUtilities.DoExecuteDisplayedChargeStatistics(viewModel, (p as ABrarerixCharge) ?? viewModel?.SelectedCharge, gridViewStatistics));
        }

        public BrarerixDelegateCommand OnDisplayedChargeDataTable { get; }

        public BrarerixDelegateCommand OnDisplayedChargeStatistics { get; }
    }
}
