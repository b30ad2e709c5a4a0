using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom.Services.MicroChip
{
    /// <summary>
    /// Raw serial link to a Microchip CDC device: find the ports, open one, send bytes and read
    /// one reply frame.
    /// </summary>
    public interface IMicrochipCoreUsbSerialService
    {
        ObservableCollection<UsbDeviceInfo> GetUsbDeviceInfos();

        void Open(string comport, int baudRate = 19200, byte dataBits = 8, StopBits stopBits = StopBits.One, Parity parity = Parity.None);

        void Send(byte[] buffer);

        byte[] Receive();

        Task<byte[]> ReceiveAsync();

        void Close();

        bool IsConnection();
    }
}
