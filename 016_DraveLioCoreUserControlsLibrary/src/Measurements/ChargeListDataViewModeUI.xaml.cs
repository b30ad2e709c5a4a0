/*
 * Provides a WPF control and its view model for switching how the current project's charges are
 * displayed: configuration, data grid, line chart, bar chart or box plot. Each of the five Show
 * commands reads the pressed button's Tag, sets that mode on every charge, waits briefly, reloads
 * the measurement data and then shows the selected charge's details, with a busy indicator shown
 * meanwhile. The view model constructor subscribes to application events that redraw the shared
 * main tab control or track the toolbar width threshold. The control builds the view model in its
 * constructor; on Loaded it shows, disables or fades itself according to the selected charge.
 */
using DraveLio.UIs.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using ConverterVisibility = DraveLio.Extension.Utilities.ConverterChargeMessModeToVisibility01;
using ConverterLineChartMode = DraveLio.Extension.Utilities.ConverterChargeListenMessungDisplayEnableMode;
using System.Windows.Threading;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.Extension.Utilities;

namespace DraveLio.Core.UserControls.Library.Measurements
{ 
    /// <summary>
    /// Exposes the view-mode commands and toolbar state that the control's XAML binds to, since the
    /// control sets an instance of it as its DataContext.
    /// </summary>
    public class ChargeListDataViewModeUIViewModel : Interfaces.V1.ViewModels.BindableBase
    {
        /// <summary>
        /// All event subscriptions are made here, once per instance, to application-wide event
        /// sources.
        /// </summary>
        public ChargeListDataViewModeUIViewModel(
            Interfaces.V1.Model.IBrarerixApplication brarerixApp, ResourceDictionary resourceDict)
        {
            // Becomes null when the application is not an ABrarerixApplication; the Events access
            // below then throws.
            this.BrarerixApp = (brarerixApp as Model.ABrarerixApplication);
            // Holds the hosting control's resource dictionary; nothing in this class reads it.
            this.Resources = resourceDict;
            this.LoadedCommand =
                new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.DoLoadedCommand,
                    (p)=>{  return true;});

            // All five Show commands share the same execute and can-execute methods; the mode is
            // taken from the pressed button's Tag, not from the command.
            this.ShowChargeConfigViewCommand = 
                  new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.DoChargeConfigDataViewSelectedCommand,
                    this.CanChargeSelectedCommand);

