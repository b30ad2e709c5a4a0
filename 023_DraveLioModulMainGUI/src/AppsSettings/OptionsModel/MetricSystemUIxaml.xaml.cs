/*
 * Lets the user choose metric or imperial units as a pending choice and applies that choice later.
 * On load, the radio button matching the main view model's current unit system is checked. The
 * Checked handlers then write the chosen unit into the shared options-settings dictionary under
 * "CurrentUsedMeasurementSystem" and show its description. A separate static method reads that key
 * back, sets the unit system on the main view model and, when a project is open, publishes a
 * charge-update event for its selected charge.
 */
using System.Windows;
using System.Windows.Controls;
using ToggleSwitch;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Core.Resources;
using static DraveLio.Interfaces.V1.BrarerixLogger;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaktionslogik für MetricSystemUIxaml.xaml
    /// </summary>
    public partial class MetricSystemUIxaml : UserControl, IViewUI
    {
        /// <summary>
        /// This stays false until Loaded runs. Checked events raised before then leave the settings
        /// dictionary and description text untouched.
        /// </summary>
        private bool _isLoaded;

        public MetricSystemUIxaml()
        {
            InitializeComponent();
            this.Loaded += MetricSystemUIxaml_Loaded;
        }

        internal void MetricSystemUIxaml_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is set before the radio buttons are checked. The Checked event raised below
            // therefore passes the guard, which fills in the description text and writes the same
            // value back to the dictionary.
            _isLoaded = true;
            var loadState = AppDataContext.MainViewModel.CurrentUsedMeasurementSystem;

            // A value that is neither Imperial nor Metric leaves both buttons unchecked.
            if (loadState == ESystemMeasurement.Imperial)
            {
                radioBtnImperialSystem.IsChecked = true;
                return;
            }

            if (loadState == ESystemMeasurement.Metric)
            {
                radioButtonMetrixSystem.IsChecked = true;
            }
        }

        /// <summary>
        /// Update Selected unit system in ViewModel
        /// </summary>
        internal static void UpdateSelectedUnitSystem()
        {
            // The value is unboxed straight to the enum. The entry must already exist and hold an
            // ESystemMeasurement, normally one written by the Checked handlers below.
            var unitSystem = (ESystemMeasurement)AppDataContext.ListeOfKeyValuesPairOptionsSettings["CurrentUsedMeasurementSystem"];
            
            // If the main view model is not a DraveLioProViewModel, nothing is applied and no
            // event is sent.
            if (AppDataContext.MainViewModel is DraveLioProViewModel viewModel)
            {
                viewModel.CurrentUsedMeasurementSystem = unitSystem;

                //it is necessary for converting the recently selected measurement System on the selected chart !!! 
                if (viewModel?.BrarerixApp?.CurrentProject != null)
                {
                    AppDataContext.Events.PublishChargeDetailsUpdating(viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge);
                }
            }
        }

        private void RadioBtnImperialSystem_Checked(object sender, RoutedEventArgs e)
        {
            if (_isLoaded)
            {
                textBlockMeasurementSystem.Text = DraveLio.Core.Resources.Resources.TextImperialSystemDescription;
                AppDataContext.ListeOfKeyValuesPairOptionsSettings["CurrentUsedMeasurementSystem"] = ESystemMeasurement.Imperial;
            }
        }

        private void RadioButtonMetrixSystem_Checked(object sender, RoutedEventArgs e)
        {
            if (_isLoaded)
            {
                textBlockMeasurementSystem.Text = DraveLio.Core.Resources.Resources.TextMetricSystemDescription;
                AppDataContext.ListeOfKeyValuesPairOptionsSettings["CurrentUsedMeasurementSystem"] = ESystemMeasurement.Metric;
            }
        }
    }
}
