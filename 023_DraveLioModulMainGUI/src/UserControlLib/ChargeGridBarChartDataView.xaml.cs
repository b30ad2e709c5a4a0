/*
 * Code-behind for the charge data grid view. The constructor builds the markup-defined tree, and
 * the grid's data-context and selection-change events are routed to the two handlers below, whose
 * empty bodies change no state.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for ChargeGridBarChartDataView.xaml
    /// </summary>
    public partial class ChargeGridBarChartDataView : UserControl
    {
        public ChargeGridBarChartDataView()
        {
            InitializeComponent();
        }

        private void controlDataGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
         
        }

        private void datagridMessDaten_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
         
        }
  
    }
}
