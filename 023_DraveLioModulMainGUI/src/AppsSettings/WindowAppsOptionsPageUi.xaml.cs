/*
 * Code-behind of the options window, whose two buttons close it with a dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    ///     Interaktionslogik für WindowAppsOptionsPageUi.xaml
    /// </summary>
    public partial class WindowAppsOptionsPageUi
    {
        public WindowAppsOptionsPageUi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult on a window shown with ShowDialog closes it; false signals cancel
        /// and true signals OK.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
