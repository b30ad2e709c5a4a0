using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using DraveLio.LibUsbCom;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;


namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// Owns the CH17 USB device component and publishes connectivity changes to subscribers and to
    /// the CH17 service.
    /// </summary>
    public class Ch17UsbDeviceConnectivityService : ICH17UsbDeviceConnectivityService
    {
        private IUSBDeviceCH17Component _mUsbDeviceCh17 =
            new USBDeviceCH17Component();

        #region Public Events

        /// <summary>
        /// Triggers, if there is a new hydrometteCH17s state, 
        /// which will be published by: 
        /// "USBDeviceCH17Component.PublishUsbConnectivityHasChanges ()" 
        /// </summary>
        public event EventHandler<UsbCH17DeviceConnectivityChangedEventArgs> UsbCH17DeviceConnectivityChanged;

        #endregion Public Events

        #region Properties

        /// <summary>
        /// Gets or sets the API usb device ch17.
        /// </summary>
        /// <value>
        /// The API usb device ch17.
        /// </value>
        public IUSBDeviceCH17Component UsbDeviceCH17 {

            get
            {
                // The component is created again if the field was ever set to null, so this getter
                // never returns null.
                if (_mUsbDeviceCh17 == null)
                {
                    _mUsbDeviceCh17 = new USBDeviceCH17Component();
                }
                return _mUsbDeviceCh17;
            }
            private set
            {
                _mUsbDeviceCh17 = value;
            }
        }

        /// <summary>
        /// Gets the usb ch17s communication hub.
        /// </summary>
        /// <value>
        /// The usb ch17s communication hub.
        /// </value>
        private IHydrometteCH17Service UsbCh17DeviceService => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Called when the current connectivity status has changed which could be a new hydrometteCH17 state,
        /// updated values via UART0 or only a database state has changed.
        /// Event is published to allow communication between loosely coupled classes.
        /// </summary>
        public void PublishUsbConnectivityHasChanges()
        {
            // Subscribers are notified on every call with the current local time, whether or not a
            // device is connected.
            UsbCH17DeviceConnectivityChanged?.Invoke(this,
                new UsbCH17DeviceConnectivityChangedEventArgs(DateTime.Now));

            // The connected-via-USB-hub notice goes out only while a device is detected, and only
            // after the event above.
            if (UsbDeviceCH17.IsCH17UsbDeviceConnected)
            {
                UsbCh17DeviceService.PublishBrarerixDeviceConnectedViaUSBHub();
            }
        }


        /// <summary>
        /// Detect and update the currently connected usb hydrometteCH17s.
        /// </summary>
        public void RefreshConnectedUsbDevice()
        {
            // The device search must finish before publishing, so subscribers read the refreshed
            // state.
            UsbDeviceCH17?.SearchForConnectedHydrometteCH17s();
            PublishUsbConnectivityHasChanges();
        }

        T ICH17UsbDeviceConnectivityService.GetApi<T>()
        {
            // Returns null when the component is not of the requested type T, rather than
            // throwing.
            return UsbDeviceCH17 as T;
        }
        #endregion Public Methods
    }
}
