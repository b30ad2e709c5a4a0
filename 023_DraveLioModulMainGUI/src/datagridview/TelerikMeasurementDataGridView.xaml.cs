using System.Windows.Controls;
using DraveLio.Extension.ViewModel;

namespace DraveLio.Charts.Utilities.datagridview
{
    /// <summary>
    /// The tab with the selected charge's measurement data as a table, and its statistics below.
    /// </summary>
    public partial class TelerikMeasurementDataGridView : UserControl
    {
        public TelerikMeasurementDataGridView(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = new TelerikMeasurementDataGridViewModel(viewModel, radGridViewMeasurementData, radGridViewStatistics);
        }

        public TelerikMeasurementDataGridViewModel ViewModel { get; }
    }
}
