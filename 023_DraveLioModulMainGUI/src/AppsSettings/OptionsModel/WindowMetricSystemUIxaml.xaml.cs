/*
 * Shows a modal window bound to the main application view model for choosing the measurement
 * system. Its OK and Cancel buttons only set DialogResult, which closes a window opened with
 * ShowDialog and tells the caller true or false.
 */
using System;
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
    /// Interaktionslogik für WindowMetricSystemUIxaml.xaml
    /// </summary>
    public partial class WindowMetricSystemUIxaml : Window
    {
        internal DraveLioProViewModel MainViewModel;

        public WindowMetricSystemUIxaml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The overload chains to this() so the XAML is loaded before DataContext is set. Bindings
        /// then resolve against the given view model.
        /// </summary>
        public WindowMetricSystemUIxaml(DraveLioProViewModel viewModel) : this()
        {
            MainViewModel = viewModel;
            DataContext = MainViewModel;
        }
 

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // WPF throws InvalidOperationException when DialogResult is set on a window that
                // was not opened with ShowDialog. Here any exception is caught and logged under
                // "Update(1)" rather than propagated.
                DialogResult = true;
            }
            catch (Exception exp)
            {
                LogBook.LogEntry("Update(1)", exp);
            }
        }
    }
}
