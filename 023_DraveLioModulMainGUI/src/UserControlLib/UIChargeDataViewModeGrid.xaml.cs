/*
 * A WPF control with two buttons that switch every charge of the current project between a
 * settings view and a measurement data grid view, and it highlights the button whose mode matches
 * the selected charge. It takes the application view model from the running App. On Loaded it
 * subscribes three handlers to the view model's PropertyChanged event, and on Unloaded it removes
 * them. The handlers restyle the buttons, resize them when the toolbar threshold flag changes,
 * start the measurement on the control-mode init action, and pass every change to a shared
 * display-mode helper.
 */
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Core.Resources.String;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for UIChargeDataViewModeGrid.xaml
    /// </summary>
    public partial class ChargeDataGridView : UserControl
    {
        /// <summary>
        /// Holds a copy of the view model's toolbar threshold flag so that XAML can bind to it; it
        /// is registered without metadata, so it starts as false.
        /// </summary>
        public static readonly DependencyProperty IsMenuToolBarAboveThresholdProperty =
         DependencyProperty.Register("IsMenuToolBarAboveThreshold", typeof(bool), typeof(ChargeDataGridView));

        /// <summary>
        /// Stays null when the App lookup fails, and the styling method then returns without
        /// changing anything.
        /// </summary>
        private ApplicationViewModel MainViewModel;
        /// <summary>
        /// Pairs each mode button with the display mode it stands for; it is filled once in the
        /// constructor and read when choosing which button looks selected.
        /// </summary>
        private List<DisplayModeModel> listDisplayModel = new List<DisplayModeModel>();

        public ChargeDataGridView()
        {
            InitializeComponent();
            InitializeDataContext();
            // Must run after InitializeComponent, because it stores the named buttons that
            // InitializeComponent creates.
            InitListOfButtons();
        }

        public bool IsMenuToolBarAboveThreshold
        {
            get { return (bool)GetValue(IsMenuToolBarAboveThresholdProperty); }
            set { SetValue(IsMenuToolBarAboveThresholdProperty, value); }
        }

        private void InitializeDataContext()
        {
            try
            {
                // If Application.Current is not an App, the as-cast gives null and the member
                // access throws; the exception is logged and MainViewModel keeps its previous
                // value.
                MainViewModel = (Application.Current as App).ViewModel;
            }
            catch (Exception exc)
            {
                AppDataContext.LogBook.LogEntry("init_VM(3345QA)", exc, "");
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeDataContext();

            if (MainViewModel != null && MainViewModel.BrarerixApp != null)
            {
                // These handlers are attached only when both the view model and BrarerixApp exist;
                // otherwise the control never reacts to view-model changes.
                MainViewModel.PropertyChanged += BrarerixApp_PropertyChanged;
                MainViewModel.PropertyChanged += viewModel_PropertyChanged;

                if (MainViewModel.BrarerixApp == null)
                    return;

                MainViewModel.PropertyChanged += BrarerixApp02_PropertyChanged;
            }

            // Runs even when no handlers were attached, so the button styles are set on load
            // whenever a charge is already selected.
            InitializeStyleForSelectedChargeDisplayMode();
        }


        private void BrarerixApp02_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to a project or charge change only when a charge is actually selected.
            if (e.PropertyName.Equals("CurrentProject") || e.PropertyName.Equals("SelectedCharge"))
            {
                var dc = MainViewModel?.CurrentProject?.SelectedCharge;
                if (dc != null)
                {
                    InitializeStyleForSelectedChargeDisplayMode();
                }
            }
            else if (e.PropertyName.Equals("ActionCommand") && MainViewModel.ActionCommand == EAction.CHANGE_DATA_DISPLAY_MODE)
            {
                // Restyles only when the action that was raised is the display-mode change.
                InitializeStyleForSelectedChargeDisplayMode();
            }
            else if (e.PropertyName.Equals("IsMenuToolBarAboveThreshold"))
            {
                UpdateButtonsSizes();
            }
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // On the control-mode init action, the measuring-data flag is cleared before the
            // measurement is started, the buttons are restyled, and then the details of the
            // selected measurement are shown through a resolved service.
            if (MainViewModel.HasRightGivenPropertyChanged(eventArgs, EAction.INIT_CONTROL_MODE))
            {
                AppDataContext.IsHandleMeasuringDataDisplaying = false;
                MainViewModel.StartCommand(EAction.E_MEASURE_START);
                InitializeStyleForSelectedChargeDisplayMode();
                DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>().HandlerShowSelectedMeasurementDataDetails();
            }
        }

        /// <summary>
        /// Every property change goes to the shared helper together with this control; because this
        /// is an async void event handler, the raiser does not wait for it to finish.
        /// </summary>
        private async void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            await DataViewDisplayModeHandlerMethods.DispayTabControlHelperFcn(this, e);
        }

        /// <summary>
        /// The button's Tag picks the mode that is set for all charges. Any other tag leaves the
        /// modes unchanged, but the buttons are still restyled and both commands still start.
        /// </summary>
        private void btnChargeDisplayMode_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            var buttonTag = btn.Tag as string;

            MainViewModel.StartCommand(EAction.PUSH_DATA_GRID_DISPLAY_MODE);

            if (buttonTag == "ESETTINGSDISPLAY")
            {
                MainViewModel.CurrentProject.SetDisplayModeForAllCharges(EDataDisplayMode.SETTINGS_DISPLAY_MODE);
            }
            else if (buttonTag == "EDATAGRID_GRIDMODE_DISPLAY")
            {
                MainViewModel.CurrentProject.SetDisplayModeForAllCharges(EDataDisplayMode.MEASURE_DATA_GRID_VIEW);
            }

            InitializeStyleForSelectedChargeDisplayMode();

            MainViewModel.StartCommand(EAction.E_DATA_VIEW);
        }

        private class DisplayModeModel
        {
            public EDataDisplayMode DataDisplayMode { get; set; }

            public Button Button { get; set; }
        }


        /// <summary>
        /// Looks up both styles in this control's resources. For example, when the selected charge
        /// is in MEASURE_DATA_GRID_VIEW, the table button gets chargeButtonSelected and the
        /// settings button gets chargeButtonNonSelected.
        /// </summary>
        private void InitializeStyleForSelectedChargeDisplayMode()
        {
            InitializeDataContext();

            if (MainViewModel == null || MainViewModel.SelectedCharge == null)
                return;

            var styleSelected = Resources["chargeButtonSelected"] as Style;
            var styleNonSelected = Resources["chargeButtonNonSelected"] as Style;

            for (var i = 0; i < listDisplayModel.Count; i++)
            {
                var item = listDisplayModel[i];
                if (item.DataDisplayMode == MainViewModel.SelectedCharge.DataDisplayMode)
                {
                    item.Button.Style = styleSelected;
                }
                else
                {
                    item.Button.Style = styleNonSelected;
                }
            }
        }

        private void InitListOfButtons()
        {
            listDisplayModel.Add(
                new DisplayModeModel()
                {
                    Button = btnChargeSettingsViewMode,
                    DataDisplayMode = EDataDisplayMode.SETTINGS_DISPLAY_MODE
                });

            listDisplayModel.Add(
                new DisplayModeModel()
                {
                    Button = btnChargeTableViewMode,
                    DataDisplayMode = EDataDisplayMode.MEASURE_DATA_GRID_VIEW
                });
        }

        /// <summary>
        /// Uses the same guard as the Loaded handler; removing a handler that was never added has
        /// no effect.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (MainViewModel != null && MainViewModel.BrarerixApp != null)
            {
                MainViewModel.PropertyChanged -= BrarerixApp_PropertyChanged;
                MainViewModel.PropertyChanged -= viewModel_PropertyChanged;
                MainViewModel.PropertyChanged -= BrarerixApp02_PropertyChanged;
            }
        }

        private void UpdateButtonsSizes()
        {
            // Copies the flag first so that bindings see it before the widths change. When it is
            // false, both buttons become 50 wide with no minimum; when it is true, they become 100
            // wide with a minimum of 80.
            IsMenuToolBarAboveThreshold = MainViewModel.IsMenuToolBarAboveThreshold;

            if (!MainViewModel.IsMenuToolBarAboveThreshold)
            {
                btnChargeSettingsViewMode.MinWidth = 0;
                btnChargeTableViewMode.MinWidth = 0;
                btnChargeSettingsViewMode.Width = 50;
                btnChargeTableViewMode.Width = 50;
            }
            else
            {
                btnChargeSettingsViewMode.MinWidth = 80;
                btnChargeTableViewMode.MinWidth = 80;

                btnChargeSettingsViewMode.Width = 100;
                btnChargeTableViewMode.Width = 100;
            }
        }
    }
}
