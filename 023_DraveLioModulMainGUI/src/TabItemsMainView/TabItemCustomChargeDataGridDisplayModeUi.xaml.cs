using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.TabItemsMainView
{
    /// <summary>
    /// The tab with the selected grid charge's measurements on its grid (ChargeGridView).
    /// </summary>
    public partial class TabItemCustomChargeDataGridDisplayModeUi : UserControl
    {
        public TabItemCustomChargeDataGridDisplayModeUi()
        {
            InitializeComponent();
        }
    }
}
