/*
 * Holds the current USB serial connection state, with one setter for each of these values: port
 * name, device type name, H42 device kind and which serial device was found.
 * PublishUsbDevicesPluggedIn raises UsbSerialSearching so that subscribers can start a device
 * search, unless a firmware update is running.
 */
using System;
using System.Timers;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.SerialPorts;
using Timer = System.Timers.Timer;

namespace DraveLio.H42.Modul.Modul;
public class UsbState : IUsbState
{
    public string PortName { get; private set; }

    public string DeviceType { get; private set; } = "FtdiSerialDeice";
    public EBrarerixDeviceType BrarerixDeviceType { get; private set; } = EBrarerixDeviceType.NoH42Serial;
    public ESerialDeviceType SerialDeviceFound { get; private set; }

    public event EventHandler<SearchForSerialUsbDevicesArgs> UsbSerialSearching;

    public void SetDeviceType(
        string deviceType)
    {
        DeviceType = deviceType;
    }

    public void SetPortName(
        string portName)
    {
        // A null or empty name is ignored, so the last valid port name is kept.
        if (!string.IsNullOrEmpty(portName))
        {
            PortName = portName;
        }
    }

    public void SetSerialDeviceType(
        EBrarerixDeviceType deviceType)
    {
        BrarerixDeviceType = deviceType;
    }

    public void SetFoundSerialDevice(
        ESerialDeviceType serialPort)
    {
        SerialDeviceFound = serialPort;
    }

    public void PublishUsbDevicesPluggedIn()
    {
        // While firmware updates run, the event is dropped rather than deferred.
        if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
        {
            return;
        }

        UsbSerialSearching?.Invoke(this, new SearchForSerialUsbDevicesArgs());
    }
}
