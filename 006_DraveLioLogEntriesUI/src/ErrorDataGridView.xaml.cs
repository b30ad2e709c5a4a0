/*
 * A WPF window that shows the error log entries of one month in a grid and reloads them when a
 * different date is picked. The constructor creates the view model and starts the window
 * minimized. The Loaded handler sets up the date picker, awaits the first Init, and only then
 * restores the window, binds the view model and hides the busy indicator. The load button reuses
 * the same view model, so each reload replaces the grid's entries in place.
 */
using System.Windows;
using System.Windows.Controls;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.UIs.Interfaces;
using System;
using Telerik.Windows.Controls;
using System.Windows.Media;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.LogActions;

namespace DraveLio.LogEntriesUI
{
    /// <summary>
    /// Interaction logic for ErrorDataGridView.xaml
    /// </summary>
    public partial class ErrorDataGridView : Window
    {
        private ErrorDataGridViewViewModel viewModel;
        private DateTime _selecteDate;

        public ErrorDataGridView()
        {
            InitializeComponent();
            viewModel = new ErrorDataGridViewViewModel();
            this.WindowState = WindowState.Minimized;
            this.Loaded += async (sender, args) =>
            {
                // The first load always targets the first day of the current month, even if the
                // picker already holds another date.
                _selecteDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                if (!dateTimePicker.SelectedDate.HasValue)
                {
                    dateTimePicker.SelectedDate = _selecteDate;
                }
                DateTime _now = DateTime.Now;
                dateTimePicker.DisplayDateStart = new DateTime(2023, 1, 1);
                // Dates shown in the picker run from January 2023 up to the first day of the
                // current month, so no later day of this month is offered.
                dateTimePicker.DisplayDateEnd = new DateTime(_now.Year, _now.Month, 1);
                await viewModel.Init(_selecteDate);
                this.WindowState = WindowState.Normal;
                // DataContext is bound only after Init has finished, so the grid's first binding
                // already sees the loaded entries.
                this.DataContext = viewModel;
                this.Visibility = Visibility.Visible;
                radBusyIndicator.IsBusy = false;
                radGridView.Visibility = Visibility.Visible;
                radBusyIndicator.IsBusy = false;
                radBusyIndicator.Background = Brushes.Transparent;
            };
        }

        private void DateTimePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private async void BtnLoadDataContent_Click(object sender, RoutedEventArgs e)
        {

            if (!dateTimePicker.SelectedDate.HasValue)
            {
                dateTimePicker.SelectedDate = _selecteDate;
            }
            // This compares the raw picked day with the last loaded value. After the first load
            // (day 1), picking the 15th of the same month is not equal, so that month is fetched
            // again.
            if (dateTimePicker.SelectedDate == _selecteDate)
                return;
            radBusyIndicator.IsBusy = true;
            _selecteDate = dateTimePicker.SelectedDate.Value;
            // Init is always called with day 1 of the picked month, while _selecteDate keeps the
            // exact picked day for the next comparison.
            DateTime selectedyearmonth = new DateTime(_selecteDate.Year, _selecteDate.Month, 1);
            await viewModel.Init(selectedyearmonth);
            radBusyIndicator.IsBusy = false;
        }

    }
}
