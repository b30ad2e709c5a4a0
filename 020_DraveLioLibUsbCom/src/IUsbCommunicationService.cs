/*
 * Declares the contract for a LibUsbDotNet-based USB link: it exposes the opened device with its
 * endpoint reader and writer, sends commands to the device, and raises property-change
 * notifications.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.ComUSB;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraveLio.LibUsbCom
{
    public  interface IUsbCommunicationService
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
        /// Takes an index, a command list and DoWorkEventArgs, the argument type a BackgroundWorker
        /// passes to its DoWork handler.
        /// </summary>
        void SendSRecordEventDrivenToDevice(int index, DoWorkEventArgs eventArgs, List<IRecordCmd> listCH17DeviceCommands);
        void UnsubscribeReaderEvent();
    }
}
