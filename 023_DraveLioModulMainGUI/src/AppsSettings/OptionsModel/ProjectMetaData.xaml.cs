/*
 * Shows the toggle that controls whether the project metadata tab panel is visible, bound to the
 * shared app-settings view model. On load, the checkbox takes its state from the nested view
 * model. The handler shows an on or off description and stores the checkbox state in the
 * options-settings dictionary under "ISPROJECTMETADATATABPANELVISIBLE".
 */
using System.Windows;
using System.Windows.Controls;
using ToggleSwitch;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Core.Resources;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaktionslogik für ProjectMetaData.xaml
    /// </summary>
    public partial class ProjectMetaData : UserControl, IViewUI
    {
        internal ViewModelAppSettings VmAppSettings;

        public ProjectMetaData(ViewModelAppSettings viewModel)
        {
            InitializeComponent();
            VmAppSettings = viewModel;
            DataContext = viewModel;
        }
        private void CbProjectTabPanel_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so both false and null fall to the "off" text.
            if (cbProjectTabPanel.IsChecked == true)
            {
                textBlockSettings.Text = DraveLio.Core.Resources.Resources.TextDisplayProjectTabPanelOn;
            }
            else
            {
                textBlockSettings.Text = DraveLio.Core.Resources.Resources.TextDisplayProjectTabPanelOff;
            }
            // The stored value is the nullable bool itself, so an indeterminate checkbox writes
            // null into the dictionary.
            AppDataContext.ListeOfKeyValuesPairOptionsSettings["ISPROJECTMETADATATABPANELVISIBLE"] = cbProjectTabPanel.IsChecked;
        }



        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The null-conditional chain gives null when the settings view model, its inner view
            // model or the value is missing. In that case the checkbox keeps its XAML state.
            var state = this.VmAppSettings?.ViewModel?.IsProjectMetaDataTabPanelVisible;
            if (state.HasValue && state.HasValue)
                cbProjectTabPanel.IsChecked = state.Value; 
        }
    }
}
