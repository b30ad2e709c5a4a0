/*
 * Backs the ribbon menu of the device module: almost every menu item is a command that hands its
 * work to a service resolved from DialogIoc at the moment it runs. On load the view model waits
 * for the splash screen and then a further 4 seconds before running a passive firmware check
 * through DeviceUpdatesService. The manual firmware path first scans serial ports and identifies
 * the device. It then checks internet and server, asks for confirmation and runs the update. The
 * two MainViewModel flags IsFirmwareUpdatesRunning and IsImportOrExportTaskStarted drive
 * IsWorkSpaceEnabled through PropertyChanged. Report availability arrives by event, and most menu
 * texts are formatted from resources with the current workspace's device short name.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Ribbon;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Authentication;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Exceptions;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Settings;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.H42UartSerialCom;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.H42;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Services;
using Telerik.Windows.Controls.Navigation;

namespace DraveLio.H42.Modul
{
    public class RibbonMenuH42ViewViewModel : BindableBase
    {


        #region Private Variables

        /// <summary>
        /// Assigned in the constructor and resolved again in InitializeRalvoDorFunctions. It raises
        /// the keyboard report event and ReportFunctionChecked, and its IsReportFunctionsAvailabe
        /// flag decides whether a charge report is generated.
        /// </summary>
        private IDraveLioReportService _dialogService;
        /// <summary>
        /// One-shot timer used only by the open-archived-project command. A DispatcherTimer created
        /// here is tied to the constructing thread's dispatcher, so its Tick handler runs on that
        /// thread.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Re-entry guard for the passive firmware check. It is set on entry and cleared on each
        /// exit path, so a second call made while the first is still awaiting the server returns at
        /// once.
        /// </summary>
        private bool _IsLoading = false;
        /// <summary>
        /// Backing field for IsReportsAvailable, written only from the ReportFunctionChecked
        /// handler on the UI thread.
        /// </summary>
        private bool _isReportsAvailable;
        private IAccountManagerService m_AccountManager;

        /// <summary>
        /// Holds the negation of "an import/export or a firmware update is running", as recomputed
        /// by CheckIfWorkspaceEnable.
        /// </summary>
        private bool m_IsWorkSpaceEnabled;

        private string m_TextH42CheckForUpdate;

        private string m_TextH42Einstellung;

        private string m_TextHydrometteFaq;

        private string m_TextReportCharge;

        /// <summary>
        /// Custom format for the time stamps shown next to firmware versions: month, day, year,
        /// then 24-hour hours and minutes. In .NET custom formats, '/' and ':' become the current
        /// culture's date and time separators.
        /// </summary>
        private string DATETIMEFORMAT = "MM/dd/yyyy HH:mm";
        private string m_TextShowListofReportImages;
        private string m_TTextReportProjectMenuHeader;
        #endregion


        #region Konstructors and Destrukors

        /// <summary>
        /// Builds every command once, so bindings see one fixed instance for the view model's
        /// lifetime. Only ArchiveProjectFolderCommand and OpenReportExplorerCommand have predicates
        /// that can return false; all others always allow execution.
        /// </summary>
        public RibbonMenuH42ViewViewModel(ABrarerixApplication app)
        {

            // Resolved before anything else because the keyboard-report subscription further down
            // attaches to this instance.
            _dialogService = DialogIoc.Instance.Resolve<IDraveLioReportService>();
            CurrentAppLanguage = AppDataContext.MainViewModel.CurrentAppLanguage;

            LoadedCommand = new BrarerixDelegateCommand(ExecuteLoadedCommand, (p) => true);
            ChargeReportCommand =
                new BrarerixDelegateCommand(OnExecuteChargeReportCommand, param => { return true; });
            // Enabled only while the selected charge of the current project has a grid file; see
            // CanExecuteOpenReportExplorerRastermessungenCommand.
            OpenReportExplorerCommand = new BrarerixDelegateCommand(OnExecuteOpenReportExplorerCommand, CanExecuteOpenReportExplorerRastermessungenCommand);
            SwitchToCH17WorkspaceCommand = new BrarerixDelegateCommand(OnSwitchToCH17WorkspaceCommand, p => true);
            OpenMotFileCommand = new BrarerixDelegateCommand(OnOpenMotFileCommand, p => true);
            CloseDraveLioCommand = new BrarerixDelegateCommand(cmd => OnCloseDraveLioCommand(), p => true);
            RestartDraveLioCommand = new BrarerixDelegateCommand(cmd => OnRestartDraveLioCommand(), p => true);
            OpenBackupSolutionCommand = new BrarerixDelegateCommand(OnOpenBackupSolutionCommand, p => true);
            // Enabled only while the application holds at least one project; see
            // CanArchiveProjectFolderCommand.
            ArchiveProjectFolderCommand = new BrarerixDelegateCommand(OnArchiveProjectFolderCommand, CanArchiveProjectFolderCommand);
            OpenArchivedProjectFolderCommand =
                new BrarerixDelegateCommand(OnOpenArchivedProjectFolderCommand, p => true);
            DeleteCurrentSolutionCommand = new BrarerixDelegateCommand(OnDeleteCurrentSolutionCommand, p => true);
            InstallH42DriversCommand = new BrarerixDelegateCommand(OnInstallH42DriversCommand, p => true);
            CheckH42FirmwareUpdateCommand = new BrarerixDelegateCommand(OnCheckH42FirmwareUpdateCommand, p => true);
            OpenFaqForHydrometteH42Command = new BrarerixDelegateCommand(DoOpenFaqForHydrometteMenuCommand, p => true);
            OpenFaqForDraveLioProMenuCommand = new BrarerixDelegateCommand(OnOpenFaqForDraveLioProMenuCommand, p => true);
            OpenAppOptionsCommand = new BrarerixDelegateCommand(OnOpenAppOptionsCommand, p => true);
            ProxyEinstellungenCommand = new BrarerixDelegateCommand(OnExecuteProxyEinstellungenCommand, p => true);
            CheckedNewDraveLioProSoftwareUpdateCommand =
                new BrarerixDelegateCommand(DoExecuteOnCheckedNewFirmwareUpdate, p => true);
            AboutCommand = new BrarerixDelegateCommand(DoExecuteAboutCommand, p => true);
            PrintCommand = new BrarerixDelegateCommand(DoExecutePrintCommand, p => true);
            OnLanguageChangedCommand = new BrarerixDelegateCommand(DoExecuteOnLanguageChangedCommand, p => true);
            OnWindowCopyScreenShotToClipBoardCommand =
                new BrarerixDelegateCommand(DoExecuteOnWindowCopyScreenShotToClipBoardCommand, p => true);
            OnWindowScreenShotCommand = new BrarerixDelegateCommand(DoOnWindowScreenShotCommand, p => true);
            AuthenticateToBrarerixAuthServerCommand = new BrarerixDelegateCommand(DoAuthenticateToBrarerixAuthServerCommand, p => true);
            SignOutBrarerixServerCommand = new BrarerixDelegateCommand(DoSignOutBrarerixServerCommand, p => true);
            // Goes through the property setter, which stores into m_AccountManager and notifies;
            // the getter resolves from the container again on every read.
            AccountManager = DialogIoc.Instance.Resolve<IAccountManagerService>();
            SwitchToOtherWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteSwitchToOtherWorkSpaceCommand, p => true);
            SelectWorkSpaceCommand = new BrarerixDelegateCommand(ExecuteSelectWorkSpaceCommand, p => true);
            DropDownOpenedCommand = new BrarerixDelegateCommand(ExecuteDropDownOpenedCommand, p => true);
            UnLoadedCommand = new BrarerixDelegateCommand(ExecuteUnLoadedCommand, p => true);
            // The PropertyChanged subscription made here is removed in ExecuteUnLoadedCommand;
            // without it, the workspace and firmware flags would not refresh IsWorkSpaceEnabled.
            if (MainViewModel != null)
                MainViewModel.PropertyChanged += MainViewModel_PropertyChanged;
            // Sets the initial IsWorkSpaceEnabled value and raises change notification for the
            // workspace-dependent menu texts before the view binds.
            RaiseCanExecuteChanged();
            //Watch H42 Reports
            _dialogService.StandardReportOpenThroughKeys += _dialogService_StandardReportOpenThroughKeys;
            // A meter that a scan identifies (1/3) joins the known devices of the workspace's
            // application, which the firmware check reads. The handler is static, so a view built
            // again does not add it twice.
            var serialPort = DeviceUpdatesService.SerialPort;
            // Both USB-UART handler kinds exposed by the workspace's serial port get the same
            // detection handler.
            foreach (var handler in new[] { serialPort.FdtiSerialDeviceHandler, serialPort.MicroChipSerialDeviceHandler })
            {
                handler.UartSerialUsDetected -= SerialDevice_UartSerialUsDetected;
                handler.UartSerialUsDetected += SerialDevice_UartSerialUsDetected;
            }
        }

        /// <summary>
        /// The as-cast with ?. makes this a no-op when the running application is not an
        /// IBlueSeriesApplication.
        /// </summary>
        private static void SerialDevice_UartSerialUsDetected(object sender, SerialUsbUartDetectedEventArgs e)
        {
            (AppDataContext.BrarerixApp as IBlueSeriesApplication)?.SerialUsbDeviceManager.AddDevice(
                new H42Device { SerialNumber = e.DeviceSerialNumber, FirmwareVersion = e.FirmwareVersion });
        }

        /// <summary>
        /// Keyboard-triggered standard reports map to the charge report, but only for
        /// ABrarerixBlueSeriesApplication. ChargeReportCommand checks report availability itself
        /// before generating anything.
        /// </summary>
        private void _dialogService_StandardReportOpenThroughKeys(object sender, ReportFunctionCheckedEventArgs e)
        {
            if (BrarerixApp is ABrarerixBlueSeriesApplication)
                ChargeReportCommand.Execute(null);
        }


        #endregion


        #region Properties

        public BrarerixDelegateCommand AboutCommand { get; }

        public IAccountManagerService AccountManager
        {
            // Resolves the service on each read and does not read m_AccountManager, so the value
            // passed to the setter is never returned from here.
            get { return DialogIoc.Instance.Resolve<IAccountManagerService>(); }
            set { SetProperty(ref m_AccountManager, value); }
        }

        public BrarerixDelegateCommand ArchiveProjectFolderCommand { get; }

        public BrarerixDelegateCommand AuthenticateToBrarerixAuthServerCommand { get; }

        public BrarerixDelegateCommand ChargeReportCommand { get; }

        public BrarerixDelegateCommand CheckedNewDraveLioProSoftwareUpdateCommand { get; }


        public BrarerixDelegateCommand CheckH42FirmwareUpdateCommand { get; }

        public BrarerixDelegateCommand CloseDraveLioCommand { get; }

        /// <summary>
        ///     Gets the current application language on the view model.
        /// </summary>
        /// <value>The current application language.</value>
        public IBrarerixLanguage CurrentAppLanguage { get; }

        public BrarerixDelegateCommand DeleteCurrentSolutionCommand { get; }

        public BrarerixDelegateCommand DropDownOpenedCommand { get; }

        public ABrarerixApplication BrarerixApp
        {
            // Read through the view model resolved from the container, so it follows whichever
            // application that view model currently holds.
            get => ViewModel.BrarerixApp;
        }

        public BrarerixDelegateCommand InstallH42DriversCommand { get; }

        public bool IsAdministrator
        {
            // Passes through to the main view model with no caching, so a binding only refreshes
            // when told to.
            get { return AppDataContext.MainViewModel.IsAdministrator; }
        }

        public bool IsReportsAvailable
        {
            get => _isReportsAvailable;
            // SetProperty stores the value and raises change notification for the ribbon's report
            // items.
            set => SetProperty(ref _isReportsAvailable, value);
        }

        public bool IsWorkSpaceEnabled
        {
            get { return m_IsWorkSpaceEnabled; }
            set { SetProperty(ref m_IsWorkSpaceEnabled, value); }
        }

        public BrarerixDelegateCommand LoadedCommand { get; }

        public DraveLioProViewModel MainViewModel
        {
            // Resolved from the container on every access. The result is null when the registered
            // IDraveLioProViewModel is not a DraveLioProViewModel, which the constructor and
            // CheckIfWorkspaceEnable test for.
            get => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
        }

        public BrarerixDelegateCommand OnLanguageChangedCommand { get; }

        public BrarerixDelegateCommand OnWindowCopyScreenShotToClipBoardCommand { get; }

        public BrarerixDelegateCommand OnWindowScreenShotCommand { get; }

        public BrarerixDelegateCommand OpenAppOptionsCommand { get; }

        public BrarerixDelegateCommand OpenArchivedProjectFolderCommand { get; }

        public BrarerixDelegateCommand OpenBackupSolutionCommand { get; }

        public BrarerixDelegateCommand OpenFaqForDraveLioProMenuCommand { get; }

        public BrarerixDelegateCommand OpenFaqForHydrometteH42Command { get; }

        public BrarerixDelegateCommand OpenMotFileCommand { get; }

        public BrarerixDelegateCommand OpenReportExplorerCommand { get; }

        public BrarerixDelegateCommand PrintCommand { get; }

        public BrarerixDelegateCommand ProxyEinstellungenCommand { get; }

        public BrarerixDelegateCommand RestartDraveLioCommand { get; }

        public BrarerixDelegateCommand SelectWorkSpaceCommand { get; }

        public BrarerixDelegateCommand SignOutBrarerixServerCommand { get; }

        public BrarerixDelegateCommand SwitchToCH17WorkspaceCommand { get; }

        public BrarerixDelegateCommand SwitchToOtherWorkSpaceCommand { get; }

        public string TextH42CheckForUpdate
        {
            get
            {
                // Recomputed on every read from the resource format and the short name of the
                // current workspace's device, so the stored field never feeds the getter.
                var workSpace = DraveLio.Interfaces.V1.Enums.DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                m_TextH42CheckForUpdate = string.Format(Resources.TextH42CheckForUpdate, workSpace);
                return m_TextH42CheckForUpdate;
            }
            set
            {
                m_TextH42CheckForUpdate = value;
                // Whatever value is assigned, the getter recomputes the text. In practice this
                // setter only raises change notification, which UpdateProperties relies on.
                OnNotifyPropertyChanged(nameof(TextH42CheckForUpdate));
            }
        }

        public string TextH42DriversHeader
        {
            get
            {
                // Same formatting scheme as TextH42CheckForUpdate, but with the drivers-header
                // resource.
                var workSpace =
                    DraveLio.Interfaces.V1.Enums.DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                m_TextH42CheckForUpdate = string.Format(Resources.TextH42DriversHeader, workSpace);
                return m_TextH42CheckForUpdate;
            }
            set
            {
                // Only raises change notification; the assigned value is discarded.
                OnNotifyPropertyChanged(nameof(TextH42DriversHeader));
            }
        }

        public string TextH42Einstellung
        {
            get
            {
                var workSpace = DraveLio.Interfaces.V1.Enums.DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                // Formats the settings-menu resource with the device short name on every read.
                m_TextH42Einstellung = string.Format(Resources.TextH42Einstellung, workSpace);
                return m_TextH42Einstellung;
            }
            set
            {
                m_TextH42Einstellung = value;
                // The field is overwritten by the getter on its next read, so the effect that
                // matters is the notification.
                OnNotifyPropertyChanged(nameof(TextH42Einstellung));
            }
        }

        /// <summary>
        /// Has no setter; the binding refreshes only when ExecuteLoadedCommand raises change
        /// notification for it.
        /// </summary>
        public string TextHydrometteFaq
        {
            get
            {
                var workSpace = DraveLio.Interfaces.V1.Enums.DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                // Formats the FAQ resource with the device short name of the current workspace.
                m_TextHydrometteFaq = string.Format(Resources.TextHydrometteFaQ, workSpace);
                return m_TextHydrometteFaq;
            }
        }

        public string TextInstallH42Drivers
        {
            get
            {
                var workSpace =
                    DraveLio.Interfaces.V1.Enums.DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                // Formats the driver-installation resource on every read, like the other
                // workspace-dependent texts.
                m_TextH42CheckForUpdate = string.Format(Resources.TextInstallH42Drivers, workSpace);
                return m_TextH42CheckForUpdate;
            }
            set
            {
                // Only raises change notification; the assigned value is discarded.
                OnNotifyPropertyChanged(nameof(TextInstallH42Drivers));
            }
        }

        /// <summary>
        /// Unlike the workspace texts, these three headers are stored values that change only when
        /// RefreshTextMenus assigns them.
        /// </summary>
        public string TextReportChargeMenuHeader
        {
            get => m_TextReportCharge;
            set => SetProperty(ref m_TextReportCharge, value);
        }

        public string TextReportProjectMenuHeader
        {
            get => m_TTextReportProjectMenuHeader;
            set => SetProperty(ref m_TTextReportProjectMenuHeader, value);
        }

        public string TextShowListofReportImages
        {
            get => m_TextShowListofReportImages;
            set => SetProperty(ref m_TextShowListofReportImages, value);
        }

        public BrarerixDelegateCommand UnLoadedCommand { get; }

        internal IBrarerixApplicationServices appService
        {
            // Resolved on each access, so the About, print, screenshot and language commands
            // always reach the currently registered service.
            get { return DialogIoc.Instance.Resolve<IBrarerixApplicationServices>(); }
        }

        private IAppNavigationService _navigationService => DialogIoc.Instance.Resolve<IAppNavigationService>();

        /// <summary>
        /// Resolved by workspace id on each access without an explicit workspace, unlike the call
        /// sites that pass one.
        /// </summary>
        private IUsbBlueSeriesSerialDeviceService DeviceUpdatesService => DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>();

        private IHydrometteCH17Service Service
        {
            // Supplies DeviceManager and the workspace-match test used by the firmware path and by
            // ReadSerialUsbDevicesMetadataAsync.
            get => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
        }

        /// <summary>
        /// Resolved the same way as MainViewModel; the firmware code writes the busy flags through
        /// this property.
        /// </summary>
        private DraveLioProViewModel ViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

        #endregion


        #region Methods

        /// <summary>
        /// Refreshes the two commands' enabled state, then IsWorkSpaceEnabled, then the workspace
        /// menu texts. It is called from the constructor, from the flag-change handler and before
        /// the switch-workspace dialog.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            ArchiveProjectFolderCommand.RaiseCanExecuteChanged();
            SelectWorkSpaceCommand.RaiseCanExecuteChanged();
            CheckIfWorkspaceEnable();
            UpdateProperties();
        }

        public void RefreshTextMenus()
        {
            // Null-propagation leaves name null when there is no application, project or selected
            // charge. String.Format renders a null argument as empty, so the headers still format.
            var name = BrarerixApp?.CurrentProject?.SelectedCharge?.Name;
            TextReportChargeMenuHeader = string.Format(Resources.TextReportChargeCurrent, name);
            TextShowListofReportImages = string.Format(Resources.TextShowListofReportImages, name);
            var projectName = BrarerixApp?.CurrentProject?.Name;
            // Formats the project header with the project name, which is empty when no project is
            // open.
            TextReportProjectMenuHeader = string.Format(Resources.TextReportProjectHader, projectName);
        }

        #endregion


        #region Utils


        #endregion


        #region App Events

        /// <summary>
        /// Builds the server-error dialog for the load path and the manual firmware path. Only a
        /// BrarerixOloServerException or an HttpRequestException adds details; any other exception
        /// type leaves the detail text empty, but it is still logged and shown.
        /// </summary>
        private static void HandleOloServerRequestException(Exception ex)
        {
            var msg = Resources.TextCurrentTaskWillBeAborted;
            var msgDetails = "";
            if (ex is BrarerixOloServerException oloServerEx)
            {
                // The server's own error text is used as the detail line.
                msgDetails = oloServerEx.HttpError.Error;
            }
            else if (ex is HttpRequestException)
            {
                var httpEx = ex as HttpRequestException;
                // Prefers the inner exception's message, because HttpRequestException often wraps
                // the socket or DNS failure there. Otherwise its own message is used.
                msgDetails = httpEx.InnerException?.Message ?? httpEx.Message;
            }

            BrarerixLogger.LogBook.LogEntry("H42-Firmware(1)", ex);
            var tt = Resources.TextServerException;
            var ff = string.Format(Resources.TextFollowingExceptionOccurred, msgDetails);
            // The abort notice is appended after a blank line and a star. It is also passed
            // separately as the dialog's secondary text.
            ff += "\n\n*" + msg;
            MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, msg, MessageBoxImage.Asterisk,
                false);
        }

        private void _dialogService_ReportFunctionChecked(object sender, ReportFunctionCheckedEventArgs e)
        {
            // Reads availability from the service when the event arrives, not from the event
            // arguments.
            Action updateReportUI = () =>
            {
                IsReportsAvailable = _dialogService.IsReportFunctionsAvailabe;
            };

            // IsReportsAvailable is bound to the ribbon, so a change raised from a background
            // thread is marshalled to the UI dispatcher first.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    updateReportUI();
                }));
            }
            else
            {
                updateReportUI();
            }
        }

        /// <summary>
        /// Counts the application's projects. A missing application or list yields null and thus
        /// false, zero projects yield false, and for example 3 projects yield true.
        /// </summary>
        private bool CanArchiveProjectFolderCommand(object obj)
        {
            bool ersult = false;
            var num = BrarerixApp?.BrarerixProjects?.Count;
            if (num.HasValue && num.HasValue)
            {
                ersult = num.Value > 0;
            }

            return ersult;
        }

        private bool CanExecuteOpenReportExplorerRastermessungenCommand(object obj)
        {
            // Both a missing selected charge and a charge without a grid file disable the report
            // explorer.
            var charge = BrarerixApp?.CurrentProject?.SelectedCharge;
            if (charge == null)
                return false;
            return charge.IsGRIDFileExists ? true : false;
        }

        /// <summary>
        /// The 4000 ms delay runs after the splash screen has closed, so the passive check starts 4
        /// seconds later. UpdateProperties then renotifies the workspace texts.
        /// </summary>
        private async Task CheckForIfNewFirmwareVersionAsync()
        {
            await Task.Delay(4000);
            await CheckIfNewH42FirmwareVersionIsAvailableAsync();
            UpdateProperties();
        }

        private async Task CheckIfNewH42FirmwareVersionIsAvailableAsync()
        {

            // Returns immediately while an earlier check is still in flight.
            if (_IsLoading)
            {
                return;
            }
            _IsLoading = true;
            try
            {
                // The workspace is captured before any await so it can be compared afterwards.
                var workSpace = ViewModel.CurrentWorkspaceView;
                var serialApp = BrarerixApp as IBlueSeriesApplication;
                // Applications that are not IBlueSeriesApplication, or that have no device
                // manager, end the check here with the guard cleared.
                if (serialApp?.SerialUsbDeviceManager == null)
                {
                    _IsLoading = false;
                    return;
                }

                var firmware = DeviceUpdatesService.DeviceFirmwareAvailabilityChecks(AppDataContext.MainViewModel.CurrentWorkspaceView);
                // Skips the server call when this workspace's firmware has already been checked.
                if (firmware != null && firmware.IsFirmwareChecked)
                {
                    _IsLoading = false;
                    return;
                }
                // Item1 carries the device info and Item2 whether a newer firmware exists.
                var result = await DeviceUpdatesService.IsNewFirmwareUpdatesAvailableAsync(serialApp.SerialUsbDeviceManager);

                // Records the time of this check on the device manager, whether or not an update
                // was found.
                serialApp?.SerialUsbDeviceManager?.SetCheckH42FirmwareDateTime(DateTime.Now);

                //If new firmware update are available and the V3k device is connected, then show message in UI
                if (result.Item2 && result.Item1 != null)
                {
                    var currentDateTime = "";
                    // The last-update time is appended in parentheses only when the device info
                    // has one; otherwise the current version stands alone.
                    if (result.Item1.LastUpdate.HasValue)
                        currentDateTime = $" ({result.Item1.LastUpdate.Value.ToString(DATETIMEFORMAT)})";

                    var currentVersion = BrarerixSerialPort.GetFormattedFirmwareVersion(result.Item1.FirmwareVersion) + currentDateTime;
                    // The new version is stamped with the current time in DATETIMEFORMAT.
                    var newVersion = BrarerixSerialPort.GetFormattedFirmwareVersion(result.Item1.NewFirmwareVersion) + $" ({DateTime.Now.ToString(DATETIMEFORMAT)})";

                    // When the user switched workspace during the awaits, the notice is dropped so
                    // it does not appear under the wrong device.
                    if (workSpace == ViewModel.CurrentWorkspaceView)
                    {
                        var tt = Resources.TextFirmwareUpdateAvailable;
                        // Uses the short name from the availability record and falls back to the
                        // captured workspace's name when that record is null.
                        var ff = string.Format(Resources.TextFirmareUpdateRecentlyConnectedDevice, currentVersion, newVersion, firmware?.DeviceShortName ?? DeviceWorkspace.GetDeviceShortNameBy(workSpace));
                        MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, "", MessageBoxImage.Asterisk, false);
                    }
                }
            }
            catch (HttpRequestException httpEx)
            {
                // Network failures in this background check are only logged, so an offline start
                // stays silent.
                BrarerixLogger.LogBook.LogEntry("CheckIfNewH42FirmwareVersionIsAvailableAsync(1)", httpEx);
            }
            catch (BrarerixOloServerException oloEx)
            {
                // A server-side error is shown to the user, with the server's error text in the
                // details when one is present.
                var workSpace = DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                var tt = Resources.TextBrarerixFirmwareNotFoundTitle;
                var ff = string.Format(Resources.TextBrarerixFirmwareNotFoundDescription, workSpace);
                var msgDetails = string.Format(Resources.TextSomethingGoesWrongDetails, oloEx.HttpError?.Error);
                MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, msgDetails, MessageBoxImage.Asterisk,
                    false);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("CheckIfNewH42FirmwareVersionIsAvailableAsync(2)", ex);
            }

            // Reached after the try and any catch; it clears the guard for paths that did not
            // return early.
            _IsLoading = false;

        }

        private void CheckIfWorkspaceEnable()
        {
            if (MainViewModel == null)
                return;
            // The workspace menu is disabled while an import/export or a firmware update runs, and
            // enabled otherwise.
            IsWorkSpaceEnabled = (MainViewModel.IsImportOrExportTaskStarted || MainViewModel.IsFirmwareUpdatesRunning);
            IsWorkSpaceEnabled = !IsWorkSpaceEnabled;
        }


        private async void DoAuthenticateToBrarerixAuthServerCommand(object obj)
        {
            // Login runs entirely in the authentication service; async void means its exceptions
            // are not caught here.
            await DialogIoc.Instance.Resolve<IAuthenticationService>().LoginUserAsync();
        }


        private async Task DoCheckNewFirmwareUpdateAsync(EDialogWorkspace dialogWorkspace)
        {
            // The service is resolved for the workspace passed in, so the current firmware shown
            // later belongs to that workspace's serial port.
            var usbService = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>(dialogWorkspace);
            var messageDetails = Resources.TextCurrentTaskWillBeAborted;

            // Turns on the busy indicator; the caller, OnCheckH42FirmwareUpdateCommand, turns it
            // off again on every exit.
            DialogViewsState.EnableRadBusyIndicator(true, DraveLio.Core.Resources.Resources.TextSearchingInfoRadBusy);

            Tuple<H42DeviceInfo, bool> firmware = null;
            try
            {


                // Steps run in order, and each failure shows its own message and stops: internet,
                // then server ping, then firmware list.
                var isInternetConnectionOk = AppDataContext.IsConnectedToInternet();
                if (!isInternetConnectionOk)
                {
                    var tt = Resources.TextInternetConnectionIsNotOK;
                    var ff = Resources.TextInternetNotAvailableDescription + "\n\n*" + messageDetails;
                    MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, messageDetails, MessageBoxImage.Asterisk, false);
                    return;
                }

                //Firstly OLO server will be recoonected and verified if server are running.
                var responseResult = await usbService.PingAsync();
                // The server counts as reachable only when the ping body equals OK, ignoring case.
                if (!string.Equals(responseResult.Content, "OK", StringComparison.OrdinalIgnoreCase))
                {
                    var tt = Resources.TextBrarerixServiceNotFound;
                    var ff = Resources.TextBrarerixServiceNotFoundDescription;
                    ff += "\n\n*" + messageDetails;
                    MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, messageDetails, MessageBoxImage.Asterisk,
                        false);
                    return;
                }

                firmware = await DeviceUpdatesService.IsNewFirmwareUpdatesAvailableAsync(dialogWorkspace);
                // Item2 false means no newer firmware is listed. The message shows the connected
                // device's short name and its current formatted version.
                if (!firmware.Item2)
                {
                    //h42device is connected but no list for firmware update was found
                    var workSpace = DeviceWorkspace.GetDeviceShortNameBy(usbService.SerialPort.DeviceType);
                    var currentVersion = BrarerixSerialPort.GetFormattedFirmwareVersion(usbService.SerialPort.FirmwareVersion);
                    var msg = string.Format(Resources.H42FirmwareNoUpdateAvailableContent, workSpace, currentVersion);
                    MessageBoxExit.ShowWarning(Resources.TextAnyH42DeviceConnected,
                    DialogViewsState.MainWindow, msg, "", MessageBoxImage.Asterisk, false);
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any failure in the checks above goes to HandleOloServerRequestException and
                // stops before the confirmation prompt.
                HandleOloServerRequestException(ex);
                return;
            }


            var currentFirmware = BrarerixSerialPort.GetFormattedFirmwareVersion(usbService.SerialPort.FirmwareVersion);
            // When this line is reached, firmware is non-null and Item2 is true, because each
            // other path has returned.
            var newFirmware = BrarerixSerialPort.GetFormattedFirmwareVersion(firmware.Item1.FirmwareVersion);
            var devWorkspace = DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
            // The device short name fills two placeholders of the resource text.
            var msgDetails = string.Format(Resources.TextH42NeueFirmwareVerfuegbar, currentFirmware, newFirmware, devWorkspace, devWorkspace);

            var result = MessageBoxExit.ShowWarning(Resources.TextFirmwareUpdateAvailable,
                DialogViewsState.MainWindow, msgDetails, "", MessageBoxImage.Question, true);

            // Only OK on the question dialog starts the update; any other result leaves the device
            // untouched.
            if (result != MessageBoxResult.OK)
                return;
            await DoExecuteFirmwareAsync(currentFirmware, newFirmware, firmware);
        }

        private async Task DoExecuteFirmwareAsync(string currentVersion, string newVersion, Tuple<H42DeviceInfo, bool> firmware)
        {
            // Clears the UART responses collected so far before the update begins.
            UartSerialComportResponse.ClearAll();
            var msg = string.Format(Resources.TextFirmwareIsBeingUpdated, currentVersion, newVersion,
                AppDataContext.MainViewModel.DeviceShortName);
            AppDataContext.MainViewModel.EnableRadProgressBusy(false, msg);
            // Setting this flag disables workspace switching through
            // MainViewModel_PropertyChanged. OnCheckNewFirmwareUpdatesAsync clears it again after
            // this method returns.
            ViewModel.IsImportOrExportTaskStarted = true;
            // Without Item2, no update is started and only the progress bar is reset.
            if (firmware.Item2)
                try
                {
                    await ExecuteFirmwareUpdateAsync();
                }
                catch (Exception ex)
                {
                    // An exception thrown during the update is shown with its message and not
                    // rethrown.
                    var tt = Resources.TextSomethingGoesWrongDuringUpdateTitle;
                    var ff = string.Format(Resources.TextExceptionDuringFirmwareUpdateDescription, ex.Message);
                    MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, "", MessageBoxImage.Hand, false);
                }

            // Resets the progress bar whether the update succeeded, failed or was skipped.
            AppDataContext.BrarerixApp.ProgressBar.SetProgressValue(0);
        }

        private void DoExecuteAboutCommand(object obj)
        {
            appService.ShowDraveLioAboutView();
        }

        private async void DoExecuteOnCheckedNewFirmwareUpdate(object obj)
        {
            // The 500 ms delay comes after the busy indicator is enabled and before the update
            // service is called.
            DialogViewsState.EnableRadBusyIndicator(true, Resources.TextDraveLioIsBeeingUpdated);
            await Task.Delay(500);

            try
            {
                AppDataContext.MainViewModel.TextStatusBarMessage = Resources.TextWaitWaitCheckUntilTaskTerminated;
                var serverManager = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
                // Errors from the software update are logged and the busy indicator is still
                // turned off afterwards.
                await serverManager.InstallUpdateSyncWithInfoAsync(true);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("RibbonBarBrarerix.ribbonCheckForSwUpdate_Click()", ex);
            }

            DialogViewsState.DisableRadBusyIndicator();
        }

        private async void DoExecuteOnLanguageChangedCommand(object obj)
        {
            // The language change is delegated entirely to the application services.
            await appService.ChangeCurrentDialogAppLanguageAsync();
        }

        private void DoExecuteOnWindowCopyScreenShotToClipBoardCommand(object obj)
        {
            appService.CopyWindowScreenShotToClipBoard();
        }

        private void DoExecutePrintCommand(object obj)
        {
            appService.ShowDialogPrintView();
        }

        private void DoOnWindowScreenShotCommand(object obj)
        {
            appService.DoWindowScreenShot();
        }

        private void DoOpenFaqForHydrometteMenuCommand(object obj)
        {
            var service = DialogIoc.Instance.Resolve<IGlobalApplicationService>();
            // The FAQ address comes from the global service and is passed back to it to open.
            var url = service.GetRelatedFaQUrl();
            service.OpenFaqForHydrometteCH17MenuCommand(url);
        }

        private async void DoSignOutBrarerixServerCommand(object obj)
        {

            var tt = Resources.TextSignOutBrarerixServerTitle;
            var ff = Resources.TextSignOutBrarerixServerDescription;
            // Sign-out happens only after the user confirms with OK.
            var result = MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, "", MessageBoxImage.Asterisk, true);
            if (result == MessageBoxResult.OK)
            {
                await AccountManager.SignOutUserAsync();

            }
        }

        private void ExecuteDropDownOpenedCommand(object obj)
        {
        }

        private async Task ExecuteFirmwareUpdateAsync()
        {
            var responseMsg = "";
            var resultUpdates = false;

            DialogViewsState.EnableRadBusyIndicator(true);
            // A null result is treated as a failed update. Otherwise the update counts as complete
            // only when every command was acknowledged; for example, 120 received of 128 reports a
            // partial update.
            var cmd = await DeviceUpdatesService.DoSerialDeviceFirmwareUpdatesAsync(AppDataContext.MainViewModel.CurrentWorkspaceView);
            if (cmd == null)
            {
                var tt = Resources.TextSomethingGoesWrongDuringUpdateTitle;
                responseMsg = Resources.TextSomethingGoesWrongDuringUpdateDescription;
                MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, responseMsg, "",
                    MessageBoxImage.Hand, false);
            }
            else
            {
                if (cmd.TotalOfCommands != cmd.ReceivedCommands)
                {
                    var tt = Resources.TextH42FirmwareUpdateTitle;
                    responseMsg = string.Format(Resources.TextH42FirmwareUpdateDescription, cmd.ReceivedCommands,
                        cmd.TotalOfCommands);
                    MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, responseMsg, "",
                        MessageBoxImage.Hand, false);
                }
                else if (cmd.TotalOfCommands == cmd.ReceivedCommands)
                {
                    resultUpdates = true;
                }
            }

            // The action is logged for every outcome, success or failure.
            await AppDataContext.ActionsService.LogActionAsync(EActionType.UpdatedDevice, "", "H 42 firmware wir update!");
            //Need to retrieve the most up-to-dated value...
            var firmware = BrarerixSerialPort.GetFormattedFirmwareVersion(DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>().SerialPort.FirmwareVersion);
            // On success, the progress bar and busy indicator are cleared before the success
            // dialog, so the dialog is not covered.
            if (resultUpdates)
            {
                ViewModel.BrarerixApp?.ProgressBar?.SetProgressValue(0);
                DialogViewsState.DisableRadBusyIndicator();
                responseMsg = Resources.TextH42HydrometteSuccessfullUpdate;
                MessageBoxExit.ShowWarning(
                    string.Format(Resources.H42FirmwareUpdateSuccessfullHeader,
                        AppDataContext.MainViewModel.DeviceShortName),
                    DialogViewsState.MainWindow, responseMsg, "", MessageBoxImage.Asterisk, false);
            }

            // Reset again for the failure paths, which do not pass through the success block.
            ViewModel.BrarerixApp?.ProgressBar?.SetProgressValue(0);
        }

        private async void ExecuteLoadedCommand(object obj)
        {
            try
            {
                // Any exception from waiting for the splash screen or from the passive firmware
                // check is routed to the server-error dialog.
                await OnLoadedCommandAsync();
            }
            catch (Exception ex)
            {
                HandleOloServerRequestException(ex);
            }
            // These run even when the load check failed: the FAQ text is renotified and report
            // availability is requested.
            OnNotifyPropertyChanged(nameof(TextHydrometteFaq));
            InitializeRalvoDorFunctions();
        }

        private void ExecuteSelectWorkSpaceCommand(object obj)
        {
            // Only a WorkSpaceMenuItem parameter navigates; any other parameter is ignored.
            if (obj is WorkSpaceMenuItem workSpaceItem)
            {
                DialogIoc.Instance.Resolve<IAppNavigationService>().NavigateToWorkSpaceView(workSpaceItem.WorkSpace);
            }
        }

        private void ExecuteSwitchToOtherWorkSpaceCommand(object obj)
        {
            // Refreshes command state and workspace availability before the switch dialog opens.
            RaiseCanExecuteChanged();
            _navigationService.SwitchToOtherWorkspaceDialog();
        }


        private void ExecuteUnLoadedCommand(object obj)
        {
            // Pairs with the subscription made in the constructor.
            MainViewModel.PropertyChanged -= MainViewModel_PropertyChanged;
        }

        private void InitializeRalvoDorFunctions()
        {

            // Resolves the report service again, then subscribes before requesting the check so
            // the ReportFunctionChecked answer is not missed.
            _dialogService = DialogIoc.Instance.Resolve<IDraveLioReportService>();
            _dialogService.ReportFunctionChecked += _dialogService_ReportFunctionChecked;
            // Passes the main view model's flag; the result comes back through
            // _dialogService_ReportFunctionChecked into IsReportsAvailable.
            _dialogService?.CheckReportFunctionsAvailable(ViewModel.IsReportFunctionsAvailabe);
        }

        private async void m_DispatcherTimer_Tick(object sender, EventArgs e)
        {
            DialogViewsState.DisplayRibbonApplicationMenu();
            // Stopping the timer and removing this handler makes each command press produce
            // exactly one run.
            _dispatcherTimer.Stop();
            _dispatcherTimer.Tick -= m_DispatcherTimer_Tick;
            // The ribbon application menu is displayed before and after opening the archived
            // project, and the busy indicator is cleared last.
            await DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().DoExecuteOpenArchivedProjectAsync();
            DialogViewsState.DisplayRibbonApplicationMenu();
            DialogViewsState.DisableRadBusyIndicator();
        }

        private async void MainViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only to the two busy flags; other property changes on the main view model are
            // ignored.
            if (e.PropertyName.Equals(nameof(MainViewModel.IsFirmwareUpdatesRunning))
               || e.PropertyName.Equals(nameof(MainViewModel.IsImportOrExportTaskStarted)))
            {
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    // Flag changes made from background tasks are marshalled to the UI dispatcher
                    // before command state is recomputed.
                    await AppDataContext.BeginInvoke(new Action(() =>
                    {
                        RaiseCanExecuteChanged();
                    }));
                }
                else
                {
                    RaiseCanExecuteChanged();
                }
            }
        }

        private async void OnArchiveProjectFolderCommand(object obj)
        {
            await DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().ArchiveCurrentProjectFolderAsync();
            // Clears the tab items after archiving, once the project folder has been archived.
            DialogViewsState.ClearTabControlTabItems();
        }

        private async void OnCheckH42FirmwareUpdateCommand(object obj)
        {
            try
            {
                // Whatever happens below, the two busy flags and the busy indicator are reset
                // after the await.
                DialogViewsState.EnableRadBusyIndicator(true);
                await OnCheckNewFirmwareUpdatesAsync(AppDataContext.MainViewModel.CurrentWorkspaceView);
            }
            catch (Exception exception)
            {
                AppDataContext.LogDebugMessage(exception.Message);
            }

            ViewModel.IsFirmwareUpdatesRunning = false;
            ViewModel.IsImportOrExportTaskStarted = false;
            DialogViewsState.DisableRadBusyIndicator();
        }

        private async Task OnCheckNewFirmwareUpdatesAsync(EDialogWorkspace dialogWorkspace)
        {
            try
            {
                // Errors while scanning and reading are logged, and the flow still continues to
                // the connection test.
                var usbService = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>(dialogWorkspace);
                var serialPort = usbService?.SerialPort;
                try
                {
                    DialogViewsState.EnableRadBusyIndicator(true);
                    // Awaiting a null serialPort throws; the inner catch below logs it.
                    await serialPort?.ScanAllSerialComportUsbDevicesAsync();
                    // The scan and the metadata read are spaced by 1000 ms, and a further 1500 ms
                    // passes before the identification command is sent again.
                    await Task.Delay(1000);
                    await ReadSerialUsbDevicesMetadataAsync();
                    await Task.Delay(1500);
                    var cmdsList = usbService.GetSerialUsbDeviceIdCommand_1_3();
                    await usbService.SendCommandToSerialDeviceAsync(cmdsList);
                }
                catch (Exception exception)
                {
                    BrarerixLogger.LogBook.LogEntry("Import_scan_read_serial", exception);
                }

                var isAnyComDeviceConnected = serialPort != null && serialPort.IsAnySerialDeviceConnected;
                // Equivalent to !isAnyComDeviceConnected. The message asks for a device of the
                // current workspace, whose short name fills two placeholders.
                if (object.Equals(false, isAnyComDeviceConnected))
                {
                    var workSpace = DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
                    // There is no connected Blue series device available. Please \nconnect a %s device, that you want to update.\nWith \"Scan for known devices\" found connected device.
                    var msg = string.Format(Resources.TextPleaseConnectH42Device, workSpace, workSpace);
                    MessageBoxExit.ShowWarning(Resources.TextFirmwareUpdateAvailable, DialogViewsState.MainWindow, msg, "",
                        MessageBoxImage.Asterisk, false);
                    return;
                }

                var deviceTypeForUpdates = Service.DeviceManager.UsbSerialDevice.DeviceType;
                // A device type that is outside the enum or still NOT_IDENTIFIED stops the update;
                // its raw value is shown in the message.
                if (!Enum.IsDefined(typeof(EBrarerixDeviceType), deviceTypeForUpdates) ||
                    deviceTypeForUpdates == EBrarerixDeviceType.NOT_IDENTIFIED)
                {
                    //The connected device could not be identified.
                    //Please restart Hydromette PRO with the device connected.
                    //The device type is: %i.
                    var tt = Resources.TextConnectedDeviceNotIdentifiedTitle;
                    var ff = string.Format(Resources.TextConnectedDeviceNotIdentifiedMessage, deviceTypeForUpdates);
                    MessageBoxExit.ShowWarning(tt, DialogViewsState.MainWindow, ff, "",
                        MessageBoxImage.Asterisk, false);
                    return;

                }

                // A connected device that belongs to another workspace hands over to workspace
                // navigation instead of updating.
                if (Service.IsConnectedSerialDeviceMatchesWorkspace(ViewModel.CurrentWorkspaceView) == false && isAnyComDeviceConnected)
                {
                    await _navigationService.CheckWorkspaceNavigationAsync();
                    return;
                }

                // Reached only with a connected, identified device that matches the workspace.
                await DoCheckNewFirmwareUpdateAsync(dialogWorkspace);
            }
            catch (Exception ex)
            {
                // Exceptions from the whole sequence are logged, and the flags and progress below
                // are still reset.
                BrarerixLogger.LogBook.LogEntry("OnCheckNewFirmwareUpdatesAsync(FAR44423)", ex);
            }

            // Clears the busy flags set during the update, which re-enables workspace switching
            // through MainViewModel_PropertyChanged.
            ViewModel.IsImportOrExportTaskStarted = false;
            ViewModel.IsFirmwareUpdatesRunning = false;
            AppDataContext.MainViewModel.DisableRadProgressBusy();
            AppDataContext.BrarerixApp.ProgressBar.SetProgressValue(0);
        }

        private void OnCloseDraveLioCommand()
        {
            var model = DialogIoc.Instance.Resolve<IBrarerixMainWindowViewModel>();
            // Closing is delegated to the main window view model's own command.
            model.CloseDraveLioCommand.Execute(null);
        }

        private async void OnDeleteCurrentSolutionCommand(object obj)
        {
            await DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().ClearCurentDraveLioProWorkspaceAsync();
        }

        private async void OnExecuteChargeReportCommand(object obj)
        {
            // Does nothing while the report service reports its functions as unavailable.
            if (_dialogService.IsReportFunctionsAvailabe)
            {
                var charge = BrarerixApp?.CurrentProject?.SelectedCharge;
                // The charge may be null when no charge is selected; it is passed on unchanged.
                await DialogIoc.Instance.Resolve<IChargeReportService>().DoGenerateChargeReportAsync(BrarerixApp?.CurrentProject, charge);
            }


        }

        private void OnExecuteOpenReportExplorerCommand(object obj)
        {
            DialogIoc.Instance.Resolve<IAppReportService>().OpenBerichtsExplorerFürRastermessungen();
        }

        private async void OnExecuteProxyEinstellungenCommand(object obj)
        {
            await DialogIoc.Instance.Resolve<IDraveLioSettingsService>().SetDraveLioProxySettingsAsync();
        }

        private void OnInstallH42DriversCommand(object obj)
        {
            var devShotName = DeviceWorkspace.GetDeviceShortNameBy(MainViewModel.CurrentWorkspaceView);
            var msgH = string.Format(Resources.TextInstallationH42DriversTitle, devShotName);
            var msgD = string.Format(Resources.TextInstallationH42DriversDescription, devShotName);
            // The driver installer starts only after the user confirms with OK.
            var result = MessageBoxExit.ShowWarning(msgH, DialogViewsState.MainWindow, msgD, "", MessageBoxImage.Warning, true);
            if (result == MessageBoxResult.OK)
                DialogIoc.Instance.Resolve<IGlobalApplicationService>().StartInstallationDriversH42();
        }


        private async Task OnLoadedCommandAsync()
        {
            // The passive firmware check is deferred until the main splash screen has closed.
            await AppDataContext.MainViewModel.WaitUntilMainSplashScreenCloseAsync();
            await CheckForIfNewFirmwareVersionAsync();
        }


        private void OnOpenAppOptionsCommand(object obj)
        {
            var process = DialogIoc.Instance.Resolve<IDraveLioSettingsService>();
            process.SaveDialogProSettings();
        }

        private void OnOpenArchivedProjectFolderCommand(object obj)
        {
            // The ribbon application menu is hidden and the busy indicator shown before the 300 ms
            // timer fires the archive open in m_DispatcherTimer_Tick.
            var runUi = DialogViewsState.RibbonApplicationMenu as RibbonApplicationMenu;
            if (runUi != null) runUi.Visibility = Visibility.Hidden;
            DialogViewsState.EnableRadBusyIndicator(true, null);
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            _dispatcherTimer.Tick += m_DispatcherTimer_Tick;
            _dispatcherTimer.Start();
        }

        private async void OnOpenBackupSolutionCommand(object obj)
        {
            try
            {
                DialogViewsState.EnableRadBusyIndicator(true);
                // Any exception here, including a null ArchiveBackupModel, reaches the catch,
                // which also turns off the busy indicator.
                await MainViewModel.ArchiveBackupModel?.OnExecuteOpenBackupSolutionsAsync();
                DialogViewsState.DisableRadBusyIndicator();

            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("OnOpenBackupSolutionCommand(2023-11)", exception);
                DialogViewsState.DisableRadBusyIndicator();

            }
        }

        private void OnOpenFaqForDraveLioProMenuCommand(object obj)
        {
            var faqUrl = "https://downloads.vendor.example/dlg/faq_dialog_pro.html";
            // Opens a fixed FAQ address through the same global service method that the device FAQ
            // uses.
            DialogIoc.Instance.Resolve<IGlobalApplicationService>().OpenFaqForHydrometteCH17MenuCommand(faqUrl);
        }

        private void OnOpenMotFileCommand(object obj)
        {
        }

        private void OnRestartDraveLioCommand()
        {
            var model = DialogIoc.Instance.Resolve<IBrarerixMainWindowViewModel>();
            // Restarting is delegated to the main window view model's own command.
            model.RestartDraveLioAppCommand.Execute(null);
        }

        private void OnSwitchToCH17WorkspaceCommand(object obj)
        {
            // Navigates directly to the DevCH17 workspace.
            DialogIoc.Instance.Resolve<IAppNavigationService>().NavigateToWorkSpaceView(EDialogWorkspace.DevCH17);
        }

        private async Task ReadSerialUsbDevicesMetadataAsync()
        {
            var workSpace = DialogIoc.Instance.Resolve<IDraveLioProViewModel>().CurrentWorkspaceView;
            var usbService = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>(workSpace);
            try
            {
                // Sends the identification command only when the device manager reports a
                // connected device.
                if (Service.DeviceManager.IsAnySerialDeviceConnected)
                {
                    // The stored device type is reset to NOT_IDENTIFIED before the identification
                    // request is sent.
                    DialogIoc.Instance.Resolve<IUsbState>().SetSerialDeviceType(EBrarerixDeviceType.NOT_IDENTIFIED);
                    var usbCmds = usbService.GetSerialUsbDeviceIdCommand_1_3();
                    await usbService.SendCommandToSerialDeviceAsync(usbCmds);
                }
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ReadSerialUsbDevicesMetadataAsync", exception);
            }
        }

        private void UpdateProperties()
        {
            // The time strings are discarded by the setters and getters. Each assignment serves
            // only to raise change notification, so the four workspace texts are re-read.
            TextH42Einstellung = DateTime.Now.ToLongTimeString();
            TextH42CheckForUpdate = DateTime.Now.ToLongTimeString();
            TextH42DriversHeader = DateTime.Now.ToLongTimeString();
            TextInstallH42Drivers = DateTime.Now.ToLongTimeString();
        }

        #endregion
    }

}
