/*
 * Code-behind for a print preview dialog whose OK and Cancel buttons report the user's choice
 * through DialogResult.
 */
using System.Windows;

namespace DraveLio.Charts.Utilities.Dialogs
{
    /// <summary>
    /// Interaktionslogik für WindowPrintPreview.xaml
    /// </summary>
    public partial class WindowPrintPreview : Window
    {
        public WindowPrintPreview()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Makes ShowDialog return false and close the window; this throws if the window was
            // opened with Show.
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