            this.ShowChargeDataTableViewCommand = 
                  new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.DoChargeConfigDataViewSelectedCommand,
                    this.CanChargeSelectedCommand);

            this.ShowChargeLineChartCommand =
                  new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.DoChargeConfigDataViewSelectedCommand,
                    this.CanChargeSelectedCommand);


            this.ShowChargeBarChartCommand =
                    new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.DoChargeConfigDataViewSelectedCommand,
                    this.CanChargeSelectedCommand);

            this.ShowChargeBoxPlotCommand =
                new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.DoChargeConfigDataViewSelectedCommand,
                this.CanChargeSelectedCommand);

            this.BrarerixApp.Events.ChargeDisplayDetailsRequested+=(object sender, Interfaces.V1.AppEvents.ChargeDisplayDetailsRequestedEventArgs args)=> 
            {

            };
            // The selected charge's details are shown first, then the main tab control is
            // redisplayed.
            Interfaces.V1.AppDataContext.Events.ChargeTabControlsItemInitialized += (object sender, Interfaces.V1.AppEvents.ChargeTabControlsItemInitializedEventArgs args) => 
            {
                Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<Interfaces.V1.Services.IAppMeasurementDataDisplayService>().ShowSelectedChargeMessdatenDetails();
                InitializeMainTabControl();
            };

            Interfaces.V1.AppDataContext.Events.ProjectSelectedEvent += (object senderObj, Interfaces.V1.Events.ProjectSelectedEventArgs EventArgs) =>
            {
                InitializeMainTabControl();
            }; 

            Interfaces.V1.AppDataContext.Events.ChargeSelectedEvent += (object senderObj, Interfaces.V1.Events.ChargeSelectedEventArgs EventArgs) =>
            {
                InitializeMainTabControl();
            };

            Interfaces.V1.AppDataContext.Events.ChargesDetailsDisplayModeChanged += (object senderObj, Interfaces.V1.AppEvents.ChargesDetailsDisplayModeChangedEventArgs EventArgs) =>
            {
                InitializeMainTabControl();
            };

            // The window-size service decides the threshold, and this view model only mirrors the
            // latest value for the toolbar binding.
            DialogIoc.Instance.Resolve<Interfaces.V1.AppEvents.IDraveLioProGlobalEventsService>()
                .MainWindowSizeMinimumReached += (object senderArgs,
                    Interfaces.V1.AppEvents.MainWindowSizeMinimumReachedEventArgs eventArgs) =>
                    {
                        this.IsMenuToolBarAboveThreshold = eventArgs.IsMenuToolBarAboveThreshold;
                    };
        }

        public Model.ABrarerixApplication BrarerixApp
        {
             get;
             private set;
        }

        /// <summary>
        /// Starts true, so the toolbar counts as above the threshold until the first size event
        /// reports otherwise.
        /// </summary>
        private bool m_IsMenuToolBarAboveThreshold = true;

        /// <summary>
        /// Indicates if tool bar should be visible ( 4 items show)
        /// </summary>
        public bool IsMenuToolBarAboveThreshold
        {
            get
            {
                return this.m_IsMenuToolBarAboveThreshold;
            }
            set
            {
                // SetProperty stores the value and raises the change notification the bindings
                // depend on.
                this.SetProperty(ref this.m_IsMenuToolBarAboveThreshold, value);
            }
        }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand LoadedCommand
        {
            get;
        }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand ShowChargeConfigViewCommand
        {
            get;
        }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand ShowChargeDataTableViewCommand
        {
            get;
        }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand ShowChargeLineChartCommand
        {
            get;
        }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand ShowChargeBarChartCommand
        {
            get;
        }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand ShowChargeBoxPlotCommand
        {
            get;
        }

        public ResourceDictionary Resources { get; private set; }

        /// <summary>
        /// Resolved again on every read; it is null when the registered view model is not a
        /// DraveLioProViewModel.
        /// </summary>
        public DraveLioProViewModel ViewModel => DraveLio.Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<DraveLio.Interfaces.V1.ViewModels.IDraveLioProViewModel>() as DraveLioProViewModel;

        TabControl mainTabControl => DialogViewsState.CH17Views.TabControlMainUI;

        /// <summary>
        /// Static because it works only on the shared tab control held by DialogViewsState, not on
        /// instance data.
        /// </summary>
        private static void InitializeMainTabControl()
        {
            DataViewDisplayModeHandlerMethods.DispayTabControl(DialogViewsState.CH17Views.TabControlMainUI);
        }

        private void AppService_ProjectSelectedEvent(object sender, Interfaces.V1.Events.ProjectSelectedEventArgs e)
        {
            // Handlers can be raised off the UI thread, so the refresh is queued on the UI
            // dispatcher instead of running there.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(() =>
                {
                    this.RefreshViewVisibility();
                });
                return;
            }

            this.RefreshViewVisibility();
        }

        /// <summary>
        /// Returns true unconditionally, so the Show commands are never disabled.
        /// </summary>
        private bool CanChargeSelectedCommand(object obj)
        {
            return true;

        }

        /// <summary>
        /// Waits 20 ms for DataGrid or LineChart, 10 ms for BarChart and 1 ms for other modes; with
        /// no project or no selected charge it returns at once. Awaiting frees the UI thread for
        /// that time.
        /// </summary>
        private async System.Threading.Tasks.Task DelayAsync()
        {
            var charge = BrarerixApp?.CurrentProject?.SelectedCharge;
            if (charge != null)
            {
                if (charge.DataDisplayMode == Interfaces.V1.Enums.EDataDisplayMode.DataGrid)
                {
                    await System.Threading.Tasks.Task.Delay(20);
                }
                else if (charge.DataDisplayMode == Interfaces.V1.Enums.EDataDisplayMode.LineChart)
                {
                    await System.Threading.Tasks.Task.Delay(20);
                }
                else if (charge.DataDisplayMode == Interfaces.V1.Enums.EDataDisplayMode.BarChart)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                }
                else
                {
                    await System.Threading.Tasks.Task.Delay(1);
                }
            }
        }

        /// <summary>
        /// Passes the command parameter on unchanged; it is expected to be the pressed Button.
        /// </summary>
        private void DoChargeConfigDataViewSelectedCommand(object sender)
        {
            this.OnDisplaySelectedChargeViewMode(sender);
        }

        private void DoLoadedCommand(object obj)
        {
            this.OnInitComponent();
        }

        /// <summary>
        /// Re-entrancy guard: a click that arrives while a load is still running returns at once
        /// instead of starting a second load.
        /// </summary>
        bool _isLoading;
        private async void OnDisplaySelectedChargeViewMode(object sender)
        {
            // Checked and set before the first await, so on the UI thread two clicks cannot both
            // pass it.
            if (_isLoading == true) return;
            _isLoading = true;
            DraveLio.UIs.Interfaces.DialogViewsState.EnableRadBusyIndicator(true);
            // Tag mapping: ESETTINGSDISPLAY gives Configuration, BARSCHART_DISPLAY BarChart,
            // DATAGRIDVIEW_TELERIK DataGrid, LINESCHART_DISPLAY LineChart, BOXPLOT_DISPLAY
            // BoxPlot. An unknown tag changes no mode, but the reload below still runs.
            var tag = (sender as Button).Tag as string;
            if (tag == "ESETTINGSDISPLAY")
            {
                this.BrarerixApp.CurrentProject?.SetDisplayModeForAllCharges(Interfaces.V1.Enums.EDataDisplayMode.Configuration);
            }
            else if (tag == "BARSCHART_DISPLAY")
            {
                this.BrarerixApp.CurrentProject?.SetDisplayModeForAllCharges(Interfaces.V1.Enums.EDataDisplayMode.BarChart);
            }
            else if (tag == "DATAGRIDVIEW_TELERIK")
            {
                this.BrarerixApp.CurrentProject?.SetDisplayModeForAllCharges(Interfaces.V1.Enums.EDataDisplayMode.DataGrid);
            }
            else if (tag == "LINESCHART_DISPLAY")
            {
                this.BrarerixApp.CurrentProject?.SetDisplayModeForAllCharges(Interfaces.V1.Enums.EDataDisplayMode.LineChart);
            }
            else if (tag == "BOXPLOT_DISPLAY")
            {
                this.BrarerixApp.CurrentProject?.SetDisplayModeForAllCharges(Interfaces.V1.Enums.EDataDisplayMode.BoxPlot);
            }
            // Order matters: the new mode is already set, the measurement data is loaded for it,
            // and only then are the details shown.
            try
            {
                await this.DelayAsync();
                await DialogIoc.Instance.Resolve<Interfaces.V1.MessDaten.IProjectMessdatenExtractor>()
                    .LoadMeasurementDataAndUpdateChargeAsync(this.BrarerixApp, this.BrarerixApp?.CurrentProject);
                Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<Interfaces.V1.Services.IAppMeasurementDataDisplayService>().ShowSelectedChargeMessdatenDetails();
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the flag and busy indicator below are
                // still reset.
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry(
                    "OnDisplaySelectedChargeViewMode(06-30)", e, "");
            }
            _isLoading = false;
            DraveLio.UIs.Interfaces.DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Runs through LoadedCommand. It hooks the global ProjectSelectedEvent, logging a
        /// resolution failure instead of throwing, and then asks for the details tab item to be
        /// selected.
        /// </summary>
        private void OnInitComponent()
        {

            try
            {
                Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<Interfaces.V1.AppEvents.IDraveLioProGlobalEventsService>().ProjectSelectedEvent +=
                    AppService_ProjectSelectedEvent;
            }
            catch (Exception e)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("DataViewModeUI(505WER)", e, "");
            }

            Interfaces.V1.AppDataContext.Events.DisplayDetailsTabControlSelectedItem();

        }

        private void RefreshViewVisibility()
        {
        }
    }

    /// <summary>
    /// Plain holder of references to the five mode buttons.
    /// </summary>
    public class ChargeButton
    {
        public System.Windows.Controls.Button ButtonDataTable { get; set; }
        public Button ButtonLineChart { get; set; }
        public Button ButtonBarChart { get; set; }
        public Button ButtonBoxPlot { get; set; }
        public Button ButtonSettings { get; set; }

    }

    /// <summary>
    /// Interaction logic for ChargeListDataViewModeUI.xaml
    /// </summary>
    public partial class ChargeListDataViewModeUI : UserControl
    {
        public ChargeListDataViewModeUI()
        {
            // Runs before InitializeVM so that the Resources declared in XAML exist when they are
            // passed to the view model.
            InitializeComponent();
            this.InitializeVM();
        }

        public ChargeListDataViewModeUIViewModel DataViewModeUIVM { get; private set; }

        /// <summary>
        /// Stays null if resolution in InitializeVM failed or the type did not match;
        /// UpdateVisibility then does nothing.
        /// </summary>
        DraveLio.Extension.ViewModel.DraveLioProViewModel ViewModel { get; set; }

        public void UpdateVisibility()
        {
            if (ViewModel == null) 
                return;
            // Applies the state for the charge selected now, then follows later selections through
            // the subscription below.
            this.ShowUserControlVisibility(this.DataViewModeUIVM.BrarerixApp?.CurrentProject?.SelectedCharge);
            Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<Interfaces.V1.Services.IDraveLioState>()
                .ChargeSelectionHandled += (object senderObj, Interfaces.V1.Services.ChargeSelectionHandledEventArgs
                    eventArgs)=>
                {
                    this.ShowUserControlVisibility(eventArgs.ChargeSelected as Model.ABrarerixCharge);
                };
        }

        /// <summary>
        /// Any failure is logged and swallowed, leaving DataContext unset and the bindings without
        /// a source.
        /// </summary>
        private void InitializeVM()
        {
            try
            {
                ViewModel = Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<DraveLio.Interfaces.V1.ViewModels.IDraveLioProViewModel>() as DraveLioProViewModel;
                this.DataViewModeUIVM = new ChargeListDataViewModeUIViewModel(this.ViewModel.BrarerixApp, this.Resources);
                this.DataContext = this.DataViewModeUIVM;
            }
            catch (Exception e)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("InitializeVM.ctor", e, "");
            }
        }

        /// <summary>
        /// Derives all three states from the charge through converters: one gives whether
        /// measurements can be shown, which sets IsEnabled and, through a second converter,
        /// Opacity; a third gives Visibility. The casts assume those converters return bool, float
        /// and Visibility.
        /// </summary>
        private void ShowUserControlVisibility(Model.ABrarerixCharge charge)
        {
            bool canDisplayMessung = (bool)new ConverterLineChartMode().Convert(charge, null, null,null);
            float newOpacity = (float)new ConverterBoolToOpacityVersion5().Convert(canDisplayMessung, null, null,null);
            var newVisiblity = (Visibility)new ConverterVisibility().Convert(charge, null, null,null);
            this.Visibility = newVisiblity;
            this.IsEnabled = canDisplayMessung;
            this.Opacity = newOpacity;
        }

        /// <summary>
        /// Visibility depends on the selected charge, so it is first applied once the control is
        /// loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            
            this.UpdateVisibility();
        }
    }
}
