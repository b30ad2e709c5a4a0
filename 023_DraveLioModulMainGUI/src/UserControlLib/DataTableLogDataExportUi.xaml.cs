/*
 * Code-behind for a WPF control that creates its own DataTableLogDataExportUiViewModel in the
 * constructor and makes it the DataContext. XAML bindings resolve against that instance, and code
 * in the same assembly can reach it through ViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Extension.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Model;
using Telerik.Windows.Data;

using DraveLio.UIs.Interfaces;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaktionslogik für DataTableLogDataExportUI.xaml
    /// </summary>
    public partial class DataTableLogDataExportUi
    {
        internal DataTableLogDataExportUiViewModel ViewModel;

        public DataTableLogDataExportUi()
        {
            InitializeComponent();
            ViewModel = new DataTableLogDataExportUiViewModel();
            DataContext = ViewModel;
        }
   
     
    }
}
