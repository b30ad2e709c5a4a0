using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.TabItemsMainView
{
    /// <summary>
    /// The tab with the selected grid charge's measurements as tables (the CSV view).
    /// </summary>
    public partial class TabItemCustomChargeDataBarChartGridDisplayModeUi : UserControl
    {
        public TabItemCustomChargeDataBarChartGridDisplayModeUi()
        {
            InitializeComponent();
        }
    }
}
