/*
 * Hosts the device-list settings view and binds it to the device-list view model that the shared
 * app-settings view model already holds, so the view does not build one of its own.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.UIs.Interfaces;
using DraveLio.Model;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaktionslogik für Devicelist.xaml
    /// </summary>
    public partial class DevicesListUi : UserControl, IViewUI
    {
        internal DevicesListUiViewModel ViewModel;

        public DevicesListUi(ViewModelAppSettings deviceVm)
        {
            InitializeComponent();
            // An as-cast yields null when DevicesListUIVM is some other type, and the view then
            // has a null DataContext.
            ViewModel = deviceVm.DevicesListUIVM as DevicesListUiViewModel;
            DataContext = ViewModel;
        }
    }
}
