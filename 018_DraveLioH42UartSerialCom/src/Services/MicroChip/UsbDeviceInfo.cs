namespace DraveLio.H42UartSerialCom.Services.MicroChip
{
    /// <summary>
    /// A serial port of a USB device as found by Windows: port name, friendly name, PnP id and the
    /// USB vendor and product ids.
    /// </summary>
    public class UsbDeviceInfo
    {
        public string ComPort { get; set; }

        public string DeviceName { get; set; }

        public string PnpDeviceId { get; set; }

        public int VendorId { get; set; }

        public int ProductId { get; set; }
    }
}
