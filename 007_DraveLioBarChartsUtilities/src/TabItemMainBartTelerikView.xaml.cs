/*
 * Hosts the main bar chart control, creates its TelerikBarChartViewViewModel with this view passed
 * in, and binds the chart and the image export control to that view model.
 */
using DraveLio.BarCharts.Utilities.barchartviews;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewsServices;
using DraveLio.UIs.Interfaces;
using System.Windows.Controls;


namespace DraveLio.BarCharts.Utilities
{
    /// <summary>
    /// Interaction logic for TabItemMainBartTelerikView.xaml
    /// </summary>
    public partial class TabItemMainBartTelerikView : UserControl, ITabItemMainBartTelerikView
    {
        public TabItemMainBartTelerikView()
        {
            // Must run first, because the named chart and export elements used below exist only
            // after the XAML is loaded.
            InitializeComponent();
            BarChartViewModel = new barchartviews.TelerikBarChartViewViewModel(this);

            //Sets the ViewModel as DataContext
            mainRadChartView.DataContext = this.BarChartViewModel;
            mainRadChartView.Tag = DialogViewsState.MainWindow;
            ImageExportUI.Tag = mainRadChartView;
            ImageExportUI.DataContext = BarChartViewModel.ViewModelExportUI;
        }

        public UserControl BarChartView => mainRadChartView;
        public TelerikBarChartViewViewModel BarChartViewModel { get; private set; }
    }
}
