/*
 * Kinds of serial devices; FTDI, None and H42 are aliases that share the values of Ftdi, NO_DEVICE
 * and H_42.
 */
namespace DraveLio.Interfaces.V1.SerialPorts
{
  public enum ESerialDeviceType
  {
    NO_DEVICE,
    B_2,
    TF_3,
    TF_IR_2,
    RH_T,
    A_PLUS,
    LG_17,
    UNI_11,
    H_42,
    H_40,
    HT_70,
    BLE,
    Ftdi,
    MicroChip,
    Other,
    FTDI = Ftdi,
    None = NO_DEVICE,
    H42 = H_42,
  }
}
