/*
 * Code-behind for the devices list view, which takes its view model from the app settings view
 * model and binds to it.
 */
using System.Windows.Controls;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    ///     Logique d'interaction pour DevicesListUI.xaml
    /// </summary>
    public partial class DevicesListUI : UserControl, IViewUI
    {
        internal DevicesListUIViewModel ViewModel;

        public DevicesListUI(ViewModelAppSettings deviceVM)
        {
            InitializeComponent();
            // The as cast yields null when DevicesListUIVM is of another type, which leaves the
            // view without a data context.
            ViewModel = deviceVM.DevicesListUIVM as DevicesListUIViewModel;
            DataContext = ViewModel;
        }
    }
}
