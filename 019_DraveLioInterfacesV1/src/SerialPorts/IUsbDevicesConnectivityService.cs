namespace DraveLio.Interfaces.V1.SerialPorts
{
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// Provides access to the USB serial port of the device.
    /// </summary>
    public interface IUsbDevicesConnectivityService
    {
        
        IBrarerixSerialPort H42SerialPort
        {
            get;
        }
        
        /// <summary>
        /// T must be a reference type that implements IBrarerixSerialPort.
        /// </summary>
        T GetApi<T>() where T : class, IBrarerixSerialPort;
    }
}
