using System.Windows;
using DraveLio.Model;

namespace DraveLio.Modul.MainGUI.Dialogs
{
    /// <summary>
    /// Edits the row and column labels of a grid charge's image; OK closes with a true result and
    /// the caller applies the view model to the charge.
    /// </summary>
    public partial class WindowDataGridColumnsRows : Window
    {
        public WindowDataGridColumnsRows(ABrarerixCharge charge)
        {
            InitializeComponent();
            DataContext = new WindowDataGridColumnsRowsViewModel(charge);
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
