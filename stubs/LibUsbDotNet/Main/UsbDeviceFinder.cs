// Stand-in for LibUsbDotNet.Main.UsbDeviceFinder: selects devices by vendor id, product id and
// optionally serial number.
namespace LibUsbDotNet.Main
{
    public class UsbDeviceFinder
    {
        public const int NO_VID = int.MaxValue;
        public const int NO_PID = int.MaxValue;

        public UsbDeviceFinder(int vid, int pid, string serialNumber)
        {
            Vid = vid;
            Pid = pid;
            SerialNumber = serialNumber;
        }

        public UsbDeviceFinder(int vid, int pid) : this(vid, pid, null) { }

        public UsbDeviceFinder(int vid) : this(vid, NO_PID, null) { }

        public int Vid { get; set; }

        public int Pid { get; set; }

        public string SerialNumber { get; set; }

        public virtual bool Check(UsbRegistry usbRegistry)
        {
            if (usbRegistry == null) return false;
            if (Vid != NO_VID && usbRegistry.Vid != Vid) return false;
            if (Pid != NO_PID && usbRegistry.Pid != Pid) return false;
            return string.IsNullOrEmpty(SerialNumber) || SerialNumber == usbRegistry.SerialNumber;
        }
    }
}
