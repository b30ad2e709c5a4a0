/*
 * Pairs a COM port name with a device serial number; both are fixed at construction.
 */
namespace DraveLio.Interfaces.V1.H42
{
    public class SerialDevice
    {
        public string ComPort { get; } 

        public string SerialNumber { get; }

        public SerialDevice(string comPort, string serialNumber)
        {
            ComPort = comPort;
            SerialNumber = serialNumber;
        }
    }
}
