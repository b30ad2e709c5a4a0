/*
 * Event data carrying the serial port device whose connection status changed; the device is set
 * once, at construction.
 */
using System;
using DraveLio.Interfaces.V1.SerialPorts;

namespace DraveLio.Interfaces.V1.H42.Events
{
  public class H42ConnectionStatusChangedEventArgs : EventArgs
  {
    public H42ConnectionStatusChangedEventArgs(BrarerixSerialPort device)
    {
      this.Device = device;
    }

    public BrarerixSerialPort Device { get; private set; }
  }
}
