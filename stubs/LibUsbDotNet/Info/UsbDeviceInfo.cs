// Stand-in for LibUsbDotNet.Info.UsbDeviceInfo: the descriptor strings of an opened device.
namespace LibUsbDotNet.Info
{
    public class UsbDeviceInfo
    {
        internal UsbDeviceInfo(string manufacturer, string product, string serialNumber)
        {
            ManufacturerString = manufacturer;
            ProductString = product;
            SerialString = serialNumber;
        }

        public string ManufacturerString { get; }

        public string ProductString { get; }

        public string SerialString { get; }
    }
}
