/*
 * Drives the main window's background work with WPF dispatcher timers and tray notifications. It
 * throttles the USB-connected toast and shows the disconnected toast. It also starts a one-shot
 * delayed firmware update check, a periodic reset of the device update counter, and a delayed
 * one-shot upload of error log files when online. The one-shot tick handlers stop their timer and
 * unsubscribe themselves after the first tick. State comes from the static dialog view model and
 * from the CH17 service resolved from the IoC container, so both must exist before these methods
 * run.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Threading;
using DraveLio.Aws.Core;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Devices;
using DraveLio.UIs.Interfaces;


namespace DraveLio.Modul.MainGUI.Controller
{
    public class BrarerixMainWindowController : IViewModelMainWindow, INotifyPropertyChanged
    {

        /// <summary>
        /// Resolved inside the error-upload tick rather than at construction.
        /// </summary>
        private IAmazonS3ClientService _amazonSevice;

        /// <summary>
        /// One-shot timer for the delayed firmware check; armed by
        /// StartDispatcherTimerFirmwareUpdateChecker and stopped by its own tick.
        /// </summary>
        private readonly DispatcherTimer _mDispatcherTimerFirmwareUpdate = new DispatcherTimer();

        /// <summary>
        /// Periodic timer whose tick sets the view model's device update counter back to zero.
        /// </summary>
        private DispatcherTimer _mDispatcherTimer = new DispatcherTimer();


        private DispatcherTimer _mDispatcherTimerReadUsbSettings = new DispatcherTimer();


        private static DispatcherTimer _mTimerDelayStartLogError = new DispatcherTimer();

        /// <summary>
        /// Time the connected-device toast was last shown; it stays null until the first toast,
        /// which is why the first call shows at once.
        /// </summary>
        private DateTime? _mStartTimeLaunchTimer2;

        /// <summary>
        /// Replaced with a new helper on each start, so its device index begins again at zero.
        /// </summary>
        private SystemTrayNotificationFirmwareHelper _mSystemTrayfirmware;


        private DispatcherTimer _mMainDispatcherTimer = new DispatcherTimer();



        /// <summary>
        /// One-shot cleanup timer; its tick handler detaches and stops it.
        /// </summary>
        private readonly DispatcherTimer _mTimerCleanUp = new DispatcherTimer();


        /// <summary>
        /// Created anew for each upload request in HelperFcnUploadDraveLioErrorLogFiles.
        /// </summary>
        private DispatcherTimer _mTimerErrorReporting;


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Resolved from the IoC container on every access rather than cached.
        /// </summary>
        private IHydrometteCH17Service Service => DraveLio.Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        /// <summary>
        /// Shows a notification when a USB device is connected, at most once every 6 seconds.
        /// </summary>
        public void DisplayToastNotificationPelnonoDeviceConnected()
        {
            var viewModel =DialogUiState.ViewModel;

            // With no CH17 USB device connected, no toast is shown and the timestamp stays
            // unchanged.
            if (Service.DeviceManager.IsCH17UsbDeviceConnected == false)
            {
                return;
            }

            int toastIntervalSeconds = 6;

            string identifier= "pelnono_usb_connection_found";


            // The first toast is shown straight away with a 7000 ms duration; later ones use 8000
            // ms.
            if (_mStartTimeLaunchTimer2 == null)
            {
                DialogViewsState.OpenAndShowSystemNotifyIconOnUsbConnection(identifier,Resources.strUsbDevicePlugged,
                    Resources.TextMessageBoxTitleNewDetectedDevice, 7000);

                _mStartTimeLaunchTimer2 = DateTime.Now;
                return;
            }

            if (_mStartTimeLaunchTimer2 != null)
            {
                // A later toast needs at least 6 seconds since the last shown toast, and only a
                // shown toast moves the timestamp. For example, calls at 0 s, 4 s and 7 s show at
                // 0 s, skip at 4 s and show at 7 s, and the next toast is allowed from 13 s.
                if ((DateTime.Now - _mStartTimeLaunchTimer2.Value).TotalSeconds >= toastIntervalSeconds)
                {
                    DialogViewsState.OpenAndShowSystemNotifyIconOnUsbConnection(identifier,
                        Resources.strUsbDevicePlugged, Resources.TextMessageBoxTitleNewDetectedDevice, 8000);

                    _mStartTimeLaunchTimer2 = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Shows a notification when a USB device is disconnected.
        /// </summary>
        /// <param name="lastConnectedDevice"></param>
        public void DisplayToastNotificationPelnonoDeviceDisconnected(IBrarerixDevice lastConnectedDevice)
        {
            var viewModel = DialogUiState.ViewModel;
           
            if (viewModel == null|| viewModel.BrarerixApp == null)
            {
                return;
            }

            try
            {
                // The header and the fallback text both use the title resource. The text becomes
                // the formatted message, filled with the device's custom name and serial number,
                // only when the last device is known.
                string strTextHeader = Resources.TextPelnonoDeviceDisconnectedTitle;

                string strText = Resources.TextPelnonoDeviceDisconnectedTitle;

                if (lastConnectedDevice != null)
                {
                    strText = String.Format(Resources.TextPelnonoDeviceDisconnectedMessage, lastConnectedDevice.CustomName,
                        lastConnectedDevice.DeviceSerialNumber);
                }

                string identifier = "pelnono_usb_connection_disconnected";

                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(identifier, strText, strTextHeader,AppDataContext.TOAST_DURATION_MS);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry(" DisplayToastNotification(1)", ex);
            }
        }

        public void RaiseCommandsChanged()
        {
        }

        /// <summary>
        /// Timer the check for all new connected device and for the firmware updates.
        /// </summary>
        /// <param name="durationInSeconds"></param>
        public void StartTimerForDeviceFirmwareSystemNotification(int durationInSeconds)
        {
            // Each call creates a new helper and starts its polling timer with the given interval
            // in seconds.
            _mSystemTrayfirmware = new SystemTrayNotificationFirmwareHelper();
            _mSystemTrayfirmware.StartDeviceFirmwareSystemNotification(durationInSeconds);
        }

        /// <summary>
        /// Starts the delayed firmware update check when the device serial is known
        /// and either the firmware metadata is available or the last update is more than a day old.
        /// </summary>
        public void StartTimerForFirmwareUpdaterIfTimePeriodReached()
        {
            var iviewModel = DialogUiState.ViewModel;

            if (Service?.CurrentDeviceUsedForSolution == null)
            {
                return;
            }

            // Treats the current device as a BrarerixDevice. Firmware metadata counts as available
            // only when the authorized group, the serial number and the group version are all
            // non-empty.
            var device = Service.CurrentDeviceUsedForSolution as BrarerixDevice;

            var isDeviceSerialAvailable = !String.IsNullOrEmpty(device.DeviceSerialNumber);
            var isDeviceFirmwareMetadataAvailable =  !String.IsNullOrEmpty(device.PelnonoOtaSwAuthorizedGroupABC) && !String.IsNullOrEmpty(device.DeviceSerialNumber) &&!String.IsNullOrEmpty(device.SwVersionGroupABC);
            DateTime? currentTime = DateTime.Now;

            // TimeSpan.Days counts whole days, so the date condition needs two full days since the
            // last update; for example, 1 day 23 hours gives 1. Either that or available metadata
            // is enough, but a serial number is required in both cases.
            if ((((currentTime.Value - iviewModel.LastFirmwareUpdateDateTime.Value).Days > 1)| isDeviceFirmwareMetadataAvailable) && isDeviceSerialAvailable)
            {
                StartDispatcherTimerFirmwareUpdateChecker();
            }
        }

        /// <summary>
        /// Starts the periodic timer that resets the device update counter.
        /// </summary>
        public void StartTimerRememberDeviceFirmwareUpdater()
        {
            if (_mDispatcherTimer == null)
            {
                _mDispatcherTimer = new DispatcherTimer();
            }

            // The interval is 0 hours, 60 minutes and 30 seconds, that is, one hour and thirty
            // seconds.
            _mDispatcherTimer.Interval = new TimeSpan(0, 60, 30);

            // Each call adds another subscription to the same timer, so the handler runs once per
            // subscription on every tick.
            _mDispatcherTimer.Tick += dispatcherTimer_Tick;

            _mDispatcherTimer.Start();
        }


        public void StartTimerUploadErrorLogFiles()
        {
            var viewmodel = DialogUiState.ViewModel;
            var now = DateTime.Now;

            try
            {
                // This only arms the delayed upload; the upload itself runs later on the timer
                // tick, which logs its own errors.
                HelperFcnUploadDraveLioErrorLogFiles();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("StartTimerUploadErrorLogFiles(2)",ex);
            }
        }

        public void TimerCleanUpAppDirectories(int delaySecond)
        {
        }



        public void UploadLocalLogFilesToAzureCloudHelperFunctionalities(IDraveLioProViewModel iviewModel)
        {

        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">
        /// Name of the changed property.
        /// </param>
        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Number firmware-download  of device started
        /// reset counter number of times  - device already started new dispatcher Timer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var viewmodel = DialogUiState.ViewModel;

            // Sets the run counter back to zero once per timer period.
            viewmodel.CountAlreadyRunDeviceUpdate = 0;
        }

        #region Dispatcher Timers

        private void HelperFcnUploadDraveLioErrorLogFiles()
        {
            try
            {
                // When offline, no timer is created and nothing is uploaded, and there is no retry
                // here.
                bool isConnected = AppDataContext.IsConnectedToInternet();

                //if no internet connection => return
                if (!isConnected)
                {
                    return;
                }

                _mTimerErrorReporting = new DispatcherTimer();
                // The upload starts 180 seconds, three minutes, after the request.
                _mTimerErrorReporting.Interval = new TimeSpan(0, 0, 180);
                _mTimerErrorReporting.Tick += async ( sender2,  eargs2) =>
                {
                    // The timer is stopped first so the async upload runs once per request and the
                    // timer does not tick again while the upload is awaited.
                    _mTimerErrorReporting.Stop();
                    _mTimerErrorReporting.Tick -= delegate (object sender3, EventArgs eargs3)
                    {
                    };

                    try
                    {
                        // These three calls run before the upload service is resolved. An
                        // exception from them or from the upload is logged and ends this attempt.
                        ErrorReporting.GetAccessKeys();
                        ErrorReporting.GetClientSecrets();
                        ErrorReporting.GetBucketName();

                        _amazonSevice = DialogIoc.Instance.Resolve<IAmazonS3ClientService>();
                        await _amazonSevice.UploadLocalFileAndDeleteAfterSuccessToAmazonBucketAsync();
                    }
                    catch (Exception ex2)
                    {
                        BrarerixLogger.LogBook.LogEntry("HelperFcnUpload(102)", ex2);
                    }
                };

                _mTimerErrorReporting.Start();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("HelperFcnUpload(101)", ex);
            }
        }

        private void m_dispatcherTimerFirmwareUpdate_Tick(object sender, EventArgs e)
        {
            var viewModel = DialogUiState.ViewModel;

            viewModel.AdditonnalMessageTag = "FIRMWARE_FROM_START";

            // The firmware tab command works on the UI, so from a background thread it is queued
            // with BeginInvoke instead of being run directly.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    DialogUiState.CommandTabControlFirmwareUpdate(viewModel, true);
                }));
            }
            else
            {
                DialogUiState.CommandTabControlFirmwareUpdate(viewModel, true);
            }

            // Detaching and stopping after one tick makes this a one-shot check; a later call to
            // StartDispatcherTimerFirmwareUpdateChecker re-arms it.
            _mDispatcherTimerFirmwareUpdate.Tick -= m_dispatcherTimerFirmwareUpdate_Tick;

            _mDispatcherTimerFirmwareUpdate.Stop();
        }

        private void m_TimerCleanUp_Tick(object sender, EventArgs e)
        {
            // A failure to re-enable the project tree view is logged and does not stop the
            // directory cleanup that follows.
            try
            { DialogViewsState.SetControlEnableOrDisable(DialogViewsState.CH17Views.TreeViewProjectsUI, true); }
            catch (Exception ex1)
            {
                BrarerixLogger.LogBook.LogEntry("m_TimerCleanUp(2)", ex1);
            }

            var viewModel = DialogUiState.ViewModel;
            viewModel.CleanUpSolutionMainDirectories();

            // Detached and stopped so the cleanup runs once per arming.
            _mTimerCleanUp.Tick -= m_TimerCleanUp_Tick;

            _mTimerCleanUp.Stop();

            if (viewModel == null)
            {
                return;
            }

            viewModel.SetProjectAsCurrentlySelected();
        }

        /// <summary>
        /// Dispatchers the timer firmware update tick.
        /// </summary>
        private void StartDispatcherTimerFirmwareUpdateChecker()
        {
            // The firmware tab opens ten seconds after the check is armed.
            int iDelaySeconds = 10;

            // The handler is added on each arming and removed by the tick itself, so each pending
            // check has one subscription.
            _mDispatcherTimerFirmwareUpdate.Tick += m_dispatcherTimerFirmwareUpdate_Tick;
            _mDispatcherTimerFirmwareUpdate.Interval = new TimeSpan(0, 0, iDelaySeconds);
            _mDispatcherTimerFirmwareUpdate.Start();
        }

        #endregion Dispatcher Timers
    }
}
