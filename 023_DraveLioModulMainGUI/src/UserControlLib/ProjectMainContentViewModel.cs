/*
 * Backs the CH17 project main view. The constructor builds the charges list view model and two
 * commands. The Loaded command starts a one-shot 4-second timer, attaches the application event
 * handlers once, and then deserializes the global settings. Tree view expansion and selection
 * trigger async measurement-data loads through services resolved from DialogIoc, with the busy
 * indicator turned on before a load and off afterwards. The static browser tab is shared by every
 * instance, and the _isLoading and _eventHandlersHooked flags hold per-instance state between
 * calls.
 */
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Core.UserControls.Library;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Core.UserControls.Library; // For ProjectChargesListViewModel
using DraveLio.Core.UserControls.Library.Measurements; // For TabControlBrarerix
using DraveLio.Core.Resources; // For Resources
using DraveLio.Extension.ViewModel; // For DraveLioProViewModel
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents; // For IDraveLioProGlobalEventsService, DisableRadBusyEventArgs
using DraveLio.Interfaces.V1.Enums; // For EDataDisplayMode, ECloseableType
using DraveLio.Interfaces.V1.MessDaten; // For IProjectMessdatenExtractor
using DraveLio.Interfaces.V1.Model; // For ICH17Application, IBrarerixCharge
using DraveLio.Interfaces.V1.Ninjects; // For DialogIoc.Instance.Resolve
using DraveLio.Interfaces.V1.Services; // For IAppMeasurementDataDisplayService, IBrarerixAppSerializerService, IToolBarMeasurementDataLoader
using DraveLio.Interfaces.V1.Utilities; // For CommonUtils
using DraveLio.Interfaces.V1.ViewModels; // For BrarerixDelegateCommand, BindableBase
using DraveLio.Interfaces.V1.VM; // For IProjectMainContentViewModel
using DraveLio.Model; // For ABrarerixApplication, ABrarerixProject, BrarerixCharge
using DraveLio.Model.App; // For BrarerixCH17Application
using DraveLio.Model.Projects; // For BrarerixSDCardProject
using DraveLio.Modul.MainGUI.Properties; // For Settings
using DraveLio.UIs.Interfaces; // For DialogViewsState
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;
using DraveLio.UIs.Interfaces.Services; // For ICloseableTabItemService
using DraveLio.UIs.Interfaces.Views; // For CloseableBrarerixTabItem
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Threading; // For DispatcherTimer

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class ProjectMainContentViewModel : BindableBase, IProjectMainContentViewModel, IViewModelBase
    {
        /// <summary>
        /// One timer is kept for the whole life of the instance. StartTimerSetSelectedCharge
        /// attaches Tick each time it starts the timer, and the tick handler stops the timer and
        /// detaches itself, so each start leads to a single tick.
        /// </summary>
        private readonly DispatcherTimer _mTimerLoadChargeMessDaten = new DispatcherTimer();

        /// <summary>
        /// Id given to the embedded browser tab when OpenEmbeddedWebBrowser creates it.
        /// </summary>
        internal static string MIdMessSettings = "WebBrowserBrarerix";
        /// <summary>
        /// Static, so all instances share one browser tab object. It is created on first use and
        /// reused afterwards, including after the tab is removed from the tab control.
        /// </summary>
        internal static CloseableBrarerixTabItem MTabitem = null;
        /// <summary>
        /// While a tree view selection change is being awaited, any further selection changes are
        /// dropped rather than queued.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// The Loaded command can run more than once. Without this flag each run would attach
        /// another copy of every handler, so each event would be handled several times.
        /// </summary>
        private bool _eventHandlersHooked;

        private StartingOption _startingOption = new StartingOption();

        /// <summary>
        /// Only the commands and the charges list are set up here. Event handlers are attached
        /// later, from the Loaded command.
        /// </summary>
        public ProjectMainContentViewModel()
        {
            InitViewModelCommands();
        }

        /// <summary>
        /// Every read calls DialogIoc.Instance.Resolve again, because no field caches the service.
        /// The other service properties below follow the same rule.
        /// </summary>
        public IDraveLioProGlobalEventsService AppGlobalEventsService =>
            DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>();

        public ICloseableTabItemService CloseableTabItemService =>
            DialogIoc.Instance.Resolve<ICloseableTabItemService>();

        public ICommonHydrometteDataUsbTransferService DataTransferService =>
            DialogIoc.Instance.Resolve<ICommonHydrometteDataUsbTransferService>();

        /// <summary>
        /// Throws a NullReferenceException when AppDataContext.MainViewModel is not a
        /// DraveLioProViewModel, because ViewModel is then null.
        /// </summary>
        public ABrarerixApplication BrarerixApp => ViewModel.BrarerixApp;

        /// <summary>
        /// Runs DoExecutedOnMainUILoaded, and its can-execute predicate always returns true.
        /// </summary>
        public BrarerixDelegateCommand LoadedCommand { get; private set; }

        /// <summary>
        /// The command parameter is passed unchanged to the measurement data display service.
        /// </summary>
        public BrarerixDelegateCommand OnTreeViewSelectionChanged { get; private set; }
        /// <summary>
        /// Built once from the application that exists at construction time, and not rebuilt when
        /// BrarerixApp changes later.
        /// </summary>
        public ProjectChargesListViewModel ProjectManagerVm { get; private set; }

        /// <summary>
        /// The resource string is looked up on every read and never stored. The two properties
        /// below work the same way.
        /// </summary>
        public string TextAddNewCharge { get { var textAddImage = Core.Resources.Resources.TextAddImage;

                return textAddImage; } }

        public string TextDeleteExistingCharge { get { var strTextDeleteMeasurement = Core.Resources.Resources.strTextDeleteMeasurement;

                return strTextDeleteMeasurement; } }

        public string TextEditExistingCharge { get { var textEditTextBoxTitle = Core.Resources.Resources.TextEditTextBoxTitle;

                return textEditTextBoxTitle; } }

        public DraveLioProViewModel ViewModel =>
            AppDataContext.MainViewModel as DraveLioProViewModel;

        /// <summary>
        /// The getter recreates the option object if the field has become null, so it never returns
        /// null.
        /// </summary>
        internal StartingOption StartingOptions
        {
            get
            {
                if (_startingOption == null)
                {
                    _startingOption = new StartingOption();
                }

                return _startingOption;
            }
        }

        private static IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        private IDraveLioSettingsService AppDataDisplayService =>
            DialogIoc.Instance.Resolve<IDraveLioSettingsService>();

        /// <summary>
        /// The project main view must be a BrarerixCh17ProjectMainView; otherwise the cast yields
        /// null and reading mainTabControl throws.
        /// </summary>
        private TabControlBrarerix MainTabControl => (DialogViewsState.CH17Views.ProjectCH17MainView as BrarerixCh17ProjectMainView)
            .mainTabControl;

        /// <summary>
        /// Used only in DoExecutedOnMainUILoaded, to deserialize the global application settings.
        /// </summary>
        private IBrarerixAppSerializerService ServiceRepository => DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>();

        /// <summary>
        /// The limit of 100 applies only to projects whose exact runtime type is
        /// BrarerixSDCardProject; subclasses and other project types are not counted. The per-type
        /// count runs only when the total is at least 100, because below that it cannot reach 100.
        /// Example: 150 projects, 99 of them SD-card, still allows adding; a 100th SD-card project
        /// blocks it.
        /// </summary>
        public bool CannAddNewBrarerixProject()
        {
            // Starts as true, so the per-type limit only takes effect once the project list holds
            // at least 100 entries.
            var cannAddProject = true;

            // First we found out if the current App is not null ...
            if (ViewModel != null && ViewModel.BrarerixApp != null && ViewModel.BrarerixApp.BrarerixProjects != null &&
                ViewModel.BrarerixApp.BrarerixProjects.Count >= 100) {
                //Second if has projects, try to find out if projects of file-type "SD-Card-Projects" exists ...
                var brarerixProjects = new List<BrarerixSDCardProject>();
                foreach (var ganProject in ViewModel.BrarerixApp.BrarerixProjects)
                {
                    if (ganProject.GetType() == typeof(BrarerixSDCardProject))
                    {
                        brarerixProjects.Add(ganProject as BrarerixSDCardProject);
                    }
                }

                cannAddProject = brarerixProjects.Count < 100;
            }

            // The permission check applies in every case. A user without device rights can never
            // add a project, even when the list is empty.
            var hasDeviceRightPermissions = ViewModel.HasDeviceRightPermissions();

            // ... Now export can be start only, if the user has the permission to do it
            cannAddProject &= hasDeviceRightPermissions;

            return cannAddProject;
        }

        /// <summary>
        /// Runs when a tree view item is expanded. It passes the expanded project on for selection
        /// and data loading.
        /// </summary>
        public async Task OnExecuteHandleTreeViewExpanded(object sender)
        {
            // It is not allowed to expand the treeview while prallel DataExport/Import-Tasks are running
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
            {
                // Returns early without changing the busy indicator.
                return;
            }

            // A sender that is not a TreeViewItem, or a header that is not a project, gives null.
            // The called method then only switches the busy indicator on and off.
            var project = (sender as TreeViewItem)?.Header as ABrarerixProject;
            await ExecuteHandleTreeViewCommandAsync(project);
        }

        public void OpenBrowserForBrarerixProductsEmbedded()
        {
            OpenEmbeddedWebBrowser();
        }

        /// <summary>
        /// This method and RaiseChargesRelatedCommandChanged both refresh only the ProjectManagerVm
        /// commands. The commands of this view model always report that they can execute.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            ProjectManagerVm.RaiseCanExecuteChanged();
        }

        public void RaiseChargesRelatedCommandChanged()
        {
            ProjectManagerVm.RaiseCanExecuteChanged();
        }

        public void RaiseCommandsChanged()
        {
        }

        // This methods execut some additional actions when a measurement is selectedin the treeview.
        public async Task TreeViewMeasurmentSelectedHelperMethodAsync(IDraveLioProViewModel iAppviewModel,
            IBrarerixCharge acharge)
        {
            try
            {
                // If acharge is not an ABrarerixCharge, null is passed to
                // SetCurrentChargeAsSelected.
                var charge = acharge as ABrarerixCharge;
                // If the view model is not a DraveLioProViewModel, the next member access throws.
                // The catch below logs that exception.
                var brarerixCh17ViewModel = iAppviewModel as DraveLioProViewModel;
                DialogViewsState.EnableRadBusyIndicator();

                // The charge is selected before the load and selected again after it, so the
                // chosen charge is reapplied whatever state the load leaves the project in.
                brarerixCh17ViewModel.BrarerixApp.CurrentProject.SetCurrentChargeAsSelected(charge);

                await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>()
                    .LoadMeasurementDataAndUpdateChargeAsync(brarerixCh17ViewModel.BrarerixApp,
                        brarerixCh17ViewModel?.BrarerixApp?.CurrentProject);
                brarerixCh17ViewModel?.BrarerixApp?.CurrentProject?.SetCurrentChargeAsSelected(charge);
            }
            catch (Exception exp)
            {
                // Failures are logged and swallowed, so the awaiting caller never sees them.
                BrarerixLogger.LogBook.LogEntry(
                    "BrarerixProjectMainContent.TreeViewMeasurmentSelectedHelperMethodAsync(in(2))", exp);
            }
            // Placed after the try/catch so the indicator is turned off on both the success path
            // and the failure path.
            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Handler for the global RadBusyDisabling event. It is attached in HookEventHandlers.
        /// </summary>
        private void AppGlobalEventsService_RadBusyDisabling(object sender, DisableRadBusyEventArgs e)
        {
            DialogViewsState.DisableRadBusyIndicator();
        }

        private void DataSettingsDisplayModeForSelectedSensors(ABrarerixApplication brarerixApp, IBrarerixCharge charge)
        {
            var achrg = charge as ABrarerixCharge;

            // The config tab always receives the main tab control's Tag, even when the method
            // returns early below.
            var app = CloseableTabItemService.TabItemChargeDetailsListenMessungConfig;
            app.Tag = MainTabControl.Tag;

            // The tab is added only when the charge's display mode is still NotSet or the charge
            // is not an ABrarerixCharge. For example, a charge whose mode is already set returns
            // here, and a new charge with NotSet gets the config tab. The brarerixApp parameter is
            // not read.
            if (achrg != null && achrg.DataDisplayMode != EDataDisplayMode.NotSet)
            {
                return;
            }
            // this is the default, for new charge until they are NOT started for data transfer.
            CloseableTabItemService.AddTabItem(app, true);
        }

        private async void DoExecutedOnMainUILoaded(object obj)
        {
            // Start a timer to load the selected charge's Messdaten once the UI is loaded
            StartTimerSetSelectedCharge();
            RaiseChargesRelatedCommandChanged();
            RaiseCanExecuteChanged();
            RaiseChargesRelatedCommandChanged();
            // Handlers are attached only on the first Loaded run.
            if (!_eventHandlersHooked)
            {
                _eventHandlersHooked = true;
                HookEventHandlers();
            }
            await ServiceRepository.DeSerializeGlobalAppSettingsAsync(AppDataContext.BrarerixApp);
        }

        private async void DoExecutedOnTreeViewSelectionChanged(object objCmdParameter)
        {
            // A second selection change that arrives while the first is still loading is ignored
            // entirely, so the first selection's data stays on display.
            if (_isLoading) {
                return;
            }

            _isLoading = true;
            try
            {
                await DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>()
                    .DoExecutedOnTreeViewSelectionChanged(objCmdParameter);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("SelectionChanged(11)", exc);
            }
            // These refresh calls run after the try/catch, so they run whether or not the load
            // failed.
            RaiseCanExecuteChanged();
            RaiseChargesRelatedCommandChanged();
            // The indicator is turned off here whichever code turned it on.
            DialogViewsState.DisableRadBusyIndicator();

            // Clearing the flag lets the next selection change through.
            _isLoading = false;
        }

        private async Task ExecuteHandleTreeViewCommandAsync(ABrarerixProject project)
        {
            DialogViewsState.EnableRadBusyIndicator(false);
            // With no project, the indicator that was just enabled is turned off again and nothing
            // else happens.
            if (project == null)
            {
                DialogViewsState.DisableRadBusyIndicator();
                return;
            }
            if (project != null)
            {
                // The selection steps have their own try block, so a failure here is logged and
                // the measurement data load below still runs.
                try
                {
                    ViewModel?.BrarerixApp?.SetProjectAsSelected(project);
                    ViewModel?.BrarerixApp?.CurrentProject?.UpDateCurrentSelectedCharge();
                    project?.UpDateCurrentSelectedCharge();

                    // If refreshing the selected charge leaves none selected, the project's
                    // default charge is chosen.
                    if (project?.SelectedCharge == null)
                    {
                        project?.SetDefaultSelectedCharge();
                    }
                }
                catch (Exception exp)
                {
                    BrarerixLogger.LogBook.LogEntry("TreeViewExpanded(33ERD)", exp);
                }

                try
                {
                    // Loads data for whichever project is current after SetProjectAsSelected. No
                    // catch follows, so a failure reaches the caller, and the finally block still
                    // clears the indicator.
                    await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>()
                        .LoadMeasurementDataAndUpdateChargeAsync(ViewModel.BrarerixApp, ViewModel.BrarerixApp.CurrentProject);

                    // The selected charge is refreshed again after the load.
                    ViewModel.BrarerixApp?.CurrentProject?.UpDateCurrentSelectedCharge();
                }
                finally
                {
                    DialogViewsState.DisableRadBusyIndicator();
                }
            }
        }

        private void HasBrarerixAppCollectionChanged()
        {
            // Give a notification to managing App to an unsaved case...
            if (ViewModel != null)
            {
                // Marks the application as changed so that the main view model treats it as
                // unsaved.
                ViewModel.HasCollectionChanged = true;
            }
        }

        /// <summary>
        /// Most handlers are lambdas that cannot be detached later, so the _eventHandlersHooked
        /// flag is what keeps them from being attached twice.
        /// </summary>
        private void HookEventHandlers()
        {
            // app related
            AppGlobalEventsService.RadBusyDisabling += AppGlobalEventsService_RadBusyDisabling;
            AppGlobalEventsService.RadBusyEnabling += (sender, args) => { DialogViewsState.EnableRadBusyIndicator(); };

            // Toast notification related
            AppDataContext.Events.ToastNotificationOpening += (sender, args) =>
            {
                // Each toast shows the system notify icon and then also calls the firmware-update
                // toast helper, whatever the toast key is.
                var title = args.ToastMessage.Title;
                var message = args.ToastMessage.Message;

                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(args.ToastMessage.ToastKey, message, title,
                    AppDataContext.TOAST_DURATION_MS);

                BrarerixProjectMainContentUiHelper.OpenToastNotificationForFirmwareUpdate(ViewModel);
            };

            // firmware-update related
            AppDataContext.Events.FirmwareTabContolOpening += async (sender, args) =>
            {
                // When the event is raised on a background thread, the tab control work is sent to
                // the UI thread with BeginInvoke. Otherwise it runs directly.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    await AppDataContext.BeginInvoke(
                        new Action(() => { DialogUiState.CommandTabControlFirmwareUpdate(ViewModel, false); }));
                }
                else
                {
                    DialogUiState.CommandTabControlFirmwareUpdate(ViewModel, false);
                }
            };
            AppDataContext.Events.FirmwareUpdatesTerminated +=
                (sender, args) => { BrarerixProjectMainContentUiHelper.HandleEventFirmwareUpdateTerminated(); };

            AppDataContext.Events.ChargeDetailsUpdating += (sender, args) =>
            {
                // The details display call is synchronous, so the indicator is on only while it
                // runs.
                DialogViewsState.EnableRadBusyIndicator();
                DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>()?.ShowSelectedChargeMessdatenDetails();
                DialogViewsState.DisableRadBusyIndicator();
            };

            AppDataContext.Events.SensorImagePathUpdating += (sender, args) =>
            {
                // SensorImagePathUpdating has two handlers in this method. They run in the order
                // they were attached: this one first, which may add the config tab, and then the
                // one below, which reloads the selected charge.
                DataSettingsDisplayModeForSelectedSensors(ViewModel.BrarerixApp, args.Charge);
            };

            AppDataContext.Events.AssociatedCH17DeviceToWorkspace += (sender, args) =>
            {
                try
                {
                    // The title is updated only when the solution has no associated device with a
                    // serial number and exactly one CH17 device is connected. With two devices
                    // connected, the title stays unchanged.
                    if (Service.CurrentDeviceUsedForSolution == null ||
                        CommonUtils.IsStringNullOrEmpty(Service.CurrentDeviceUsedForSolution.DeviceSerialNumber))
                    {
                        // Show the device associated to the currently opened solution file within the titlebar.
                        if (Service.ConnectedCh17Hydromettes.Count == 1) {
                            DialogUiState.SetMainWindowApplicationTitle(ViewModel);
                        }
                    }
                }
                catch (Exception exp)
                {
                    BrarerixLogger.LogBook.LogEntry(
                        "BrarerixProjectMainContentHelperClass.AssociateADeviceToTheCurrentSolution()", exp);
                }
            };

            AppDataContext.Events.SensorImagePathUpdating += (sender, args) =>
            {
                // This cast requires the main view to be a BrarerixCh17ProjectMainView, otherwise
                // reading the tree view throws.
                var treeviewBrarerixProjects = (DialogViewsState.CH17Views.ProjectCH17MainView as BrarerixCh17ProjectMainView)
                    .treeviewBrarerixProjects;
                // Calls the selection handler directly with null event arguments, so it reloads
                // the currently selected charge, if there is one.
                treeviewBrarerixProjects_SelectedCharge_SelectionChanged(treeviewBrarerixProjects, null);
            };

            AppDataContext.Events.SslTlsSecurityDetected += (sender, args) =>
            {
                var securityErrorTitle = Core.Resources.Resources.TextSslTlsExceptionOccurredTitle;
                var securityErrorMessage = Core.Resources.Resources.TextSslTlsExceptionOccurredDescription;

                // This notification passes its own duration of 65000 instead of
                // AppDataContext.TOAST_DURATION_MS.
                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(
                    AppDataContext.KEY_SECURITY_NOTIFICATION,
                    securityErrorMessage, securityErrorTitle, 65000);

                DialogViewsState.ViewModelToastNotification?.DisplaySslTslException();
            };

            BrarerixApp.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName.Equals("CurrentProject"))
                {
                }
            };

            AppDataContext.Events.RemoveTabitemConfigRequested += (sender, args) =>
            {
                CloseableTabItemService.RefreshTabItemBrarerixECloseableChargeConfigViewContent();
            };

            AppDataContext.Events.DisplayUsbLogViewerRequested += async (sender, args) =>
            {
                // Same UI-thread marshalling as the firmware tab handler above.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    await AppDataContext.BeginInvoke(
                        new Action(() => { DataTransferService?.ShowUsbLogViewerTrafficTabItem(); }));
                }
                else
                {
                    DataTransferService?.ShowUsbLogViewerTrafficTabItem();
                }
            };

            AppDataContext.Events.OpenProjectImagesFolderRequested += async (sender, args) =>
            {
                // Images are imported from the device first. The folder tab is opened only after
                // the import and the delay finish, so the count it checks includes the new images.
                await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>()
                    .LoadImportedImagesFromCH17DeviceAsync(ViewModel.BrarerixApp as ICH17Application);

                await Task.Delay(300);

                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    // OnExecuteOpenFolderImages throws for a non-CH17 application, and that
                    // exception arises inside this async handler.
                    await AppDataContext.BeginInvoke(new Action(() => { OnExecuteOpenFolderImages(); }));
                }
                else
                {
                    OnExecuteOpenFolderImages();
                }
            };

            AppDataContext.Events.CloseAllToastNotificationsRequested +=
                (sender, args) => { ViewModelToastNotification.Instance.CloseAllOpeningToastNotifications(); };

            AppDataContext.Events.EnableMainProjectViewRequested += (sender, args) =>
            {
                (DialogViewsState.CH17Views.ProjectCH17MainView as BrarerixCh17ProjectMainView).IsEnabled = true;
            };
        }

        private void InitViewModelCommands()
        {
            // ViewModel is read from AppDataContext.MainViewModel, so it must already be an
            // DraveLioProViewModel when this constructor runs; otherwise this line throws.
            ProjectManagerVm = new ProjectChargesListViewModel(ViewModel.BrarerixApp);
            // Both commands always report that they can execute.
            LoadedCommand = new BrarerixDelegateCommand(DoExecutedOnMainUILoaded, p => true);
            OnTreeViewSelectionChanged = new BrarerixDelegateCommand(DoExecutedOnTreeViewSelectionChanged, p => true);
        }

        private void OnExecuteOpenFolderImages()
        {
            var brarerixCh17Application = ViewModel?.BrarerixApp as BrarerixCH17Application;

            if (brarerixCh17Application == null)
            {
                // Only a BrarerixCH17Application has imported images. In any other context this
                // throws inside the calling event handler.
                throw new ArgumentNullException("Can not execute this method in the current context");
            }

            // The count is read before the cleanup on the next line, so it counts entries whose
            // files may be missing. For example, three listed images with one missing file still
            // give 3, and the tab opens.
            var result = brarerixCh17Application?.ImportedImagesFromCH17?.ListOfCH17ImportedImages?.Count;

            brarerixCh17Application?.ImportedImagesFromCH17?.RemoveFileIfNotExists();

            // A null count, meaning no import data, fails this pattern, just as zero does.
            if (result is > 0)
            {
                var closeableBrarerixTabItem = CloseableTabItemService.TabItemBrarerixECloseableProjectFolderImages;

                // The tab is enabled before it is added.
                closeableBrarerixTabItem.IsEnabled = true;

                CloseableTabItemService.AddTabItem(closeableBrarerixTabItem);
            }
        }

        private void OpenEmbeddedWebBrowser()
        {
            var tabcontol = DialogViewsState.CH17Views.TabControlMainUI;

            // The following code to check if the tabitem was not already not exists?
            if (MTabitem == null)
            {
                MTabitem =
                    new CloseableBrarerixTabItem(MIdMessSettings, ECloseableType.Closable);
            }

            // If the tab is already in the tab control, nothing happens: it is not selected again
            // and the page is not reloaded.
            if (!tabcontol.Items.Contains(MTabitem))
            {
                try
                {
                    // A new browser control is created and navigates to the configured site each
                    // time the tab is added back.
                    var webBrowser = new WebBrowser();
                    webBrowser.Navigate(Settings.Default.BrarerixWebSite);
                    var browsing = new UserControl();
                    browsing.Content = webBrowser;
                    MTabitem.IsSelected = true;
                    MTabitem.Content = browsing;
                    MTabitem.Title = Core.Resources.Resources.strWebBrowserTabPanel;
                    CloseableTabItemService.AddTabItem(MTabitem);
                }
                catch (Exception exp)
                {
                    // Failures are logged through the application's logbook rather than through
                    // BrarerixLogger.
                    DialogUiState.ViewModel.BrarerixApp.Logbook.LogEntry("ProjectCommandUtilities.OpenBrowserForBrarerixProductsEmbedded()",
                        exp);
                }
            }
        }

        private async Task RefreshChargSelectedProperties(TreeView treeviewBrarerixProjects)
        {
            ABrarerixCharge charge = null;
            // Get the TreeView control, to get the Tag properties and send it to his listening charge measurement tabitem...
            charge = null;
            // Only a BrarerixCharge selection is passed on; projects or other tree items are
            // ignored.
            charge = treeviewBrarerixProjects.SelectedItem as BrarerixCharge;
            // Only a BrarerixCharge selection is passed on, so a selected project or any other
            // tree item does nothing.
            if (charge != null)
            {
                // The call goes through ViewModel.VMProjectMainUI, which may be a different
                // instance from this one.
                await ViewModel.VMProjectMainUI.TreeViewMeasurmentSelectedHelperMethodAsync(ViewModel, charge);
            }
        }

        private void StartTimerLoadChargeMessDaten_Tick(object sender, EventArgs e)
        {
            // Stopping the timer and detaching the handler first makes the tick run only once per
            // start, even if the code below throws.
            _mTimerLoadChargeMessDaten.Stop();
            _mTimerLoadChargeMessDaten.Tick -= StartTimerLoadChargeMessDaten_Tick;

            try
            {
                // Load the selected charge' MessDaten only if a project is currently selected
                if (ViewModel.CurrentProject != null)
                {
                    try
                    {
                        var projectMessdatenExtrator = DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();
                        // The display mode is reset to NotSet before the charge is published, and
                        // DataSettingsDisplayModeForSelectedSensors adds its tab for a NotSet
                        // charge.
                        ViewModel.SetDataViewMode(EDataDisplayMode.NotSet);
                        projectMessdatenExtrator.CheckIfLogFileDataReallyExistsAndMarkitAsExists(ViewModel.BrarerixApp);
                        if (ViewModel.SelectedCharge != null) {
                            ViewModel.SetCurrentChargeAsCurrentlySelected(ViewModel.SelectedCharge);
                            // First: Publish the SelectedCharge
                            AppDataContext.Events.PublishChargeDetailsUpdating(ViewModel.SelectedCharge);
                        }
                    }
                    catch (Exception exp)
                    {
                        BrarerixLogger.LogBook.LogEntry("timer(1)", exp);
                    }
                }

                // Raised in every case, even when the project or its selected charge is null, in
                // which case null is published.
                AppDataContext.Events.PublishChargeDetailsUpdating(ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge);
            }
            catch (Exception exp)
            {
                BrarerixLogger.LogBook.LogEntry("Loaded(2)", exp);
            }

            // Runs after both catch blocks, so the indicator is cleared on every path.
            DialogViewsState.DisableRadBusyIndicator();
        }

        private void StartTimerSetSelectedCharge()
        {
            // The interval is 4000 ms, which is 4 seconds.
            _mTimerLoadChargeMessDaten.Interval = new TimeSpan(0, 0, 0, 0, 4000);
            _mTimerLoadChargeMessDaten.Start();

            // The handler is attached after Start. It still catches the first tick, because ticks
            // are delivered on the dispatcher only after this UI-thread call returns.
            _mTimerLoadChargeMessDaten.Tick += StartTimerLoadChargeMessDaten_Tick;
        }

        /// <summary>
        /// Also called directly by a SensorImagePathUpdating handler with null arguments, so
        /// argEvent is never read.
        /// </summary>
        private async void treeviewBrarerixProjects_SelectedCharge_SelectionChanged(object sender,
            SelectionChangedEventArgs argEvent)
        {
            ABrarerixCharge selectedCharge = null;
            // The sender must be a TreeView, otherwise the cast gives null and reading
            // SelectedItem throws.
            selectedCharge = (sender as TreeView).SelectedItem as ABrarerixCharge;
            if (selectedCharge == null)
            {
                // If no charge is selected, for example when a project is selected, nothing is
                // loaded and the indicator is left unchanged.
                return;
            }

            // Archive display mode is turned off before the charge's measurement data is loaded.
            ViewModel.IsMeasurementArchiveDisplayMode = false;

            DialogViewsState.EnableRadBusyIndicator();

            try
            {
                await DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>()
                    .LoadChargeMessdatenAsync(selectedCharge);
            }
            catch (Exception exc)
            {
                // Load failures are logged, and the indicator below is still turned off.
                BrarerixLogger.LogBook.LogEntry("SelectedCharge_SelectionChanged", exc);
            }

            DialogViewsState.DisableRadBusyIndicator();
        }
    }
}
