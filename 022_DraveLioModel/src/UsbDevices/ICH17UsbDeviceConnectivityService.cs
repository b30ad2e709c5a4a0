using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.UsbCom;
using System;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// Keeps the CH17 USB device component and tells subscribers when the devices on the bus change.
    /// </summary>
    public interface ICH17UsbDeviceConnectivityService
    {
        event EventHandler<UsbCH17DeviceConnectivityChangedEventArgs> UsbCH17DeviceConnectivityChanged;

        IUSBDeviceCH17Component UsbDeviceCH17 { get; }

        void PublishUsbConnectivityHasChanges();

        void RefreshConnectedUsbDevice();

        /// <summary>
        /// The component as the given type, or null.
        /// </summary>
        T GetApi<T>() where T : class;
    }
}
