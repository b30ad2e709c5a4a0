/*
 * Code-behind for a user control that edits the temperature and pressure compensation of the
 * sensor bound as its DataContext. On load it copies any existing compensation settings into the
 * controls. After that, the pressure radio buttons and the pressure up-down replace the
 * SensorAirFlow's PressureCompensation object. Selections in the sensor list and the tab control
 * are published through Tag properties.
 */
namespace DraveLio.Extension.Utilities.Formular
{
    using DraveLio.Model;
    using DraveLio.Model.Sensors;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for UITempCompensation.xaml
    /// </summary>
    public partial class UITempCompensation : UserControl
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public UITempCompensation()
        {
            InitializeComponent();

            // Shown until UserControl_Loaded replaces it with a stored manual temperature
            // compensation; otherwise it stays at 20.
            myUpDownControl.Value = 20;
        }

        #endregion

        #region Properties
        /// <summary>
        /// get the control for the temperature control
        /// </summary>
        public Xceed.Wpf.Toolkit.SingleUpDown SingleUpDownTempValue
        {
            get
            {
                return myUpDownControl;
            }
        }
        #endregion

        #region EventHandler
        private void listboxUsedSensors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast gives null when the selected item is not an ASensor, so the Tag is cleared
            // in that case.
            ASensor sensor = listboxUsedSensors.SelectedItem as ASensor;
            tabcontrolTempCompensation.Tag = sensor;
        }

        private void numericDownUpPressure_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SensorAirFlow sensorAirflow = this.DataContext as SensorAirFlow;

            if (sensorAirflow == null)
                return;
            // Any value change re-enables the pressure up-down, whichever radio button is checked.
            numericDownUpPressure.IsEnabled = true;

            if (!numericDownUpPressure.Value.HasValue)
                return;

            // Each change installs a new ManualCompensationPressure instead of updating the old
            // one; the int cast drops any fraction, so 2.7 is stored as 2.
            sensorAirflow.PressureCompensation = new ManualCompensationPressure();
            (sensorAirflow.PressureCompensation as ManualCompensationPressure).Value = (int)numericDownUpPressure.Value.Value;
        }

        private void radioBtnAutomaticPressureComp_Click(object sender, RoutedEventArgs e)
        {

            // Clicks that arrive before the control has loaded are ignored, so the sensor is not
            // touched during startup.
            if (!this.IsLoaded)
                return;
            SensorAirFlow sensorAirflow = this.DataContext as SensorAirFlow;

            if (sensorAirflow == null)
                return;
            numericDownUpPressure.IsEnabled = false;
            // Automatic mode keeps no number, so the up-down is disabled and its value is left
            // unused.
            sensorAirflow.PressureCompensation = new AutoCompensationPressure();
        }

        private void radioBtnManualPressureComp_Click(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded)
                return;
            SensorAirFlow sensorAirflow = this.DataContext as SensorAirFlow;

            if (sensorAirflow == null)
                return;

            numericDownUpPressure.IsEnabled = true;
            sensorAirflow.PressureCompensation = new ManualCompensationPressure();
            // A cleared up-down still switches the sensor to manual mode, but its Value keeps the
            // default of the new object.
            if (numericDownUpPressure.Value.HasValue)
                (sensorAirflow.PressureCompensation as ManualCompensationPressure).Value = (int)numericDownUpPressure.Value.Value;
        }

        private void tabcontrolTempCompensation_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tabItemSelected = tabcontrolTempCompensation.SelectedItem as TabItem;
            // Only the automatic settings tab refreshes the sensor held in the tab control's Tag,
            // while the control's own Tag always receives the selected tab.
            if (tabItemSelected.Name == "tabItemAutomaticTempSettings")
            {
                ASensor selectedSensor = listboxUsedSensors.SelectedItem as ASensor;
                tabcontrolTempCompensation.Tag = selectedSensor;
            }
            this.Tag = tabItemSelected;
        }
        #endregion

        #region Configuration

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ASensorWithTempCompensation)
            {
                ASensorWithTempCompensation sensorTemperatureCompensation = this.DataContext as ASensorWithTempCompensation;
                // A temperature value is copied only for manual compensation; any other kind
                // leaves the up-down at 20.
                if (sensorTemperatureCompensation?.TemperatureCompensation is ManualTempCompensation)
                {
                    myUpDownControl.Value = (sensorTemperatureCompensation.TemperatureCompensation as ManualTempCompensation).Compensation;
                }
            }
            if (this.DataContext is SensorAirFlow)
            {
                SensorAirFlow sensorFlow = this.DataContext as SensorAirFlow;
                // When the pressure compensation is neither manual nor automatic, both radio
                // buttons keep their XAML state.
                if (sensorFlow?.PressureCompensation is ManualCompensationPressure)
                {
                    radioBtnManualPressureComp.IsChecked = true;
                    numericDownUpPressure.IsEnabled = true;
                    numericDownUpPressure.Value = (sensorFlow.PressureCompensation as ManualCompensationPressure).Value;
                }
                else if (sensorFlow?.PressureCompensation is AutoCompensationPressure)
                {
                    radioBtnAutomaticPressureComp.IsChecked = true;
                    numericDownUpPressure.IsEnabled = false;
                }
            }
        }
        #endregion
    }
}
