/*
 * Supplies two WPF template selectors and a helper for ribbon-bar actions: copying a window or
 * chart to the clipboard, saving a screenshot of the main project view, opening the
 * device-properties dialog, and checking a connected USB device. For the device path,
 * DisplayToastNotificationOfDevicePropertiesAsync starts a BackgroundWorker through
 * DeviceConnectedBackGround and waits up to two seconds for the view model's USB background task.
 * It then shows a toast for the selected device, repeating it only after ten seconds. When the
 * worker completes, its handlers are detached, the busy indicator is hidden, and a one-shot
 * two-second DispatcherTimer starts a second worker that sends device-property requests 3.2 and
 * 3.9 and polls briefly for the 3.2 response.
 */
using DraveLio.Core.Helper.DataTransferObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Threading;
using DraveLio.Communication;
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.ProjectControls;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model;
using DraveLio.Model.Devices;
using DraveLio.Model.Projects;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using IconHelper = DraveLio.UIs.Interfaces.MsgBoxUI.IconHelper;
using DraveLio.Interfaces.V1.ComUSB;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// Picks the empty-series or non-empty-series resource from the series' IsEmpty flag; an item
    /// that is not a MessReihe falls through to the empty-series template.
    /// </summary>
    public class MessDatenDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Selects the template for the given measurement series.
        /// </summary>
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            MessReihe selected = item as MessReihe;

            // IsEmpty is read only when both casts succeeded.
            if (element != null && selected != null)
            {
                if (selected.IsEmpty)
                {
                    return element.FindResource("HierarchieTemplateMessDaten") as DataTemplate;
                }
                return element.FindResource("HierarchieTemplateMessDatenNotEmpty") as DataTemplate;
            }
            return element.FindResource("HierarchieTemplateMessDaten") as DataTemplate;
        }
    }

    /// <summary>
    /// FindResource searches from the container up through its ancestors and the application
    /// resources, so both keys must be defined somewhere along that path.
    /// </summary>
    public class ProjectTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Selects the template for the given project.
        /// </summary>
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            DataTemplate tmpl = null;
            // Only a BrarerixEEPromProject gets the first template; every other item, including
            // null, gets the second.
            if (item is BrarerixEEPromProject)
            {
                tmpl = element.FindResource("ItemTemplateBrarerixProjects") as DataTemplate;
            }
            else { tmpl = element.FindResource("ItemTemplateEEPROMBrarerixProjects") as DataTemplate; }
            return tmpl;
        }
    }

    /// <summary>
    /// One instance keeps the state for the device-check sequence: the worker fields, the reused
    /// timer, the packet counter and the running flag. The toast timestamp DatetimeActual is static
    /// and so is shared by all instances.
    /// </summary>
    public class RibbonBarCommandsHelper
    {
        #region member

        /// <summary>
        /// Replaced with a fresh worker on every timer tick in
        /// workerDeviceConnected_RunWorkerCompleted.
        /// </summary>
        internal BackgroundWorker WorkerOtherCommand = new BackgroundWorker();
        /// <summary>
        /// Pre-incremented for each command, so the first request pair gets packet ids 2 and 3, the
        /// next pair 4 and 5, and so on for the life of the instance.
        /// </summary>
        private int _packetId = 1;
        /// <summary>
        /// A single timer is reused for every completed device check; its tick handler unsubscribes
        /// itself, so each start fires only one tick.
        /// </summary>
        private readonly DispatcherTimer _dispatcher = new DispatcherTimer();
        private IHydrometteUSBComService _hydrometteUsbService;
        /// <summary>
        /// Set while LaunchOtherHydrometteCommand is sending, so an overlapping call returns
        /// without sending.
        /// </summary>
        private bool _isHydrometteRunning;
        private BackgroundWorker _mBgworkerDeviceConnected;
        private DraveLioProViewModel _mViewModel;

        #endregion member

        #region .ctors

        public RibbonBarCommandsHelper()
        {
        }

        #endregion .ctors

        #region properties

        /// <summary>
        /// Resolved from DialogIoc on every access; nothing is cached in this class.
        /// </summary>
        public ICommonHydrometteDataUsbTransferService DataTransferService =>
            DialogIoc.Instance.Resolve<ICommonHydrometteDataUsbTransferService>();

        /// <summary>
        /// Also resolved anew on each access, so the several uses in one method each go through the
        /// container.
        /// </summary>
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        #endregion

        #region methods

        /// <summary>
        /// Copies the whole window as an image, then reports it in the status bar and in an
        /// asterisk-icon message box with empty details.
        /// </summary>
        public static void CopyCurrentControlContentToClipBoard(DraveLioProViewModel viewModel, Window window)
        {
            ViewModelUtilities.CopyUIElementToClipboard(window);
            viewModel.TextStatusBarMessage = Resources.TextSnapShotCopyImageToClipBoard;
            string message = Resources.TextSnapShotCopyImageToClipBoard;
            string details = "";
            MessageBoxExit.ShowWarning(Resources.TextCopyScreenShotToClipBoardTitle,
                                       DialogViewsState.MainWindow,
                                       message,
                                       details,
                                       MessageBoxImage.Asterisk,
                                       false,
                                       MessageBoxOptions.None);
        }

        /// <summary>
        /// Renders the chart itself, not the window, to a bitmap on the Windows Forms clipboard;
        /// the message box here repeats the message as its details.
        /// </summary>
        public static void CopyCurrentControlContentToClipBoard(DraveLioProViewModel viewModel, Chart chartControl)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                chartControl.SaveImage(stream, ChartImageFormat.Bmp);
                // Rewinds the stream after SaveImage has written to it, otherwise the Bitmap
                // constructor would start reading at the end of the data.
                stream.Position = 0;
                System.Windows.Forms.Clipboard.SetImage(new System.Drawing.Bitmap(stream));
            }
            viewModel.TextStatusBarMessage = Resources.TextSnapShotCopyImageToClipBoard;
            string message = Resources.TextSnapShotCopyImageToClipBoard;
            string details = message;
            MessageBoxExit.ShowWarning(Resources.TextCopyScreenShotToClipBoardTitle,
                                       DialogViewsState.MainWindow,
                                       message,
                                       details,
                                       MessageBoxImage.Asterisk,
                                       false,
                                       MessageBoxOptions.None);
        }

        /// <summary>
        /// Returns at once for a null view model. The file name is "charge" when no charge is
        /// selected, otherwise "mainwindow_" followed by the project GUID, "_" and the charge GUID.
        /// </summary>
        public static void DoScreenShotOfCurrentApplicationView(DraveLioProViewModel viewModel)
        {
            if (viewModel == null) return;

            string defaultFileName = "charge";
            UserControl mainView = DialogViewsState.CH17Views.ProjectCH17MainView;
            // The border is set on the live view before it is rendered and is not reset
            // afterwards.
            mainView.BorderThickness = new Thickness(1);
            // Starts as No and is filled through the ref parameter by the dialog helper; only OK
            // leads to saving.
            System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.No;
            ABrarerixCharge selectedCharge = viewModel.BrarerixApp?.CurrentProject?.SelectedCharge;
            string filter = "Image files (*.png;*.jpg)|*.png;*.jpg|All files (*.*)|*.*";
            string extension = ".jpg";
            string fileName = selectedCharge == null
                                  ? defaultFileName
                                  : "mainwindow_" + viewModel.BrarerixApp.CurrentProject.GUID + "_" + selectedCharge.GUID;
            System.Windows.Forms.SaveFileDialog saveFileDialog =
                ViewModelUtilities.OpenSaveFileDialogUIControlMenu(viewModel, fileName, filter, extension, ref dialogResult);
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                string path = saveFileDialog.FileName;
                ViewModelUtilities.CreateBitmapFromVisual(mainView, path);
                viewModel.TextStatusBarMessage = Resources.strTextImageGespeichert + " \"" + path + "\"";
                MessageBoxExit.ShowWarning(Resources.strTextImageGespeichert,
                                           DialogViewsState.MainWindow,
                                           viewModel.TextStatusBarMessage,
                                           "",
                                           MessageBoxImage.Asterisk,
                                           false,
                                           MessageBoxOptions.None);
            }
        }

        /// <summary>
        /// Starts the device check, waits for the USB task, then selects the device used for the
        /// solution and shows a toast describing it.
        /// </summary>
        public async Task DisplayToastNotificationOfDevicePropertiesAsync(DraveLioProViewModel viewmodel)
        {
            // Only starts the worker and does not wait for it; the check below runs alongside it.
            DeviceConnectedBackGround();

            await WaitSomeTimeBeforeContinuing(viewmodel);

            // Makes the device whose serial number matches the one used for the solution the
            // current selection, which the lines below then read.
            Service.SetCurrentDeviceAsCurrentlySelected(Service?.CurrentDeviceUsedForSolution?.DeviceSerialNumber);
            if (Service.CurrentSelectedDeviceItem != null)
            {
                var devSelected = Service.CurrentSelectedDeviceItem as BrarerixDevice;
                string strConnectedDevice = string.Format(Resources.TextUsbActualConnectedDevice,
                                                          devSelected.DeviceSerialNumber,
                                                          devSelected.PelnonoOtaSwAuthorizedGroupABC,
                                                          devSelected.VersionGroupName,
                                                          devSelected.SwCurrentVersionNo);
                // The toast id is derived from the serial number.
                string id = "dev_connected_" + devSelected.DeviceSerialNumber;
                // The first toast since start shows immediately. After that, a call 8 s after the
                // last toast shows nothing and leaves the timestamp unchanged, while a call 11 s
                // after shows it and resets the timestamp.
                if (DatetimeActual == null)
                {
                    DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(id,
                                                                       strConnectedDevice,
                                                                       Resources.TextUsbCurrentlyConnectedDeviceTitle,
                                                                       AppDataContext.TOAST_DURATION_MS);
                    DatetimeActual = DateTime.Now;
                }
                else if ((DateTime.Now - (DateTime) DatetimeActual).TotalSeconds > 10)
                {
                    DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(id,
                                                                       strConnectedDevice,
                                                                       Resources.TextUsbCurrentlyConnectedDeviceTitle,
                                                                       AppDataContext.TOAST_DURATION_MS);
                    DatetimeActual = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Keeps the view model in _mViewModel and shows the properties window modally, centred
        /// over the main window, blocking until it is closed.
        /// </summary>
        public void OpenDialogMenuForDeviceProperties(DraveLioProViewModel viewmodel)
        {
            _mViewModel = viewmodel;
            WindowsBrarerixDevicePropertiesUI devPropertiesWindow =
                new WindowsBrarerixDevicePropertiesUI(_mViewModel)
                {
                    MaxWidth = 920,
                    MaxHeight = 700,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
            devPropertiesWindow.Title = _mViewModel.BrarerixApp?.NameSolution;
            devPropertiesWindow.Visibility = Visibility.Collapsed;
            devPropertiesWindow.Icon = IconHelper.ToImageSource(Properties.Resources.gannico);
            devPropertiesWindow.Owner = DialogViewsState.MainWindow;
            devPropertiesWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            devPropertiesWindow.ShowDialog();
        }

        /// <summary>
        /// Waits at most two seconds while the USB background task is running.
        /// </summary>
        public Task WaitSomeTimeBeforeContinuing(DraveLioProViewModel viewmodel)
        {
            // Polls the flag in a tight loop on a thread-pool thread, so awaiting this keeps the
            // caller's thread free. The task ends when the flag is false or after two seconds,
            // whichever comes first.
            return Task.Run(() =>
            {
                DateTime start = DateTime.Now;
                while (viewmodel.IsUsbBackgroundTaskRunning && (DateTime.Now - start).TotalSeconds < 2)
                {
                }
            });
        }

        /// <summary>
        /// Time of the last notification about the connected device.
        /// </summary>
        internal static DateTime? DatetimeActual = null;

        /// <summary>
        /// Starts the background check of the connected device.
        /// </summary>
        private void BackgroundWorkerInitImport()
        {
            //centered busy indicator
            AppDataContext.Events.PublishEnablingRadBusyIndicator();
            // Every call creates a new worker and overwrites the field, and the handlers are
            // attached before RunWorkerAsync starts it.
            _mBgworkerDeviceConnected =
                new BrarerixBackgroundWorker(DialogUiState.ViewModel) {
                                                                      WorkerSupportsCancellation = true,
                                                                      WorkerReportsProgress = true
                                                                  };
            _mBgworkerDeviceConnected.DoWork += workerDeviceConnected_DoWork;
            _mBgworkerDeviceConnected.RunWorkerCompleted += workerDeviceConnected_RunWorkerCompleted;
            _mBgworkerDeviceConnected.RunWorkerAsync(DialogUiState.ViewModel);
        }

        /// <summary>
        /// Skips the check while an S-record upload is launched; any exception is logged and not
        /// rethrown.
        /// </summary>
        public void DeviceConnectedBackGround()
        {
            try
            {
                if (!AppDataContext.MainViewModel.IsSRecordUploadTaskLaunched)
                {
                    BackgroundWorkerInitImport();
                }
            } catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("RibbonBarBrarerix.", e);
            }
        }

        /// <summary>
        /// Removing a new delegate built from the same method matches the one added, because
        /// delegate equality compares target and method. The busy indicator is hidden only when no
        /// firmware update is running.
        /// </summary>
        public void DetachEventsBackgroundWorkerImport()
        {
            _mBgworkerDeviceConnected.DoWork -=
                new DoWorkEventHandler(workerDeviceConnected_DoWork);
            _mBgworkerDeviceConnected.RunWorkerCompleted -=
                new RunWorkerCompletedEventHandler(workerDeviceConnected_RunWorkerCompleted);
            if (!AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
                AppDataContext.Events.PublishOnDisablingRadBusyIndicator();
        }

        /// <summary>
        /// workerDeviceConnected: DoWork - Checks the state of the connected device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="argsEvent"></param>
        private void workerDeviceConnected_DoWork(object sender, DoWorkEventArgs argsEvent)
        {
            // The argument is the view model passed to RunWorkerAsync in
            // BackgroundWorkerInitImport.
            DraveLioProViewModel viewModel = argsEvent.Argument as DraveLioProViewModel;

            // Cancelling here sets Cancelled on the completion event; the completion handler does
            // not inspect it, so the follow-up request is scheduled either way.
            if (AppDataContext.MainViewModel.IsSRecordUploadTaskLaunched)
            {
                argsEvent.Cancel = true;
                return;
            }
            if (viewModel.BrarerixApp != null)
            {
                AppDataContext.AddTraceRecord(DateTime.Now + " workerDeviceConnected(3-2) - Device State: " + viewModel.BrarerixApp.HydrometteCH17OperationMode.ToString());
                // if there are more than one device connect, it's an error
                if (viewModel.IsMoreThanOneDeviceConnected() &&
                    (viewModel.BrarerixApp.HydrometteCH17OperationMode == EDeviceStatus.IsUpdatingFirmware)) {
                    argsEvent.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// workerDeviceConnected: RunWorkerCompleted - Hides the busy indicator and requests the
        /// device properties after a short delay.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void workerDeviceConnected_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Handlers are detached first, so the worker raises nothing further into this
            // instance.
            DetachEventsBackgroundWorkerImport();
            var viewModel = DialogUiState.ViewModel;
            if (!viewModel.IsFirmwareUpdatesRunning)
                DialogViewsState.DisableRadBusyIndicator();

            // The follow-up request is delayed two seconds after the check completes.
            _dispatcher.Interval = new TimeSpan(0, 0, 2);
            // The variable is declared before the lambda so the lambda can refer to itself and
            // unsubscribe on its first tick.
            EventHandler tickHandler = null;
            tickHandler = delegate
                        {
                            _dispatcher.Stop();
                            _dispatcher.Tick -= tickHandler;
                            // The DoWork lambda passes the field as it is when the worker runs,
                            // which at that point is this new worker.
                            WorkerOtherCommand = new BackgroundWorker();
                            WorkerOtherCommand.DoWork += (sender2, args2) =>
                                                         LaunchOtherHydrometteCommand(args2, WorkerOtherCommand, viewModel);
                            WorkerOtherCommand.RunWorkerCompleted += (sender2, args2) =>
                            {
                                WorkerOtherCommand.DoWork -= (sender3, args3) => { };
                            };
                            // The argument is not used by the DoWork lambda, which takes the
                            // captured viewModel instead.
                            WorkerOtherCommand.RunWorkerAsync(AppDataContext.MainViewModel);
                        };
            _dispatcher.Tick += tickHandler;
            _dispatcher.Start();
        }

        /// <summary>
        /// LaunchOtherHydrometteCommand: Launch request to get the property of the device Group
        /// 3.2.
        /// </summary>
        /// <param name="argsEvent">Argument of the event DoWorkEventArgs.</param>
        /// <param name="bgWorker">The BackgroundWorker object.</param>
        /// <param name="viewmodel">The viewModel variable.</param>
        private void LaunchOtherHydrometteCommand(DoWorkEventArgs argsEvent, BackgroundWorker bgWorker, DraveLioProViewModel viewmodel)
        {
            // Returns at once when a previous request is still in progress; the finally block
            // below clears the flag.
            if (_isHydrometteRunning) return;

            _isHydrometteRunning = true;
            try
            {
            // Nothing is sent unless a CH17 USB device is reported connected.
            if (Service.DeviceManager.IsCH17UsbDeviceConnected)
            {
                List<IRecordCmd> cmdList = new List<IRecordCmd>();
                // Both commands get consecutive fresh packet ids from the shared counter.
                var cmd_3_2 = CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_2(++_packetId);
                var cmd_3_9 = CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_9(++_packetId);
                cmdList.Add(cmd_3_2);
                cmdList.Add(cmd_3_9);
                _hydrometteUsbService = DialogIoc.Instance.Resolve<IHydrometteUSBComService>();
                _hydrometteUsbService.SendCommandsToHydrometteCH17(bgWorker, argsEvent, cmdList);
                DateTime dateTime = DateTime.Now;
                // Polls the static response for up to 1000 ms, leaving early once it is non-null.
                // It is not cleared here, so a response left from an earlier request also ends the
                // wait.
                while ((DateTime.Now - dateTime).TotalMilliseconds < 1000)
                {
                    if (CommandFactoryGroup2Handler.ResponseCmd32 != null)
                        break;
                }

                var resultCmds = CommandFactoryGroup2Handler.ResponseCmd32;
                if (resultCmds != null)
                {
                    // A response, when present, is handed to the transfer service; if no service
                    // resolves, nothing is done with it.
                    DataTransferService?.HandleIncomingDevicePropertiesCommand_3_2(resultCmds);
                }

                // Called whether or not a response arrived.
                AppReportSettings.IsCommandDateTimeRequestFromCH17Released();
            }
            }
            finally
            {
                // Reset however the body ends, so a later request can run again.
                _isHydrometteRunning = false;
            }
        }
        #endregion methods
    }
}
