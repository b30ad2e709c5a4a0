/*
 * Tooltip content for a charge's second selected sensor: once loaded, it asks the ABrarerixCharge
 * in its DataContext to load the sensor lists of its first and second measuring channels, so bound
 * lists are filled when the tooltip appears.
 */
using System.Windows.Controls;
using System.Windows;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library.UIs
{
    /// <summary>
    /// Logique d'interaction pour ToolTipSecondSelectedSensor.xaml
    /// </summary>
    public partial class ToolTipSecondSelectedSensor : UserControl
    {
        public ToolTipSecondSelectedSensor()
        {
            InitializeComponent();
            this.Loaded += ToolTipSecondSelectedSensor_Loaded;
        }

        private void ToolTipSecondSelectedSensor_Loaded(object sender, RoutedEventArgs e)
        {
            ABrarerixCharge brarerixCharge = this.DataContext as ABrarerixCharge;

            // Does nothing when the DataContext is null or not an ABrarerixCharge.
            if (brarerixCharge != null)
            {
                brarerixCharge.LoadSensorListOnFirstAndSecondMeasuringChannels(false);

                // Guards the index 0 read below against an empty second-channel list.
                if (brarerixCharge.SensorListSecondMessKanal.Count > 0)
                {                
                    var tmp = brarerixCharge.SensorListSecondMessKanal[0].Material;                
                }
            }
        }
    }
}
