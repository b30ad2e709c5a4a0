using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Extension.ViewModel;
using DraveLio.LibUsbCom;

namespace DraveLio.Modul.MainGUI.TabItemsMainView
{
    /// <summary>
    /// The USB log tab: the messages and errors the CH17 communication recorded
    /// (UsbCommLogErrorRecorder), read again when the tab is shown or refreshed.
    /// </summary>
    public partial class TabItemCustomUsbLogViewer : UserControl
    {
        public TabItemCustomUsbLogViewer(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            Loaded += (sender, args) => ShowEntries();
        }

        public DraveLioProViewModel ViewModel { get; }

        private void ShowEntries()
        {
            dataGridUsbLog.ItemsSource = UsbCommLogErrorRecorder.Entries.ToList();
        }

        private void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            ShowEntries();
        }

        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            UsbCommLogErrorRecorder.ClearAll();
            ShowEntries();
        }
    }
}
