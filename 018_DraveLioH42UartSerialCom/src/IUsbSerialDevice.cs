/*
 * Contract for the serial device that talks to the H42 through an FTDI USB adapter: it opens and
 * closes the port, looks up the adapter's port name and serial number, and sends command lists
 * either synchronously or asynchronously with an optional progress-bar maximum.
 */
using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.SerialPorts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom
{
    public interface IUsbSerialDevice : ICoreSerialUsbDevice
    {
        void Open();
        void Close();

       List<IRecordCmd> CommandsList { get; }
        FtdiDeviceHandler DeviceHandler { get; }
        bool IsH42UsbConnected { get; }
        string PortName { get; }
        string DeviceSerialNumber { get; }
        BrarerixSerialPort SerialPort { get; }

        void ReadDataFromH42Device();
        Task ReadDataFromH42DeviceAsync();
        Task SendCommandToH42DeviceAsync(List<IRecordCmd> commandsList, int totalSteps = 0);
        void SendCommandToH42Device(List<IRecordCmd> commandsList, int totalSteps = 0);
        int CountNoReceivedCommand { get; set; }
    }
}
