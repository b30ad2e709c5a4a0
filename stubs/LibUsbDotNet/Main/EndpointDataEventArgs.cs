// Stand-in for LibUsbDotNet.Main.EndpointDataEventArgs: the bytes one read delivered to
// UsbEndpointReader.DataReceived.
using System;

namespace LibUsbDotNet.Main
{
    public class EndpointDataEventArgs : EventArgs
    {
        internal EndpointDataEventArgs(byte[] bytes, int count)
        {
            Buffer = bytes;
            Count = count;
        }

        public byte[] Buffer { get; }

        public int Count { get; }
    }
}
