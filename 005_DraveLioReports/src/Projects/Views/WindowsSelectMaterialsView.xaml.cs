/*
 * A modal window for picking materials from a project report, bound to a view model built from
 * that report, whose OK and Cancel buttons set DialogResult to close it.
 */
using DraveLio.Interfaces.V1.Reports;
using System.Windows;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// Interaction logic for WindowsSelectMaterialsView.xaml
    /// </summary>
    public partial class WindowsSelectMaterialsView : Window
    {
        public WindowsSelectMaterialsView(Interfaces.V1.Reports.Models.IProjectReport projectReport)
        {
            InitializeComponent();
            // The XAML bindings resolve against this view model, which wraps the report passed in
            // by the caller.
            DataContext = new DraveLio.Reports.Projects.Views.WindowsSelectMaterialsViewVM(projectReport);
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog
            // return false.
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
