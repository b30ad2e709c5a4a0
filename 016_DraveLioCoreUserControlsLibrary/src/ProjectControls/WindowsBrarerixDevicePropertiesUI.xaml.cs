/*
 * Shows a dialog window with the properties of the CH17 device used for the solution. On load, if
 * the USB device is connected, it sends one device-properties command. When the device service
 * reports a connect or disconnect, a one-shot timer fires after 55 ms and rebinds the device form
 * to the service's current device. Closing the window unsubscribes that handler and stops the
 * timer.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Events.Devices;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using System;
using System.Windows;
namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    ///    Only for Windows
    /// </summary>
    public partial class WindowsBrarerixDevicePropertiesUI : Window
    {
        private DraveLioProViewModel viewModel;
        /// <summary>
        /// The given view model becomes the window's DataContext; the device service is subscribed
        /// to only when it has an application.
        /// </summary>
        public WindowsBrarerixDevicePropertiesUI(DraveLioProViewModel viewModel)
        {
            this.InitializeComponent();
            this.viewModel = viewModel;
            this.DataContext = this.viewModel;
            if (this.viewModel?.BrarerixApp != null)
            {
                // This handler is removed when the window closes, so the service does not keep this
                // window reachable afterwards.
                Service.Ch17DeviceDisconnectedOrConnected += this.BrarerixApp_Ch17DeviceDisconnectedOrConnected;
                this.Closed += (object sender, EventArgs args) =>
                {
                    Service.Ch17DeviceDisconnectedOrConnected -= this.BrarerixApp_Ch17DeviceDisconnectedOrConnected;
                    this.m_dispatcherTimer.Stop();
                };
            }

            this.Loaded += async (object sender, RoutedEventArgs args) =>
            {
                var brarerixApp = (AppDataContext.MainViewModel as DraveLioProViewModel).BrarerixApp;
                // The properties query is sent only when a CH17 USB device is reported connected;
                // otherwise the form shows whatever the service already holds.
                if (Service.DeviceManager.IsCH17UsbDeviceConnected == true)
                {
                    var usbService = DialogIoc.Instance.Resolve<Communication.IHydrometteUSBComService>();
                    var commands = new System.Collections.Generic.List<Interfaces.V1.ComUSB.IRecordCmd>();
                    var cmd = LibUsbCom.CommandFactoryGroup3.GetDevicePropertiesSingleCmd_3_2();
                    commands.Add(cmd);
                    await usbService.SendCommandsToHydrometteCH17Async(commands);
                }
            };
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private IHydrometteCH17Service Service
        {
            get
            {
                return DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }


        /// <summary>
        /// One-shot timer; its Tick handler is attached per device event and removed on the first
        /// tick.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_dispatcherTimer = new System.Windows.Threading.DispatcherTimer();

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The handler detaches itself and stops the timer, so each device event gives
                // exactly one refresh.
                this.m_dispatcherTimer.Tick -= this.dispatcherTimer_Tick;
                m_dispatcherTimer.Stop();
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(() =>
                    {
                        // Clearing DataContext first makes the bindings re-read even when the
                        // current device is the same object as before.
                        this.deviceFormView.DataContext = null;
                        this.deviceFormView.DataContext = (Service.CurrentDeviceUsedForSolution);
                    });
                    return;
                }

                this.deviceFormView.DataContext = null;
                this.deviceFormView.DataContext = (Service.CurrentDeviceUsedForSolution);
            }
            catch (Exception exce)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("update_device_context", exce, "");
            }
        }
        private void BrarerixApp_Ch17DeviceDisconnectedOrConnected(object sender, Ch17DeviceDisconnectedOrReadEventArgs e)
        {
            // 55 ms delay before the form is rebound to the service's current device.
            this.m_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 55);
            this.m_dispatcherTimer.Tick += this.dispatcherTimer_Tick;
            this.m_dispatcherTimer.Start();
            return;
        }
    }
}
