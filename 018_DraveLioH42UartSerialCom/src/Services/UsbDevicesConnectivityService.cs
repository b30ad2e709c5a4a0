/*
 * Holds a lazily created H42 serial port and returns it from GetApi cast to the requested type,
 * which is null when the port does not implement it.
 */
namespace DraveLio.H42UartSerialCom.Services
{
	using DraveLio.Interfaces.V1.SerialPorts;

	public class UsbDevicesConnectivityService : IUsbDevicesConnectivityService
	{
		private IBrarerixSerialPort m_SerialPort = new UsbSerialPortH42();
		public IBrarerixSerialPort H42SerialPort
		{
			get
			{
				if (m_SerialPort is null) { m_SerialPort = new UsbSerialPortH42(); }
				return m_SerialPort;
			}
		}

		T IUsbDevicesConnectivityService.GetApi<T>()
		{
			return H42SerialPort as T;
		}
	}
}
