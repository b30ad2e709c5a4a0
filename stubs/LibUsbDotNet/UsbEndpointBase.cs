// Stand-in for LibUsbDotNet.UsbEndpointBase: what reader and writer share (device, endpoint
// address and type, abort/flush/reset).
using System;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public abstract class UsbEndpointBase : IDisposable
    {
        internal UsbEndpointBase(UsbDevice device, byte epNum, EndpointType endpointType)
        {
            Device = device;
            EpNum = epNum;
            Type = endpointType;
        }

        public UsbDevice Device { get; }

        public byte EpNum { get; }

        public EndpointType Type { get; }

        public bool IsDisposed { get; private set; }

        public virtual bool Abort() => Device.IsOpen;

        public virtual bool Flush() => Device.IsOpen;

        public virtual bool Reset() => Device.IsOpen;

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
