// Stand-in for LibUsbDotNet.Main.ErrorCode: the result of a USB call (0 = success).
namespace LibUsbDotNet.Main
{
    public enum ErrorCode
    {
        None = 0,
        Success = 0,
        Ok = 0,
        Error = -1,
        DeviceNotFound = -2,
        DeviceNotOpen = -3,
        InvalidParam = -4,
        IoTimedOut = -5,
        IoCancelled = -6,
        ResourceBusy = -7,
        Win32Error = -8
    }
}
