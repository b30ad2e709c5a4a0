/*
 * Shows one tray notification per tick for the connected CH17 devices whose firmware status is
 * upgrade or update, walking the device list by index. StartDeviceFirmwareSystemNotification sets
 * the tick interval and starts polling. Each tick shows the device at IndexRecent and advances the
 * index until it passes the device count; then the timer is detached and stopped. A device with
 * any other status produces no notification but still uses up a tick.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model.Devices;
using DraveLio.UIs.Interfaces;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.Controller
{
    /// <summary>
    /// Shows a systray icon for a possible firmware version
    /// update
    /// </summary>
    internal class SystemTrayNotificationFirmwareHelper
    {
        /// <summary>
        /// Position in the connected device list for the next tick; it starts at zero and only the
        /// tick handler increases it.
        /// </summary>
        internal int IndexRecent = 0;

        private readonly DispatcherTimer _mTimerPollingFirmwareNotification = new DispatcherTimer();

        private IHydrometteCH17Service Service => DraveLio.Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        public void StartDeviceFirmwareSystemNotification(int duration)
        {
            _mTimerPollingFirmwareNotification.Tick += m_timerPollingFirmwareNotification_Tick;
            // The duration is in seconds and becomes the gap between consecutive device
            // notifications.
            _mTimerPollingFirmwareNotification.Interval = new TimeSpan(0, 0, duration);
            _mTimerPollingFirmwareNotification.Start();
        }

        /// <summary>
        /// AfterFirmwareUpdate
        /// showed toast until  all devices where checked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void m_timerPollingFirmwareNotification_Tick(object sender, EventArgs e)
        {
            var viewModel = DialogUiState.ViewModel;

            ShowNewBrarerixDeviceFirmwareSystemIconNotification(viewModel, this.IndexRecent);

            // Polling stops only once the index exceeds the count. With two devices, ticks run at
            // indexes 0, 1, 2 and 3: two notifications, then two ticks that show nothing, stopping
            // on the fourth.
            if (this.IndexRecent > Service.ConnectedCh17Hydromettes.Count)
            {
                this.StopDeviceFirmwareSystemNotification();
            }
            else
            {
                this.IndexRecent++;
            }
        }

        private void ShowNewBrarerixDeviceFirmwareSystemIconNotification(DraveLioProViewModel viewModel, int index)
        {
            if (viewModel == null || viewModel.BrarerixApp == null || Service.ConnectedCh17Hydromettes == null)
            {
                return;
            }

            int counter =Service.ConnectedCh17Hydromettes.Count;

            if (counter == 0)
            {
                return;
            }
            // Guards the list access when the index has moved past the end or the list has shrunk
            // between ticks.
            if (index >= counter)
            {
                return;
            }
            var device =Service.ConnectedCh17Hydromettes[index] as BrarerixDevice;
            // The serial number is the suffix of the notification identifier, so each device and
            // status gets its own notification key.
            string header = device.DeviceSerialNumber;
            string titleUpgrade = Resources.TextFirmwareUpgradeAvailable;
            string titleUpdate = Resources.TextFirmwareUpdateAvailable;

            if (device.CurrentFirmwareStatus == EFirmwareDeviceStatus.FirmwareVersionUpgrade)
            {
                // The format arguments are the serial number, the current version followed by the
                // group version in parentheses, and OloFirmwareVersionNbr.
                string strText = string.Format(Resources.TextFirmwareUpgradeRecentlyText, device.DeviceSerialNumber, device.SwCurrentVersionNo + " - ("+ device.SwVersionGroupABC+")", device.OloFirmwareVersionNbr);
                string identifier = "upgrade_" + header;

                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(identifier, strText, titleUpgrade, AppDataContext.TOAST_DURATION_MS);
            }
            else if (device.CurrentFirmwareStatus == EFirmwareDeviceStatus.FirmwareVersionUpdate)
            {
                string strText = string.Format(Resources.TextFirmwareUpdateRecentlyText, device.DeviceSerialNumber, device.SwCurrentVersionNo +" - ("+ device.SwVersionGroupABC+")", device.OloFirmwareVersionNbr);
                string identifier = "update_" + header;

                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(identifier,strText , titleUpdate, AppDataContext.TOAST_DURATION_MS);
            }
        }

        private void StopDeviceFirmwareSystemNotification()
        {
            _mTimerPollingFirmwareNotification.Tick -= m_timerPollingFirmwareNotification_Tick;

            _mTimerPollingFirmwareNotification.Stop();
        }
    }
}
