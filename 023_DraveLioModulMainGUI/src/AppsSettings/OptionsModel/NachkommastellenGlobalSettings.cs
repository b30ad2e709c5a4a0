/*
 * Hosts the global decimal-places settings view and binds it to the shared app-settings view model
 * when one is passed in.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Extension.Utilities;

using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaktionslogik für NachkommastellenGlobalSettings.xaml
    /// </summary>
    public partial class NachkommaStellenGlobalSettings : UserControl, IViewUI
    {
        public NachkommaStellenGlobalSettings()
        {
            InitializeComponent();
        }
        public ViewModelAppSettings ViewModelAppSettings;

        /// <summary>
        /// Chaining to this() runs InitializeComponent first. The parameterless constructor alone
        /// leaves both the field and DataContext unset.
        /// </summary>
        public NachkommaStellenGlobalSettings(ViewModelAppSettings vMAppSettings) : this()
        {
            ViewModelAppSettings = vMAppSettings;
            DataContext = ViewModelAppSettings;
        }
    }
}
