using DraveLio.Interfaces.V1.BrarerixDevice;

namespace DraveLio.Interfaces.V1.UsbCom
{
  /// <summary>
  /// The CH17 devices found on the USB bus.
  /// </summary>
  public interface IUSBDeviceCH17Component
  {
    bool IsCH17UsbDeviceConnected { get; }

    /// <summary>
    /// The device currently opened on the bus.
    /// </summary>
    IBrarerixDevice BrarerixDevice { get; }

    int CountUsbDevicesConnected { get; }

    /// <summary>
    /// The CH17 devices found on the last search.
    /// </summary>
    System.Collections.ICollection UsbDeviceList { get; }

    void SearchForConnectedHydrometteCH17s();
  }
}
