/*
 * Contract for a USB link to a device through LibUsbDotNet. It exposes the device, the endpoint
 * reader and writer, the current command and an exit flag, and it offers buffer setup, event
 * unsubscription, closing, and sending a command list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Ninjects;
using LibUsbDotNet;

namespace DraveLio.LibUsbCom
{
    public interface IUsbCoreComService
    {
        event PropertyChangedEventHandler PropertyChanged;
        IRecordCmd _CurrentCommand { get; }
        UsbEndpointReader EndpointReader { get; }
        UsbEndpointWriter EndpointWriter { get; }
        bool ShouldExitUSBCommunication { get; set; }
        UsbDevice UsbDeviceObject { get; }
        void CloseUsbConnection();
        void Dispose();
        void InitializeBuffers();
        /// <summary>
        /// The DoWorkEventArgs parameter ties sending to a BackgroundWorker DoWork handler.
        /// </summary>
        void SendSRecordEventDrivenToDevice(int index, DoWorkEventArgs eventArgs, List<IRecordCmd> listCH17DeviceCommands);
        void UnsubscribeReaderEvent();
    }
}
