// Stand-in for LibUsbDotNet.LibUsb.LibUsbRegistry: the device-list entry of a libusb device,
// here one simulated device that is plugged in.
using LibUsbDotNet.Main;
using LibUsbDotNet.Simulation;

namespace LibUsbDotNet.LibUsb
{
    public class LibUsbRegistry : UsbRegistry
    {
        private readonly SimulatedCh17Device m_device;

        internal LibUsbRegistry(SimulatedCh17Device device)
        {
            m_device = device;
        }

        public override int Vid => m_device.Vid;

        public override int Pid => m_device.Pid;

        public override int Rev => 0x0100;

        public override string SerialNumber => m_device.SerialNumber;

        public override string FullName => $"{m_device.Manufacturer} - {m_device.Product}";

        public override string SymbolicName => $@"\\?\usb#vid_{Vid:x4}&pid_{Pid:x4}#{SerialNumber}";

        public override bool IsAlive => m_device.IsConnected;

        public override bool Open(out UsbDevice usbDevice)
        {
            usbDevice = null;
            if (!m_device.IsConnected) return false;
            usbDevice = new LibUsbDevice(m_device, this);
            return true;
        }
    }
}
