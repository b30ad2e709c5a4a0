/*
 * When the tooltip loads, it has the ABrarerixCharge data context load the sensor lists of both
 * measuring channels, then reads the material of the first sensor on the first channel.
 */
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.UIs
{
    /// <summary>
    /// Charge Unser View - CustomTooltipFirst
    /// </summary>
    public partial class ToolTipFirstSelectedSensor : UserControl
    {
        public ToolTipFirstSelectedSensor()
        {
            InitializeComponent();
            // Subscribed in code, so the handler runs on every Loaded event this control raises.
            this.Loaded += ToolTipFirstSelectedSensor_Loaded;
        }

        private void ToolTipFirstSelectedSensor_Loaded(object sender, RoutedEventArgs e)
        {
            ABrarerixCharge selectedChargeFromGridView = this.DataContext as ABrarerixCharge;
            if (selectedChargeFromGridView != null)
                selectedChargeFromGridView.LoadSensorListOnFirstAndSecondMeasuringChannels(false);

            ABrarerixMaterial material = null;
            // The count check keeps index 0 from throwing when the first channel has no sensors.
            if (selectedChargeFromGridView != null && selectedChargeFromGridView.SensorListFirstMessKanal.Count > 0)
            {
                material = selectedChargeFromGridView.SensorListFirstMessKanal[0].Material;
            }
        }
    }
}
