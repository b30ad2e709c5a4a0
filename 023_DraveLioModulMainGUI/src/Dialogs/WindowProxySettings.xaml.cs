using System.Windows;

namespace DraveLio.Modul.MainGUI.Dialogs
{
    /// <summary>
    /// The proxy the program's web requests go through; OK closes with a true result and the caller
    /// saves the view model.
    /// </summary>
    public partial class WindowProxySettings
    {
        public WindowProxySettings()
        {
            InitializeComponent();
            DataContext = ViewModel = new WindowProxySettingsViewModel();
        }

        public WindowProxySettingsViewModel ViewModel { get; }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
