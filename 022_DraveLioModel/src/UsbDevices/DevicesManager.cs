namespace DraveLio.Model.UsbDevices
{
    using DraveLio.H42UartSerialCom.Services;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Ninjects;
    using DraveLio.Interfaces.V1.SerialPorts;
    using DraveLio.Interfaces.V1.UsbCom;
    using DraveLio.Interfaces.V1.ViewModels;
    using DraveLio.LibUsbCom;

    public class DevicesManager : BindableBase, IDevicesManager
    {
        /// <summary>
        /// The m_IsAnyDeviceConnected.
        /// </summary>
        private bool m_IsAnyDeviceConnected;

        /// <summary>
        /// The m_IsCH17UsbUsbConnected.
        /// </summary>
        private bool m_IsCH17UsbUsbConnected;

        /// <summary>
        /// Gets or sets a value indicating whether IsAnyUsbDeviceConnected.
        /// </summary>
        public bool IsAnyUsbDeviceConnected
        {
            get
            {
                // Every read polls the devices again and overwrites the field, so the setter's
                // value holds only until the next read.
                this.m_IsAnyDeviceConnected = this.IsFdtiUsbSerialConnected || this.IsCH17UsbDeviceConnected || this.IsMicroChipUsbSerialConnected;
                return this.m_IsAnyDeviceConnected;
            }

            set
            {
                this.SetProperty(ref this.m_IsAnyDeviceConnected, value);
            }
        }

        /// <summary>
        /// Gets or protected sets a value indicating whether IsCH17UsbDeviceConnected.
        /// </summary>
        public bool IsCH17UsbDeviceConnected
        {
            get
            {
                // Every read asks the device again, so any value set through the setter is
                // overwritten on the next read.
                this.RefreshUsbConnectionStatus();
                return this.m_IsCH17UsbUsbConnected;
            }

            protected set
            {
                this.SetProperty(ref this.m_IsCH17UsbUsbConnected, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsFdtiUsbSerialConnected.
        /// </summary>
        public bool IsFdtiUsbSerialConnected => this.service.SerialPort.IsFdtiUsbSerialConnected;

        /// <summary>
        /// Gets a value indicating whether IsMicroChipUsbSerialConnected.
        /// </summary>
        public bool IsMicroChipUsbSerialConnected => this.service.SerialPort.IsMicroChipSerialConnected;

        /// <summary>
        /// Gets the UsbDeviceCH17.
        /// </summary>
        public IUSBDeviceCH17Component UsbDeviceCH17
        {
            get
            {
                return DialogIoc.Instance.Resolve<ICH17UsbDeviceConnectivityService>().GetApi<USBDeviceCH17Component>();
            }
        }

        /// <summary>
        /// Gets the UsbSerialDevice.
        /// </summary>
        public IBrarerixSerialPort UsbSerialDevice
        {
            get
            {
                return DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>().SerialPort;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsAnySerialDeviceConnected.
        /// </summary>
        public bool IsAnySerialDeviceConnected => this.IsFdtiUsbSerialConnected || this.IsMicroChipUsbSerialConnected;

        /// <summary>
        /// Gets the service.
        /// </summary>
        private IUsbBlueSeriesSerialDeviceService service => DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>(null);

        /// <summary>
        /// The RefreshUsbConnectivity.
        /// </summary>
        public void RefreshUsbConnectivity()
        {
            // Setting the negated value makes SetProperty see a change and raise a notification;
            // the value itself is refreshed on the next read.
            this.IsCH17UsbDeviceConnected = !this.IsCH17UsbDeviceConnected;
        }

        /// <summary>
        /// The RefreshUsbConnectionStatus.
        /// </summary>
        private void RefreshUsbConnectionStatus()
        {
            // A device component that cannot be resolved, or returns null, counts as not
            // connected.
            bool? isConnected = this.UsbDeviceCH17?.IsCH17UsbDeviceConnected;

            this.m_IsCH17UsbUsbConnected = false;
            if (isConnected.HasValue)
            {
                this.m_IsCH17UsbUsbConnected |= isConnected.Value;
            }
        }
    }
}
