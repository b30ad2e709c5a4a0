/*
 * Dialog window for the box plot settings of one project. The constructor sets a new
 * WindowBoxPlotSettingsViewModel for that project as DataContext. OK and Cancel set DialogResult
 * to true or false, which closes the window. The view model's SetChangedBoxPlotProperties applies
 * the edited values.
 */
using DraveLio.Model;
using System.Windows;

namespace DraveLio.Core.UserControls.Library.BoxPlots
{
    /// <summary>
    /// Interaktionslogik für WindowBoxPlotSettings.xaml
    /// </summary>
    public partial class WindowBoxPlotSettings : Window
    {

        public WindowBoxPlotSettings(ABrarerixProject project)
        {
            InitializeComponent();
            WindowBoxPlotSettingsViewModel viewModel = new WindowBoxPlotSettingsViewModel(project);
            DataContext = viewModel;
        }

        #region Events

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        #endregion Events
    }
}
