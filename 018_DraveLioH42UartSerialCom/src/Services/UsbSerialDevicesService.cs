/*
 * Service that holds one UsbSerialDevice, created together with the service and handed out through
 * the interface property; the getter builds a new one only when the field is null.
 */
using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.SerialPorts;

namespace DraveLio.H42UartSerialCom.Services
{
    public class UsbSerialDevicesService : IUsbSerialDevicesService
    {
        private ICoreSerialUsbDevice m_SerialPort = new UsbSerialDevice();
        public ICoreSerialUsbDevice BrarerixUsbSerialDevice
        {
            get
            {
                if(m_SerialPort == null)
                {
                    m_SerialPort = new UsbSerialDevice();
                }
                return m_SerialPort;
            }
        }
        public UsbSerialDevicesService()
        {
        }
    }
}
