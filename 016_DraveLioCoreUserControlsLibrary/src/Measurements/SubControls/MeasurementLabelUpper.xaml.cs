/*
 * Header label for the measurement settings view that, when loaded, shows the edit caption if the
 * selected charge is in editing mode and the add caption otherwise, and opens hyperlinks outside
 * the application.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    public partial class MeasurementLabelUpper : UserControl
    {
        public MeasurementLabelUpper()
        {
            this.InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the link's absolute URI to Process.Start; marking the event handled stops
            // WPF's own navigation handling.
            var pInfo = new ProcessStartInfo(e.Uri.AbsoluteUri);
            Process.Start(pInfo);
            e.Handled = true;
        }

        /// <summary>
        /// Leaves the header text unchanged when DataContext is not a DraveLioProViewModel or no
        /// charge is selected.
        /// </summary>
        private void OnexecutedChageTextLabel()
        {
            var project = (this.DataContext as DraveLioProViewModel)?.SelectedCharge;
            if (project != null)
            {
                if (project.IsEditingModeSelected)
                {
                    this.textBlockHeaderAddNewCharge.Text = DraveLio.Core.Resources.Resources.strEditNewMeasurment;
                    return;
                }

                this.textBlockHeaderAddNewCharge.Text = DraveLio.Core.Resources.Resources.strAddMeasurementSettings;

            }
        }

        private void uiAddNewCharge_Loaded(object sender, RoutedEventArgs e)
        {
            this.OnexecutedChageTextLabel();
        }
    }
}
