/*
 * Hosts the add-report-project dialog: the passed view model becomes the DataContext, and OK or
 * Cancel set DialogResult, which closes a dialog shown with ShowDialog.
 */
namespace DraveLio.Reports.Projects
{
    using System.Windows;

    public partial class WindowsAddReportProject : Window
    {
        public WindowsAddReportProject(WindowsAddReportProjectViewModel reportProjectViewModel)
        {
            this.InitializeComponent();
            this.DataContext = reportProjectViewModel;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
