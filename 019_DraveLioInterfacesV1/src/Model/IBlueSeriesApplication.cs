/*
 * Application variant that exposes an H42DeviceManager through SerialUsbDeviceManager.
 */
using DraveLio.Interfaces.V1.H42Device;

namespace DraveLio.Interfaces.V1.Model
{
    public interface IBlueSeriesApplication : IBrarerixApplication
    {
        H42DeviceManager SerialUsbDeviceManager { get; }
    }
}
