/*
 * Holds two parts of the main window's status area: a static helper that turns view-model message
 * tags into toast notifications and re-enables the ribbon bar and main tab control after a
 * firmware update ends, and the StatusBar control. The toast methods read the pending tag from the
 * shared DraveLioProViewModel. They pick a localized title and text, copy the text into the status
 * bar message, and then show the toast. The firmware-terminated handler queues its control updates
 * through AppDataContext.BeginInvoke when it is called from a background thread. The StatusBar
 * control uses its own StatusBarViewModel as its data context.
 */
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library;
using DraveLio.Extension.ServiceAccess;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class BrarerixProjectMainContentUiHelper
    {
        /// <summary>
        /// The service is resolved from the container on each access rather than cached. It is used
        /// only to read the serial number of the currently selected device.
        /// </summary>
        private static IHydrometteCH17Service Service => DialogIoc.Instance
                                                     .Resolve<IHydrometteCH17Service>();       

        /// <summary>
        /// Can be called from any thread. Off the UI thread, the re-enable work is handed to
        /// AppDataContext.BeginInvoke. On the UI thread, it runs directly.
        /// </summary>
        public static void HandleEventFirmwareUpdateTerminated()
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    UpdateTabControlProperties();
                }));
            }
            else
            {
                UpdateTabControlProperties();
            }
        }

        public static void OpenToastNotificationForFirmwareUpdate(DraveLioProViewModel viewModel)
        {
            // With no pending tag there is nothing to show, and the status bar text stays as it
            // is.
            if(string.IsNullOrEmpty(viewModel.AdditonnalMessageTag))
            {
                return;
            }
            // An unrecognized tag still produces a toast, with the raw tag as the title and the
            // USB data export text as the message.
            string type = viewModel.AdditonnalMessageTag;
            string data123 = "data_download";
            string message = Resources.TextUsbDataExportMessage;
            if (viewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_UPDATE")
            {
                type = Resources.TextDeviceUpdateTitle;
                message = Resources.TextDeviceUpdateText;

            }
            else if (viewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_UPGRADE")
            {
                type = Resources.TextDeviceUpgradeTitle;
                message = Resources.TextDeviceUpgradeText;
            }
            else if (viewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_OK")
            {
                type = Resources.TextDeviceUpgradeTitle;
                message = Resources.TextDeviceUpgradeText;
            }
            else if (viewModel.AdditonnalMessageTag == "DEVICE_FIRMWARE_TASK_ABORTED")
            {
                type = Resources.TextTextFirmwareTaskAbortedTitle;
                message = Resources.TextTextFirmwareTaskAbortedMessage;
            }
            else if (viewModel.AdditonnalMessageTag == "UNABLE_TO_LOAD_MOTFILES")
            {
                type = Resources.TextLoadMotFilesTitle;
                message = Resources.TextLoadMotFilesMessage;
            }
            else if (viewModel.AdditonnalMessageTag == "CAN_NOT_LOAD_MOTFILES")
            {
                type = Resources.TextTitleFailedUnableToLoadMotFiles;
                message = Resources.TextDescriptionFailedUnableToLoadMotFiles;
            }
            else if (viewModel.AdditonnalMessageTag == "SERVER_NO_REACHABLE")
            {
                // Both branches use the same title. Only the details text depends on whether an
                // internet connection is reported.
                if(AppDataContext.IsConnectedToInternet())
                {
                    type = Resources.TextServerIsNotReachable;
                    message = Resources.TextServerNotReachableDetails02; 
                }
                else
                {
                    type = Resources.TextServerIsNotReachable;
                    message = Resources.TextServerNotReachableDetails;
                }               
            }
            
            // The tag is cleared before the toast is shown, so a repeated call for the same event
            // stops at the empty check.
            viewModel.AdditonnalMessageTag = "";
            viewModel.TextStatusBarMessage = message;
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(data123, message, type, AppDataContext.TOAST_DURATION_MS);
        }

        /// <summary>
        /// This method has no empty-tag check and leaves the tag unchanged. Any tag other than
        /// FAILED_FIRMWARE_BOOTLOADER yields a toast with the raw tag as the title and the USB
        /// export text as the message.
        /// </summary>
        public static void OpenToastNotificationIfBootloaderModeFailed(DraveLioProViewModel viewModel)
        {
            string type = viewModel.AdditonnalMessageTag;
            string data123 = "failed_bootloader";
            string message = Resources.TextUsbDataExportMessage;

            if (viewModel.AdditonnalMessageTag == "FAILED_FIRMWARE_BOOTLOADER")
            {
                type = Resources.TextDeviceBootloaderModeFailedTitle;
                message = "";

                // Resolving the service, reading the selected device or formatting can throw. If
                // so, the exception is logged and the toast shows the bootloader title with an
                // empty message.
                try
                {
                    message = string.Format(Resources.TextDeviceBootloaderModeFailedMessage, Service.CurrentSelectedDeviceItem.DeviceSerialNumber);
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("open_notification(007CAC40)", ex);
                }               
            }

            viewModel.TextStatusBarMessage = message;
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(data123, message, type, AppDataContext.TOAST_DURATION_MS);
        }

        #region private method
        private static void UpdateTabControlProperties()
        {
            var ribbonBar = DialogViewsState.CH17Views.RibbonBarUI;
            var tabControlMainUI = DialogViewsState.CH17Views.TabControlMainUI;

            // In WPF, a child of a disabled container stays disabled whatever its own flag says.
            // So the ribbon bar and tab control must be enabled for the tab items to respond.
            ribbonBar.IsEnabled = true;
            tabControlMainUI.IsEnabled = true;

            // Only CloseableBrarerixTabItem entries are re-enabled. Other tab items keep their
            // current state, and their content is enabled only when it is a UserControl.
            for (int i = 0; i < tabControlMainUI.Items.Count; i++)
            {
                if (tabControlMainUI.Items[i] is CloseableBrarerixTabItem tabItem)
                {
                    tabItem.IsEnabled = true;
                    if (tabItem.Content is System.Windows.Controls.UserControl userControl)
                    {
                        userControl.IsEnabled = true;
                    }
                }
            }
        }
        #endregion

    }

    public partial class StatusBar : System.Windows.Controls.UserControl
    {
        public StatusBarViewModel StatusViewModel { get; private set; }

        public StatusBar()
        {
            InitializeComponent();

            // Callers get the view model through a read-only property, so code and bindings share
            // this one instance for the control's lifetime.
            StatusViewModel = new StatusBarViewModel();

            this.DataContext = StatusViewModel;

            // Visibility is decided once, on load. If MainViewModel is null or the workspace
            // changes later, the progress area keeps its collapsed default. As in
            // BrarerixStatusBar, the progress shows in every workspace but the main view.
            this.Loaded += (sender, args) =>
            {
                if (AppDataContext.MainViewModel != null && AppDataContext.MainViewModel.CurrentWorkspaceView != Interfaces.V1.Enums.EDialogWorkspace.MainWorkspaceView)
                {
                    gridProgressBar.Visibility = Visibility.Visible;
                }
            };
        }
        /// <summary>
        /// A menu entry runs the command its Tag is bound to; the selection is cleared so the same
        /// entry can be chosen again.
        /// </summary>
        private void ComboBoxMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox comboBox && comboBox.SelectedItem is FrameworkElement item)
            {
                // Setting the index to -1 raises SelectionChanged again. On that second pass
                // SelectedItem is null, the pattern check fails, and no command runs twice.
                comboBox.SelectedIndex = -1;
                // The command is executed with a null parameter. If CanExecute returns false, the
                // entry does nothing.
                if (item.Tag is ICommand command && command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
        }

        private void BrarerixStatusBar_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
           
            // Only administrators get a response. Both the status bar message and a warning box
            // report the maximum sent record length.
            if (AppDataContext.MainViewModel.IsAdministrator)
            {
                AppDataContext.MainViewModel.TextStatusBarMessage = "maximum sent length: " + AppDataContext.MaximumSentRecordLength;
                MessageBoxExit.ShowWarning("Received Mesasge: " + AppDataContext.MaximumSentRecordLength, DialogViewsState.MainWindow, AppDataContext.MaximumSentReceived);
            }
        }
    }
}
