/*
 * Lets the user pick a connected CH17 device from a list and flash its firmware, then reports the
 * result in a toast notification. The constructor builds the view model and listens for changes to
 * the service's connected-device collection. Each change, and each load, starts a 300 ms
 * dispatcher timer whose two ticks set the list's selected index from the service. Loading
 * subscribes to the service's settings-deciphered event, which refreshes the selected device's
 * connection status on the UI thread, and unloading removes that subscription.
 */
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.UIs.Interfaces;
using DraveLio.Model.App;
using DraveLio.UIs.Interfaces.Controls;
using DraveLio.Communication;
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DraveLio.Core.UserControls.Library.BrarerixCh17Device
{
    /// <summary>
    /// Interaction logic for Ch17DeviceFirmWareUpdateUI.xaml
    /// </summary>
    public partial class Ch17DeviceFirmWareUpdateUI : UserControl
    {
        /// <summary>
        /// Counts ticks since the timer was last started; it is reset to 0 when the timer stops on
        /// the second tick.
        /// </summary>
        int counterTimer;
        private Ch17DeviceFirmWareUpdateUIViewModel m_ViewModel;
        /// <summary>
        /// One timer instance is reused by every start, so each start only changes its interval,
        /// handler and running state.
        /// </summary>
        private DispatcherTimer m_dispatcherTimer = new DispatcherTimer();

        public Ch17DeviceFirmWareUpdateUI(IDraveLioProViewModel mainViewModel)
        {
            // Required to initialize variables
            InitializeComponent();
            try
            {
                ViewModel = new Ch17DeviceFirmWareUpdateUIViewModel();
                DataContext = ViewModel;
                if (ViewModel?.CH17DevicesService?.ConnectedCh17Hydromettes != null)
                {
                    // Removing before adding keeps this handler from being attached twice to the
                    // same collection.
                    ViewModel.CH17DevicesService.ConnectedCh17Hydromettes.CollectionChanged -= RecentlyConnectedDevices_CollectionChanged;
                    ViewModel.CH17DevicesService.ConnectedCh17Hydromettes.CollectionChanged += RecentlyConnectedDevices_CollectionChanged;
                }
            }
            catch (Exception ex)
            {
                BrarerixApp.Logbook.LogEntry("DeviceFirmWareUpdateUI(101).", ex);
            }
        }

        /// <summary>
        /// Registered without metadata, so its default value is 0.0.
        /// </summary>
        public double ActualWidthListView
        {
            get { return (double)GetValue(ActualWidthListViewProperty); }
            set { SetValue(ActualWidthListViewProperty, value); }
        }
        public static readonly DependencyProperty ActualWidthListViewProperty =
       DependencyProperty.Register("ActualWidthListView", typeof(double), typeof(Ch17DeviceFirmWareUpdateUI));

        /// <summary>
        /// The as cast gives null when the application is not a BrarerixCH17Application.
        /// </summary>
        public BrarerixCH17Application BrarerixApp => MainViewModel.BrarerixApp as BrarerixCH17Application;
        /// <summary>
        /// Read through ViewModel, so it and BrarerixApp need ViewModel to be set before use.
        /// </summary>
        public DraveLioProViewModel MainViewModel => ViewModel.MainViewModel;
        public Ch17DeviceFirmWareUpdateUIViewModel ViewModel
        {
            get { return m_ViewModel; }
            private set { m_ViewModel = value; }
        }

        /// <summary>
        /// Each access calls Resolve again, so every use of Service goes through the container.
        /// </summary>
        private IHydrometteCH17Service Service { get => DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }

        #region Private Methods
        private void btnToolTipUpdateFirmware_Loaded(object sender, RoutedEventArgs e)
        {
            IBrarerixDevice selectedItem = Service.CurrentSelectedDeviceItem;
            if (selectedItem != null)
            {
                var DescrptionTooltip = selectedItem.FirmwareCaption + " - " + selectedItem.DeviceSerialNumber;
                var firmWareImagePath = selectedItem.FirmwareImagePath;
                // The converter is called directly with null target type, parameter and culture;
                // the result is null if it is not a string.
                var needToupdateOrUpgrade = new ConverterNeedToUpdateOrUpgradeText().Convert(selectedItem, null, null, null) as string;

                btnToolTipUpdateFirmware.ImagePath = firmWareImagePath;
                btnToolTipUpdateFirmware.TitleToolTip = DescrptionTooltip;
                btnToolTipUpdateFirmware.DescriptionToolTip = needToupdateOrUpgrade;
            }
        }
        /// <summary>
        /// Flashes the selected device when an update is there, and tells how it ended.
        /// </summary>
        private async void btnServiceUpdater_Click(object sender, RoutedEventArgs e)
        {
            var selectedItem = Service.CurrentSelectedDeviceItem;
            // These defaults remain when a device is selected but IsAnUpdateOrUpGradeAvailable is
            // false, so the toast says no update is available.
            var title = Core.Resources.Resources.TextCh17FirmwareNoUpdateAvailableHeader;
            var message = Core.Resources.Resources.TextCh17FirmwareNoUpdateAvailableContent;
            try
            {
                if (selectedItem == null)
                {
                    title = Core.Resources.Resources.TextCh17FirmwareNoDeviceSelectedHeader;
                    // Formatting with an empty string fills the text's placeholder with nothing.
                    message = string.Format(Core.Resources.Resources.TextCh17FirmwareNoDeviceSelectedContent, "");
                }
                else if (selectedItem.IsAnUpdateOrUpGradeAvailable && !selectedItem.IsDeviceConnected)
                {
                    title = Core.Resources.Resources.TextDeviceUpdateTitle;
                    message = Core.Resources.Resources.TextDeviceIsNotConnectedMessage;
                }
                else if (selectedItem.IsAnUpdateOrUpGradeAvailable)
                {
                    // The button stays disabled while the update is awaited, which prevents a
                    // second flash from starting; the finally block re-enables it on every path.
                    btnServiceUpdater.IsEnabled = false;
                    var isUpdated = await Service.UpdateFirmwareOfSelectedDeviceAsync();
                    // A false result gets the same aborted texts as an exception.
                    title = isUpdated ? Core.Resources.Resources.TextCh17FirmwareUpdateSuccessfullHeader : Core.Resources.Resources.TextTextFirmwareTaskAbortedTitle;
                    message = isUpdated ? Core.Resources.Resources.TextCh17FirmwareUpdateSuccessfullContent : Core.Resources.Resources.TextTextFirmwareTaskAbortedMessage;
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("btnServiceUpdater_Click(CH17)", ex);
                title = Core.Resources.Resources.TextTextFirmwareTaskAbortedTitle;
                message = Core.Resources.Resources.TextTextFirmwareTaskAbortedMessage;
            }
            finally
            {
                btnServiceUpdater.IsEnabled = true;
            }
            // Runs after the finally block, so a toast is shown for every outcome, including no
            // selection and no update.
            DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("firmware_update", message, title, AppDataContext.TOAST_DURATION_MS);
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            counterTimer++;
            try
            {
                // The index is read before the stop check, so both ticks apply it. For example,
                // tick one gives counter 1 and keeps running; tick two gives counter 2, stops the
                // timer and resets the counter.
                int selectedIndex = ViewModel.CH17DevicesService.GetIndexRecentlyConnectedDevice();
                // devices may be more after few clicks.
                if (counterTimer > 1)
                {
                    // stop timer
                    m_dispatcherTimer.Tick -= dispatcherTimer_Tick;
                    m_dispatcherTimer.Stop();
                    counterTimer = 0;
                }

                // If the call comes from a background thread, the selection change is posted to
                // the UI thread, because the list view can only be touched there.
                if (AppDataContext.IsCallingThreadInBackGround() == true)
                    AppDataContext.BeginInvoke(new Action(() => UpdateListDevice(selectedIndex)));
                else
                    UpdateListDevice(selectedIndex);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("dispatcher_timer(501XAX)", ex);
            }
        }


        /// <summary>
        /// Initiate a 300 mS timer to update the selected index of the list view control.
        /// The timer is stopped after the second tick.
        /// </summary>
        private void StartTimerForUpdatingDataContextObject()
        {
            // 300 ms between ticks; with the stop on the second tick, the selection is set about
            // 300 ms and 600 ms after the start.
            m_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            m_dispatcherTimer.Tick += dispatcherTimer_Tick;
            m_dispatcherTimer.Start();
        }


        private void UpdateListDevice(int selectedIndex)
        {
            if (listviewListeOfDevices.Items.Count > 0)
            {
                if (selectedIndex < 0)
                {
                    // Setting -1 first makes the move to 0 a real selection change even if item 0
                    // was already selected, so selection handlers run again.
                    listviewListeOfDevices.SelectedIndex = -1;
                    listviewListeOfDevices.SelectedIndex = 0;
                }
                else
                {
                    // The index is applied as given; only negative values are handled specially.
                    listviewListeOfDevices.SelectedIndex = selectedIndex;
                }
            }
        }



        /// <summary>
        ///  update the state of the connection of device with the hoster
        /// </summary>
        private void UpdateDeviceConnectionStatus()
        {
            // Nothing happens on an empty list or when the service has no selected device.
            if (listviewListeOfDevices.Items.Count > 0 
                && Service.CurrentSelectedDeviceItem != null)
            {
                // The guard checks the service's selected device, but the view model is given
                // MainViewModel's selected device.
                ViewModel?.UpdateDeviceStatus(MainViewModel.CurrentSelectedDeviceItem);
            }
        }

        #endregion

        #region Events
        private void OnInitializedLoaded()
        {
            try
            {
                // Without a view model, the settings event is not subscribed.
                if (ViewModel == null)
                    return;

                Service.PelnonoUsbDevSettingsDeciphered += BrarerixApp_PelnonoUsbDevSettingsDeciphered;
            }
            catch (Exception ex)
            {
                BrarerixApp.Logbook.LogEntry("DeviceFirmWareUpdateUI(101).", ex);
            }
        }



        /// <summary>
        /// update the state of the connection of device.
        /// </summary>
        private void BrarerixApp_PelnonoUsbDevSettingsDeciphered(object sender, UsbDev32InfosEventArgs e)
        {
            // The event can arrive off the UI thread, so the status update is posted to the
            // dispatcher in that case.
            if (AppDataContext.IsCallingThreadInBackGround() == true)
                AppDataContext.BeginInvoke(new Action(() => UpdateDeviceConnectionStatus()));
            else
                UpdateDeviceConnectionStatus();
        }


        /// <summary>
        /// check timer every time when the collection is changed.
        /// </summary> 
        private void RecentlyConnectedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every add, remove or reset in the collection starts the timer again, so the
            // selection follows the newly connected device.
            StartTimerForUpdatingDataContextObject();
        }
        #endregion
        #region OverrideMethods
        /// <summary>
        /// Order: subscribe to the settings event first, then hide the busy indicator, then start
        /// the timer that selects a device.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            OnInitializedLoaded();
            DialogViewsState.DisableRadBusyIndicator();
            StartTimerForUpdatingDataContextObject();
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Balances the subscription made on load; the collection-changed handler from the
            // constructor stays attached.
            Service.PelnonoUsbDevSettingsDeciphered -= BrarerixApp_PelnonoUsbDevSettingsDeciphered;

        }

        #endregion
    }
}
