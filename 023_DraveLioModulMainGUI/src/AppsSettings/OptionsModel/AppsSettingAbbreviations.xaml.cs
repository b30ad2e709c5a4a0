/*
 * Displays the abbreviation table of its own view model in a read-only grid whose columns are
 * built by hand from the table's columns. Busy indicators are switched on while the grid loads
 * data and switched off by a two-second timer that each DataLoading event restarts, so they clear
 * two seconds after the last load. The grid's own busy flag also clears on its Loaded event.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.UIControls;
using Telerik.Windows.Controls.GridView;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaction logic for AppsSettingAbbreviations.xaml
    /// </summary>
    public partial class AppsSettingAbbreviations : UserControl, IViewUI
    {
        private AppsSettingAbbreviationsViewModel ViewModel;
        /// <summary>
        /// Replaced with a new timer on every DataLoading event; the old instance is stopped and
        /// detached first.
        /// </summary>
        private DispatcherTimer _mDispatcherTimer = new DispatcherTimer();

        public AppsSettingAbbreviations()
        {
            InitializeComponent();
            ViewModel = new AppsSettingAbbreviationsViewModel();
            DataContext = ViewModel;

            SetDataGridViewStyles(DataGridShowAbbreviations);
            // Columns are added before ItemsSource is set and AutoGenerateColumns is off, so the
            // grid shows only these columns.
            AddColumnsAndBindingToMeasurementDataGridView(DataGridShowAbbreviations, ViewModel.DataTableAbbreviation);
            DataGridShowAbbreviations.IsBusy = true;
            var dataview = ViewModel.DataTableAbbreviation.AsDataView();
            DataGridShowAbbreviations.ItemsSource = dataview;
            DataGridShowAbbreviations.DataLoading += DataGridShowAbbreviations_DataLoading;
            DataGridShowAbbreviations.Loaded += DataGridShowAbbreviations_Loaded;
        }


        /// <summary>
        /// Adds one non-sortable column per DataColumn, headed by its Caption and bound by
        /// ColumnName to the DataView rows. Every column gets one star of width, so three columns
        /// each take a third of the grid.
        /// </summary>
        private static void AddColumnsAndBindingToMeasurementDataGridView(Telerik.Windows.Controls.RadGridView datagrid,
            DataTable datatable)
        {
            datagrid.Columns.Clear();
            datagrid.AutoGenerateColumns = false;
            datagrid.ColumnWidth = new Telerik.Windows.Controls.GridViewLength(1d, Telerik.Windows.Controls.GridViewLengthUnitType.Star);

            var Count = 0;
            foreach (DataColumn col in datatable.Columns)
            {
                var name = col.Caption;
                var column = new Telerik.Windows.Controls.GridViewDataColumn
                {
                    Header = col.Caption,
                    DataMemberBinding = new Binding(col.ColumnName),
                    IsSortable = false
                };
                Count++;
                datagrid.Columns.Add(column);
            }
        }

        private static void SetDataGridViewStyles(Telerik.Windows.Controls.RadGridView radGridView)
        {
            radGridView.CanUserSortColumns = false;
            radGridView.CanUserDeleteRows = false;
            radGridView.Foreground = Brushes.Black;
            radGridView.Foreground = Brushes.Black;
            radGridView.AutoGenerateColumns = false;
            radGridView.CanUserReorderColumns = false;
            radGridView.IsReadOnly = true;
        }

        private void DataGridShowAbbreviations_DataLoading(object sender, GridViewDataLoadingEventArgs e)
        {
            DataGridShowAbbreviations.IsBusy = true;
            radBusyIndicator.IsBusy = true;
            // Stopping and detaching the previous timer keeps it from firing; three loads one
            // second apart give a single tick two seconds after the third.
            _mDispatcherTimer.Stop();
            _mDispatcherTimer.Tick -= m_DispatcherTimer_Tick;
            _mDispatcherTimer = new DispatcherTimer();
            _mDispatcherTimer.Interval = new TimeSpan(0, 0, 2);
            _mDispatcherTimer.Tick += m_DispatcherTimer_Tick;
            _mDispatcherTimer.Start();
            return;
        }

        private void DataGridShowAbbreviations_Loaded(object sender, RoutedEventArgs e)
        {
            DataGridShowAbbreviations.IsBusy = false;
        }

        private void m_DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer stops and detaches itself, so the indicators are cleared once
            // per burst of loads.
            _mDispatcherTimer.Stop();
            _mDispatcherTimer.Tick -= m_DispatcherTimer_Tick;
            DataGridShowAbbreviations.IsBusy = false;
            radBusyIndicator.IsBusy = false;
        }
    }
}
