namespace DraveLio.Interfaces.V1.UsbCom
{
  /// <summary>
  /// Firmware (licence) group of a CH17 device: A = basic, B = advanced. The price-group names
  /// are the names the device and the cloud service use for the same groups.
  /// </summary>
  public enum EDeviceFirmwareGroup
  {
    BASIS_VERSION = 0,
    ADVANCED_VERSION = 1,
    G0001 = BASIS_VERSION,
    ePublicPriceGroup1 = BASIS_VERSION
  }
}
