using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Model.Devices;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// The CH17 devices on the USB bus: those whose vendor and product ids are the ones of the
    /// program's settings.
    /// </summary>
    public class USBDeviceCH17Component : IUSBDeviceCH17Component
    {
        private List<UsbRegistry> m_connectedDevices = new List<UsbRegistry>();

        /// <summary>
        /// The first device found on the last search, or null.
        /// </summary>
        public IBrarerixDevice BrarerixDevice { get; private set; }

        public int CountUsbDevicesConnected => m_connectedDevices.Count;

        public bool IsCH17UsbDeviceConnected => m_connectedDevices.Count > 0;

        public System.Collections.ICollection UsbDeviceList => m_connectedDevices;

        public void SearchForConnectedHydrometteCH17s()
        {
            try
            {
                int vendorId = AppDataContext.VendorId;
                int productId = AppDataContext.ProductId;
                m_connectedDevices = UsbDevice.AllDevices.Where(device => device.Vid == vendorId && device.Pid == productId).ToList();
            }
            catch (Exception ex)
            {
                m_connectedDevices = new List<UsbRegistry>();
                BrarerixLogger.LogBook.LogEntry("SearchForConnectedHydrometteCH17s", ex);
            }

            var first = m_connectedDevices.FirstOrDefault();
            BrarerixDevice = first == null ? null : new BrarerixDevice(first.SerialNumber);
        }
    }
}
