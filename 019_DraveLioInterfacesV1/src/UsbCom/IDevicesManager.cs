using DraveLio.Interfaces.V1.SerialPorts;

namespace DraveLio.Interfaces.V1.UsbCom
{
  /// <summary>
  /// Which devices are connected: the CH17 on USB and the Blue-series devices on a USB serial
  /// port (FTDI or Microchip).
  /// </summary>
  public interface IDevicesManager
  {
    bool IsAnyUsbDeviceConnected { get; }

    bool IsCH17UsbDeviceConnected { get; }

    bool IsFdtiUsbSerialConnected { get; }

    bool IsMicroChipUsbSerialConnected { get; }

    bool IsAnySerialDeviceConnected { get; }

    IUSBDeviceCH17Component UsbDeviceCH17 { get; }

    IBrarerixSerialPort UsbSerialDevice { get; }

    void RefreshUsbConnectivity();
  }
}
