/*
 * Declares what a serial H42 device service offers: opening and closing its port, sending command
 * lists with or without awaiting, pinging, reading the firmware version and buffer sizes, and
 * checking for and applying firmware updates.
 */
using DraveLio.Core.Resources;
using DraveLio.H42UartSerialCom;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom
{
    public interface IUsbBlueSeriesSerialDeviceService
    {
        void Open();
        void Close();
        List<IRecordCmd> CommandsList { get; }
        H42DataBufferSize H42BufferSize { get; }

        BrarerixSerialPort SerialPort { get; }
        Task ReadSerialDeviceUbsbPropertiesAsync();
        Task<bool> SendCommandToH42DeviceAsync(List<IRecordCmd> commandsList, int totalSteps = 0);
        void SendCommandToH42Device(List<IRecordCmd> commandsList, int totalSteps = 0);
        Task<DraveLio.Interfaces.V1.BrarerixServices.PingResponse> PingAsync();
        Task<H42DeviceInfo> GetFirmwareVersionAsync();
        /// <summary>
        /// Both overloads pair the device data with a flag; the first starts from the application
        /// object, the second from a device manager.
        /// </summary>
        Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(IBlueSeriesApplication brarerixApp);
        Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(H42DeviceManager deviceManager);
        Task<CounterCommands> DoH42FirmwareUpdatesAsync(IBlueSeriesApplication brarerixApp);
        int CountNoReceivedCommand { get; set; }
    }
}
