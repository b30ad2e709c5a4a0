/*
 * A WPF toolbar that lets the user pick the data display mode (settings, grid, line chart, bar
 * chart, box plot) for every charge of the current project, and highlights the button that matches
 * the selected charge's mode. The constructor subscribes to the global application service's
 * project-selected event. Loaded subscribes to PropertyChanged on the application view model and
 * on its BrarerixApp, and Unloaded removes those two handlers. Notifications and button clicks all
 * end in InitializeStyleForSelectedChargeDisplayMode, which moves the restyling onto the UI
 * thread. The width of four of the buttons follows the view model's IsMenuToolBarAboveThreshold
 * flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using SysControlsWin = System.Windows.Controls;
using CoreDTOs = DraveLio.Interfaces.V1.DTOs;
using CoreEvents = DraveLio.Interfaces.V1.Events;
using CoreEnums = DraveLio.Interfaces.V1.Enums;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Modul.MainGUI.Commands;
using System.Windows;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaktionslogik für DataViewModeUI.xaml
    /// </summary>
    public partial class DataViewModeUI : UserControl
    {

        /// <summary>
        /// Registered without metadata, so the property starts as false until Loaded or
        /// OnResizedButtonSizes sets it.
        /// </summary>
        public static readonly DependencyProperty IsMenuToolBarAboveThresholdProperty =
            DependencyProperty.Register(
                "IsMenuToolBarAboveThreshold",
                typeof(Boolean),
                typeof(DataViewModeUI));


        /// <summary>
        /// The View Model associated with this View Control
        /// </summary>
        private ApplicationViewModel ViewModel
        {
            // Resolved from the container on every access rather than cached, and the as-cast
            // yields null when the registered object is not an ApplicationViewModel.
            get { return DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as ApplicationViewModel; }
        }

        
        /// <summary>
        /// CLR wrapper over the dependency property; Loaded sets it to true, and
        /// OnResizedButtonSizes later copies it from the view model.
        /// </summary>
        public Boolean IsMenuToolBarAboveThreshold
        {
            get { return (Boolean)this.GetValue(IsMenuToolBarAboveThresholdProperty); }
            set { this.SetValue(IsMenuToolBarAboveThresholdProperty, value); }
        }
               

        /// <summary>
        /// Assigned in OnInitComponent; stays null if resolving the service throws, because that
        /// exception is only logged.
        /// </summary>
        private IGlobalApplicationService appService;
        /// <summary>
        /// Rebuilt from the current view model on every Loaded.
        /// </summary>
        DataViewModeUIViewModel dataMeasurementViewModel;

        /// <summary>
        /// KONSTRUKTOR
        /// </summary>
        public DataViewModeUI()
        {
            InitializeComponent();
            // Runs after InitializeComponent; a failure here is logged and the control is still
            // created.
            OnInitComponent();
        }

        /// <summary>
        /// The event may be raised off the UI thread, so the visibility update is dispatched there
        /// before the button is touched.
        /// </summary>
        void AppService_ProjectSelectedEvent(object sender, CoreEvents.ProjectSelectedEventArgs e)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(() =>
                {
                    RefreshViewVisibility();
                });
            }
            else
            {
                RefreshViewVisibility();
            }
        }

        /// <summary>
        /// The converter maps the current project to a visibility for the box plot button. If the
        /// result is not a Visibility, the button keeps its current visibility.
        /// </summary>
        void RefreshViewVisibility()
        {
            var converter = new ConverterBoxPlotProjectTypeVisisibility();
            var retValue = converter.Convert(ViewModel.CurrentProject, null, null, null) as Nullable<Visibility>;
            if (retValue.HasValue)
            {
                btnBoxPlotChart.Visibility = retValue.Value;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                if (ViewModel != null)
                {
                    // Set to true before subscribing, so the buttons start from the wide layout.
                    IsMenuToolBarAboveThreshold = true;
                    // Removing before adding keeps one subscription when Loaded fires again after
                    // the control re-enters the visual tree.
                    ViewModel.PropertyChanged -= viewModel_PropertyChanged;
                    ViewModel.PropertyChanged += viewModel_PropertyChanged;

                    // Same remove-then-add pattern for the application data model, whose project
                    // and view-mode changes drive the tab control.
                    ViewModel.BrarerixApp.PropertyChanged -= BrarerixApp_PropertyChanged;
                    ViewModel.BrarerixApp.PropertyChanged += BrarerixApp_PropertyChanged;
                }

                // daten anzeigen
                InitializeStyleForSelectedChargeDisplayMode();
                //// initializing main view model
                dataMeasurementViewModel = new DataViewModeUIViewModel(ViewModel);
            }
            catch (System.Exception ex)
            {
                // Logged only; a throw during subscription skips the restyle and the creation of
                // the helper view model.
                AppDataContext.LogBook.LogEntry("DataViewModeUI.Loaded(505WER)", ex, "");
            }
        }

        private void OnInitComponent()
        {
            try
            {
                appService = DialogIoc.Instance.Resolve<IGlobalApplicationService>();
                // Subscribed at construction time, not in Loaded, and Unloaded does not detach it.
                appService.ProjectSelectedEvent += AppService_ProjectSelectedEvent;
            }
            catch (System.Exception ex)
            {
                AppDataContext.LogBook.LogEntry("DataViewModeUI(505WER)", ex, "");
            }
        }
       
        /// <summary>
        /// Interceptor for view model update notifications
        /// </summary>
        private async void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {

            // Handles only the notification the view model marks for this action: runs START,
            // restyles the buttons, shows the selected measurement details, then updates the tab
            // control.
            if (ViewModel.HasRightGivenPropertyChanged(eventArgs, CoreEnums.EAction.UPDATE_DATA_MEASUREMENT_TABCONTROL))
            {
                ViewModel.StartCommand(CoreEnums.EAction.START);
                InitializeStyleForSelectedChargeDisplayMode();
                
                var appMeasurementDataDisplayService = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
                appMeasurementDataDisplayService.HandlerShowSelectedMeasurementDataDetails();

                await DataViewDisplayModeHandlerMethods.DispayTabControlHelperFcn(this, eventArgs);
            }
            
            // Checked independently of the block above, so one notification can run both.
            if (eventArgs.PropertyName.Equals("CurrentProject"))
            {
                InitializeStyleForSelectedChargeDisplayMode();
            }
            else if (eventArgs.PropertyName.Equals("IsMenuToolBarAboveThreshold"))
            {
                // A threshold change from the view model switches the buttons between narrow and
                // wide widths.
                OnResizedButtonSizes();
            }
        }

        /// <summary>
        /// Interceptor for app data model model update notifications
        /// </summary>
        private async void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            try
            {
                // Either property rebuilds the tab control first; restyling after the await makes
                // the highlight reflect the state once the tabs are updated.
                if (e.PropertyName.Equals("ActualProjectViewModus") || e.PropertyName.Equals("CurrentProject"))
                {
                    await DataViewDisplayModeHandlerMethods.DispayTabControlHelperFcn(this, e);
                    InitializeStyleForSelectedChargeDisplayMode();
                }
            }
            catch (System.Exception ex)
            {
                AppDataContext.LogBook.LogEntry("DataViewModeUI.DispayTabControlHelperFcn()", ex, "");
            }
        }

        
        /// <summary>
        /// Set project data view mode to selected chare
        /// </summary>
        private void btnChargeDisplayMode_Click(object sender, RoutedEventArgs e)
        {
            // get action for display mode            
            var tagName = (sender as Button).Tag as string;

            // DATAVIEW_MODE runs before the mode change and DATAVIEW_MODE19 after it. An unknown
            // tag changes no mode, but both commands and the restyle still run.
            ViewModel.StartCommand(CoreEnums.EAction.DATAVIEW_MODE);

            // Tags are compared as exact, case-sensitive strings against the Button.Tag set in the
            // markup.
            if (tagName == "ESETTINGSDISPLAY")
            {                
                ViewModel.CurrentProject.SetDisplayModeForAllCharges(CoreEnums.EDataDisplayMode.ESETTINGSDISPLAY);
            }
            else if (tagName == "BARSCHART_DISPLAY") // Datensätze Balkendiagramm
            {                
                ViewModel.CurrentProject.SetDisplayModeForAllCharges(CoreEnums.EDataDisplayMode.BARSCHART_DISPLAY);
            }
            else if (tagName == "DATAGRIDVIEW_TELERIK") // Grid, Datensätze
            {                
                ViewModel.CurrentProject.SetDisplayModeForAllCharges(CoreEnums.EDataDisplayMode.DATAGRIDVIEW_TELERIK);
            }
            else if (tagName == "LINESCHART_DISPLAY") // Datensätze Linien Diagramm
            {               
                ViewModel.CurrentProject.SetDisplayModeForAllCharges(CoreEnums.EDataDisplayMode.LINESCHART_DISPLAY);
            }
            else if (tagName == "BOXPLOT_DISPLAY")
            {                
                ViewModel.CurrentProject.SetDisplayModeForAllCharges(CoreEnums.EDataDisplayMode.BOXPLOT_DISPLAY);
            }
            // Restyles so the clicked mode's button is highlighted, provided the selected charge
            // picked up the new mode.
            InitializeStyleForSelectedChargeDisplayMode();
            ViewModel.StartCommand(CoreEnums.EAction.DATAVIEW_MODE19);
        }

        /// <summary>
        /// Initialisiert Stil für GUI Elemente (hier mit Grid/Listview und Settings bzw. Charts)
        /// </summary>
        private void InitializeStyleForSelectedChargeDisplayMode()
        {
            try
            {
                // Style changes must run on the UI thread, so calls from other threads are queued
                // through BeginInvoke.
                if (AppDataContext.IsThreadNotInMainWindowsThread())
                {
                    AppDataContext.BeginInvoke(() =>
                    {
                        InitializesStyleForSelectedChargeDisplayModeHelperFcn();
                    });
                }
                else
                {
                    InitializesStyleForSelectedChargeDisplayModeHelperFcn();
                }
            }
            catch (System.Exception ex)
            {
                AppDataContext.LogBook.LogEntry("Initialize(1)", ex, "");
            }
        }

        private void InitializesStyleForSelectedChargeDisplayModeHelperFcn()
        {
            // displayModes and btn are parallel lists: index i of one belongs to index i of the
            // other, so both must keep the same order and length. Example: LINESCHART_DISPLAY is
            // index 2, so btnChargeLineChartsViewMode gets the selected style and the other four
            // buttons get the non-selected style.
            var displayModes = new List<CoreEnums.EDataDisplayMode>() { CoreEnums.EDataDisplayMode.ESETTINGSDISPLAY
                                                                            ,CoreEnums.EDataDisplayMode.DATAGRIDVIEW_TELERIK
                                                                            ,CoreEnums.EDataDisplayMode.LINESCHART_DISPLAY
                                                                            ,CoreEnums.EDataDisplayMode.BARSCHART_DISPLAY
                                                                            ,CoreEnums.EDataDisplayMode.BOXPLOT_DISPLAY};
            var btn = new List<SysControlsWin.Button>() { btnChargeSettingsViewMode,
                                                    btnChartDataGridViewMode,
                                                    btnChargeLineChartsViewMode,
                                                    btnChargeChartsViewMode,
                                                    btnBoxPlotChart
                                                    };

            // get style for selected and non selected
            var chargeButtonSelected = this.Resources["chargeButtonSelected"] as Style;
            // The as-cast yields null when a resource is missing, and assigning a null Style
            // clears the button's style.
            var chargeButtonNonSelected = this.Resources["chargeButtonNonSelected"] as Style;

            // With no view model or no selected charge, the settings button is the one
            // highlighted.
            CoreEnums.EDataDisplayMode selectedMode = CoreEnums.EDataDisplayMode.ESETTINGSDISPLAY;
            if (ViewModel != null && ViewModel.SelectedCharge != null)
            {
                selectedMode = ViewModel.SelectedCharge.DataDisplayMode;
            }

            try
            {
                for (int i = 0; i < btn.Count; i++)
                {
                    if (displayModes[i] == selectedMode)
                    {
                        btn[i].Style = chargeButtonSelected;
                    }
                    else
                    {
                        btn[i].Style = chargeButtonNonSelected;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppDataContext.LogBook.LogEntry("change_menus(007CAC40)", ex, "");
            }
        }

        /// <summary>
        /// Unload event via xaml (DataViewModeView)
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Handlers are detached only when BrarerixApp is present, because it is
                // dereferenced for the removal.
                if (ViewModel != null && ViewModel.BrarerixApp != null)
                {
                    ViewModel.BrarerixApp.PropertyChanged -= BrarerixApp_PropertyChanged;
                    ViewModel.PropertyChanged -= viewModel_PropertyChanged;
                }
            }
            catch (System.Exception ex)
            {
                AppDataContext.LogBook.LogEntry("onloaded(2020(CAC40)", ex, "");
            }
        }

        private void OnResizedButtonSizes()
        {
            // Keeps the dependency property in step with the view model's flag.
            this.IsMenuToolBarAboveThreshold = ViewModel.IsMenuToolBarAboveThreshold;

            // MinWidth is reset to 0 first because WPF lets MinWidth override Width; with MinWidth
            // still at 80, a Width of 50 would render at 80. The box plot button is not resized.
            if (!ViewModel.IsMenuToolBarAboveThreshold)
            {
                btnChargeSettingsViewMode.MinWidth = 0;
                btnChartDataGridViewMode.MinWidth = 0.0;
                btnChargeLineChartsViewMode.MinWidth = 0.0;
                btnChargeChartsViewMode.MinWidth = 0.0;

                btnChargeSettingsViewMode.Width = 50.0;
                btnChartDataGridViewMode.Width = 50.0;
                btnChargeLineChartsViewMode.Width = 50.0;
                btnChargeChartsViewMode.Width = 50.0;
            }
            else
            {
                // Width keeps its earlier value, so after a narrow phase a button still has Width
                // 50, but MinWidth 80 wins and it renders at least 80 wide.
                btnChargeSettingsViewMode.MinWidth = 80.0;
                btnChartDataGridViewMode.MinWidth = 80.0;
                btnChargeLineChartsViewMode.MinWidth = 80.0;
                btnChargeChartsViewMode.MinWidth = 80.0;
            }

        }
    }
}
