// Stand-in for LibUsbDotNet.UsbEndpointWriter: writes bytes to the device's OUT endpoint.
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public class UsbEndpointWriter : UsbEndpointBase
    {
        internal UsbEndpointWriter(UsbDevice device, byte epNum, EndpointType endpointType)
            : base(device, epNum, endpointType)
        {
        }

        public virtual ErrorCode Write(byte[] buffer, int timeout, out int transferLength) =>
            Write(buffer, 0, buffer?.Length ?? 0, timeout, out transferLength);

        public virtual ErrorCode Write(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            if (buffer == null || offset < 0 || count < 0 || offset + count > buffer.Length) return ErrorCode.InvalidParam;
            var result = Device.TransferOut(buffer, offset, count, timeout, out transferLength);
            Device.RaiseError(result, $"Write to endpoint 0x{EpNum:X2} failed");
            return result;
        }
    }
}
