// Stand-in for LibUsbDotNet.Main.UsbRegistry and UsbRegistryList: one entry of the system's USB
// device list (ids, names) that can be opened, and the list with its finder look-ups.
using System;
using System.Collections.Generic;

namespace LibUsbDotNet.Main
{
    public abstract class UsbRegistry
    {
        public abstract int Vid { get; }

        public abstract int Pid { get; }

        public abstract int Rev { get; }

        public abstract string SerialNumber { get; }

        public abstract string FullName { get; }

        public virtual string Name => FullName;

        public abstract string SymbolicName { get; }

        public virtual string DevicePath => SymbolicName;

        /// <summary>True while the device is still plugged in.</summary>
        public abstract bool IsAlive { get; }

        /// <summary>Opens the device; a device that is gone gives false and null.</summary>
        public abstract bool Open(out UsbDevice usbDevice);

        /// <summary>Opens the device, or null if it cannot be opened.</summary>
        public UsbDevice Device => Open(out UsbDevice device) ? device : null;

        public override string ToString() => FullName;
    }

    public class UsbRegistryList : List<UsbRegistry>
    {
        public UsbRegistryList() { }

        public UsbRegistryList(IEnumerable<UsbRegistry> items) : base(items) { }

        public UsbRegistry Find(UsbDeviceFinder usbDeviceFinder) => Find(new Predicate<UsbRegistry>(usbDeviceFinder.Check));

        public UsbRegistryList FindAll(UsbDeviceFinder usbDeviceFinder) =>
            new UsbRegistryList(FindAll(new Predicate<UsbRegistry>(usbDeviceFinder.Check)));

        public UsbRegistry FindLast(UsbDeviceFinder usbDeviceFinder) => FindLast(new Predicate<UsbRegistry>(usbDeviceFinder.Check));
    }
}
