// Stand-in for LibUsbDotNet.Main.ReadEndpointID / WriteEndpointID / EndpointType: endpoint
// addresses (IN endpoints have bit 7 set) and transfer types.
namespace LibUsbDotNet.Main
{
    public enum ReadEndpointID : byte
    {
        Ep01 = 0x81, Ep02 = 0x82, Ep03 = 0x83, Ep04 = 0x84, Ep05 = 0x85, Ep06 = 0x86, Ep07 = 0x87, Ep08 = 0x88
    }

    public enum WriteEndpointID : byte
    {
        Ep01 = 0x01, Ep02 = 0x02, Ep03 = 0x03, Ep04 = 0x04, Ep05 = 0x05, Ep06 = 0x06, Ep07 = 0x07, Ep08 = 0x08
    }

    public enum EndpointType : byte
    {
        Control = 0,
        Isochronous = 1,
        Bulk = 2,
        Interrupt = 3
    }
}
