using System.Windows;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// The sections the charge report includes; OK applies them (AcceptCommand) and closes.
    /// </summary>
    public partial class WindowExportSettings : Window
    {
        public WindowExportSettings()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
