using System.Windows;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    /// The dialog frame the settings pages are shown in (BorderMain); OK closes it with a true
    /// result, Cancel with false.
    /// </summary>
    public partial class BrarerixWindowDialog
    {
        public BrarerixWindowDialog()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
