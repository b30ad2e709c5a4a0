/*
 * Code-behind that builds a DataTableExportUIViewModel around the application's main view model
 * and uses it as the DataContext, and gives the table tooltip the main view model instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Modul.MainGUI;
using DraveLio.Model;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Model.Utilities;
using System.Windows.Controls.Primitives;
using DraveLio.Messdaten.Repository;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary
    /// Plugin, to provide view and functionality of table measurement data
    /// </summary>
    public partial class DataTableExportUI : UserControl
    {
        private DataTableExportUIViewModel ViewModel;

        public DataTableExportUI()
        {
            InitializeComponent();

            // If App.Current is not an App or the view model cannot be built, the error is only
            // logged, and ViewModel and the DataContext stay unset.
            try
            {
                var main = (App.Current as App).ViewModel;
                ViewModel = new DataTableExportUIViewModel(main);
                this.DataContext = this.ViewModel;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("get_VM(007CAC40)", ex);
            }
        }

        private void toolTipDataTable_Loaded(object sender, RoutedEventArgs e)
        {
            DraveLio.UIs.Interfaces.Controls.DataTableCSVToolTip toolTipDataTable = sender as DraveLio.UIs.Interfaces.Controls.DataTableCSVToolTip;
            if (toolTipDataTable != null)
            {
                // The tooltip binds to the main view model, not to this control's own view model.
                toolTipDataTable.DataContext = ViewModel.MainViewModel;
            }
        }

    }
}
