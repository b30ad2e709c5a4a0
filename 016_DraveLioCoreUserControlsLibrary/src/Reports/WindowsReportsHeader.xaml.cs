/*
 * Dialog that shows a ReportHeader through a WindowsReportsHeaderViewModel, built in the
 * constructor and bound as DataContext; OK and Cancel close it with a true or false DialogResult.
 */
using DraveLio.Interfaces.V1.Reports;
using System.Windows;

namespace DraveLio.Core.UserControls.Library.Reports
{
    /// <summary>
    /// Logique d'interaction pour WindowsReportsHeader.xaml
    /// </summary>
    public partial class WindowsReportsHeader : Window
    {
        public WindowsReportsHeader(ReportHeader reportHeader)
        {
            InitializeComponent();

            //we create the viewModel
            this.ViewModel = new WindowsReportsHeaderViewModel(reportHeader);           
            DataContext = ViewModel;
        }


        public WindowsReportsHeaderViewModel ViewModel { get; }

        /// <summary>
        /// Setting DialogResult closes a window opened with ShowDialog and becomes its return
        /// value.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e) => this.DialogResult = false;

        private void btnOk_Click(object sender, RoutedEventArgs e) => this.DialogResult = true;
    }

}
