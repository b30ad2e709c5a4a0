/*
 * Code-behind for a dialog window that explains box plots. On Loaded it fills the text box with
 * two resource texts separated by a blank line. OK sets DialogResult to true, which closes a
 * window opened with ShowDialog.
 */
using CoreResources = DraveLio.Core.Resources.Resources;
using System.Windows;

namespace DraveLio.Core.UserControls.Library.BoxPlots
{
    /// <summary>
    /// Interaktionslogik für WindowBoxPlotDescription.xaml
    /// </summary>
    public partial class WindowBoxPlotDescription : Window
    {
        public WindowBoxPlotDescription()
        {
            InitializeComponent();
            Loaded += WindowBoxPlotDescription_Loaded;
        }

        #region Events



        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void WindowBoxPlotDescription_Loaded(object sender, RoutedEventArgs e)
        {
            textBoxPlotBeschreibung.Text = CoreResources.TextBoxPlotDescriptiveComplete + "\n\n" + CoreResources.TextBoxPlotExtraDescription;
        }

        #endregion Events
    }
}
