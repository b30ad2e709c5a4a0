using DraveLio.Core.Resources;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixChartModel;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.UIs.Interfaces;
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Handles the main content UI at the end of the firmware update workflow
    /// and shows the related notifications to the user.
    /// </summary>  
    public class BrarerixProjectMainContentUIHelper
    {
        /// <summary>
        /// Shortcut to fast access of the CH17Service method parameters
        /// </summary>
        private static IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }

        /// <summary>
        /// Called when the Firmware Update process has terminated by:
        /// <list type="bullet">
        /// <item>
        ///     User's selection according to the DialogBox_Choose_Jump_In_BootloaderMode()
        /// </item>
        /// <item>
        ///     Update has been performed and completed successfully
        /// </item>
        /// </list>
        /// </summary>
        public static void HandleEventFirmwareUpdateTerminated()
        {
            // Work that touches the ribbon bar and tab control has to run on the UI thread, so a
            // call from a background thread is queued there with BeginInvoke and returns before
            // the update is done.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(() =>
                {
                    UpdateTabControlProperties();
                });
            }
            else
            {
                UpdateTabControlProperties();
            }
        }

        /// <summary>
        /// Enables the ribbon bar, the main tab control and all of its open TabItem pages.
        /// </summary>
        private static void UpdateTabControlProperties()
        {
            // Always update the ribbonBar for old views
            DialogViewsState.CH17Views.RibbonBarUI.IsEnabled = true;
            // The ribbon bar and tab control are enabled before the pages, so the whole main UI
            // can be used again once this method returns.
            DialogViewsState.CH17Views.TabControlMainUI.IsEnabled = true;

            foreach (var item in DialogViewsState.CH17Views.TabControlMainUI.Items)
            {
                // Only closeable tab items are re-enabled; any other kind of item in the tab
                // control keeps its current state.
                if (item is UIs.Interfaces.Views.CloseableBrarerixTabItem tabItem)
                {
                    tabItem.IsEnabled = true;

                    // A page whose content is not a UserControl has only its tab item enabled; its
                    // content is left as it is.
                    var control = tabItem.Content as UserControl;
                    if (control != null)
                    {
                        control.IsEnabled = true;
                    }
                }

            }
        }

        /// <summary>
        /// Handler in charge of notify to the user that the firmware update has been downloaded via internet
        /// </summary>
        public static void OpenToastNotificationForFirmwareUpdate(DraveLioProViewModel ViewModel)
        {
            // We return if there is no message to notify
            if (string.IsNullOrEmpty(ViewModel.AdditonnalMessageTag))
                return;

            // An unrecognised tag is shown as its own title together with the default text, so
            // every non-empty tag still produces a notification.
            var notificationTitle = ViewModel.AdditonnalMessageTag;
            const string notificationType = "data_download";
            string notificationText = Core.Resources.Resources.TextUsbDataExportMessage; // Set default notification text

            if (ViewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_UPDATE")
            {
                notificationTitle = Core.Resources.Resources.TextDeviceUpdateTitle;
                notificationText = Core.Resources.Resources.TextDeviceUpdateText;
            }
            else if (ViewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_UPGRADE")
            {
                notificationTitle = Core.Resources.Resources.TextDeviceUpgradeTitle;
                notificationText = Core.Resources.Resources.TextDeviceUpgradeText;
            }
            else if (ViewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_OK")
            {
                notificationTitle = Core.Resources.Resources.TextDeviceUpgradeTitle;
                notificationText = Core.Resources.Resources.TextDeviceUpgradeText;
            }
            else if (ViewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_TASK_ABORTED")
            {
                notificationTitle = Core.Resources.Resources.TextTextFirmwareTaskAbortedTitle;
                notificationText = Core.Resources.Resources.TextTextFirmwareTaskAbortedMessage;
            }
            else if (ViewModel.AdditonnalMessageTag == "UNABLE_TO_LOAD_MOTFILES")
            {
                notificationTitle = Core.Resources.Resources.TextLoadMotFilesTitle;
                notificationText = Core.Resources.Resources.TextLoadMotFilesMessage;
            }
            else if (ViewModel.AdditonnalMessageTag == "CAN_NOT_LOAD_MOTFILES")
            {
                notificationTitle = Core.Resources.Resources.TextTitleFailedUnableToLoadMotFiles;
                notificationText = Core.Resources.Resources.TextDescriptionFailedUnableToLoadMotFiles;
            }
            else if (ViewModel.AdditonnalMessageTag == "SERVER_NO_REACHABLE")
            {
                // The connectivity check only chooses the detail text; the title stays the same in
                // both branches.
                if (AppDataContext.IsConnectedToInternet())
                {
                    notificationTitle = Core.Resources.Resources.TextServerIsNotReachable;
                    notificationText = Core.Resources.Resources.TextServerNotReachableDetails02;
                }
                else
                {
                    notificationTitle = Core.Resources.Resources.TextServerIsNotReachable;
                    notificationText = Core.Resources.Resources.TextServerNotReachableDetails;
                }
            }

            // Reset the NotificationTag to blank
            ViewModel.AdditonnalMessageTag = "";
            ViewModel.TextStatusBarMessage = notificationText;
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(notificationType, notificationText, notificationTitle, 
                AppDataContext.TOAST_DURATION_MS); 
        }

        /// <summary>
        /// This event raises if the selectd device failed to respond to the firmware loader.
        /// </summary>
        /// <param name="viewModel">viewmodel to get the message code</param>
        public static void OpenToastNotificationIfBootloaderModeFailed(DraveLioProViewModel viewModel)
        {
            // Unlike the firmware update handler, an empty tag is not filtered out here and the
            // tag is not cleared, so every call shows a notification.
            var notificationTitle = viewModel.AdditonnalMessageTag;
            const string notificationType = "failed_bootloader";
            string notificationText = Core.Resources.Resources.TextUsbDataExportMessage; // Set default notification text
            if (viewModel.AdditonnalMessageTag == "FAILED_FIRMWARE_BOOTLOADER")
            {
                notificationTitle = Core.Resources.Resources.TextDeviceBootloaderModeFailedTitle;
                // The text is blanked first, so a formatting or device lookup failure leaves an
                // empty message rather than the default text.
                notificationText = "";
                try
                {
                    // This resolves the service and reads the currently selected device; a missing
                    // device or a bad format string throws and is caught below.
                    notificationText = string.Format(Core.Resources.Resources.TextDeviceBootloaderModeFailedMessage, 
                     Service.CurrentSelectedDeviceItem.DeviceSerialNumber );
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("open_notification(007CAC40)", e);
                    // Suppress the exception from this point.
                }
                
            }

            viewModel.TextStatusBarMessage = notificationText;
            // The status bar and the notification always show the same text, even when it is
            // empty.
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(notificationType, notificationText, notificationTitle, AppDataContext.TOAST_DURATION_MS); 
        }

    }
}
