/*
 * Wraps a USB component for CH17 devices. RefreshConnectedUsbDevice rescans for devices and then
 * raises a connectivity-changed event stamped with local time. If a device is connected, it also
 * asks the resolved CH17 service to publish a USB-hub connection.
 */
using System;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.LibUsbCom;

namespace DraveLio.Modul.MainGUI.Services
{
    public class CH17UsbDeviceConnectivityService : ICH17UsbDeviceConnectivityService
    {
        private IUSBDeviceCH17Component m_UsbDeviceCH17 = new USBDeviceCH17Component();

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private IHydrometteCH17Service UsbCH17DeviceService => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        public event EventHandler<UsbCH17DeviceConnectivityChangedEventArgs> UsbCH17DeviceConnectivityChanged;

        public IUSBDeviceCH17Component UsbDeviceCH17
        {
            get
            {
                // Recreated lazily if it was ever cleared, so callers never receive null.
                if (m_UsbDeviceCH17 == null) m_UsbDeviceCH17 = new USBDeviceCH17Component();
                return m_UsbDeviceCH17;
            }
            private set => m_UsbDeviceCH17 = value;
        }

        T ICH17UsbDeviceConnectivityService.GetApi<T>()
        {
            // Returns null when the component does not implement T.
            return UsbDeviceCH17 as T;
        }

        public void PublishUsbConnectivityHasChanges()
        {
            UsbCH17DeviceConnectivityChanged?.Invoke(this, new UsbCH17DeviceConnectivityChangedEventArgs(DateTime.Now));
            // Subscribers are notified even when nothing is connected, and the hub publication
            // follows only for a connected device.
            if (UsbDeviceCH17.IsCH17UsbDeviceConnected) UsbCH17DeviceService.PublishBrarerixDeviceConnectedViaUSBHub();
        }

        public void RefreshConnectedUsbDevice()
        {
            UsbDeviceCH17?.SearchForConnectedHydrometteCH17s();
            PublishUsbConnectivityHasChanges();
        }
    }
}
