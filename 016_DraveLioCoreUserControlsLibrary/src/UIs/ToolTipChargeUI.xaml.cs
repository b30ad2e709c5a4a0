/*
 * When the tooltip control loads, it asks its data context, if that is an ABrarerixCharge, to load
 * the sensor lists of its first and second measuring channels.
 */
using DraveLio.Model;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.UIs
{
    /// <summary>
    /// Interaction logic for ToolTipChargeUI.xaml
    /// </summary>
    public partial class ToolTipChargeUI : UserControl
    {
        public ToolTipChargeUI()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as ABrarerixCharge;
            dataContext?.LoadSensorListOnFirstAndSecondMeasuringChannels(false);
        }
    }
}
