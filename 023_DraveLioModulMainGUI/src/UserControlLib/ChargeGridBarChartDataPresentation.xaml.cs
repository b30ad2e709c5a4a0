/*
 * Code-behind for the charge grid bar chart presentation control; the constructor only builds the
 * markup-defined visual tree through InitializeComponent and sets no data context.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for ChargeGridBarChartDataPresentation.xaml
    /// </summary>
    public partial class ChargeGridBarChartDataPresentation : UserControl
    {
        public ChargeGridBarChartDataPresentation()
        {
            InitializeComponent();
        }
    }
}
