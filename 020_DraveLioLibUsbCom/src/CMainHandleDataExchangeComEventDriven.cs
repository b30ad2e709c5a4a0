using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.LibUsbCom.CommandHandlers;
using DraveLio.LibUsbCom.Utils;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// The USB link to a CH17: opens the device by its vendor and product id, writes the request
    /// frames of a command list one after the other, reassembles the reply frames the reader
    /// thread delivers, hands each to the reply parser of its group and marks the request it
    /// answers (same group, command and packet id) as acknowledged. A request that is refused
    /// (NAK), whose reply fails its CRC, or that gets no reply is written again, up to
    /// MAX_SEND_TRIES times; then it is marked NotResponseWasReceived.
    /// </summary>
    public class CMainHandleDataExchangeComEventDriven : IUsbCommunicationService, IUsbCoreComService, INotifyPropertyChanged
    {
        public const int MAX_SEND_TRIES = 5;
        private const int REPLY_TIMEOUT_MS = 2500;
        private const int WRITE_TIMEOUT_MS = 2000;
        private const int INTERFACE_ID = 0;

        // One character a byte, so binary padding and the raw acknowledge byte pass unchanged.
        private static readonly Encoding s_wireEncoding = Encoding.GetEncoding(28591);

        private readonly UsbProperties m_usbProperties;
        private readonly StringBuilder m_incomingData = new StringBuilder();
        private readonly AutoResetEvent m_replyReceived = new AutoResetEvent(false);
        private readonly object m_commandsLock = new object();
        private List<IRecordCmd> m_commands = new List<IRecordCmd>();
        private IRecordCmd m_currentCommand;

        public CMainHandleDataExchangeComEventDriven(UsbProperties usbProperties)
        {
            m_usbProperties = usbProperties;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The request being sent now.
        /// </summary>
        public IRecordCmd _CurrentCommand
        {
            get => m_currentCommand;
            private set
            {
                m_currentCommand = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(_CurrentCommand)));
            }
        }

        public UsbEndpointReader EndpointReader { get; private set; }

        public UsbEndpointWriter EndpointWriter { get; private set; }

        /// <summary>
        /// Set to stop a running send after the current request.
        /// </summary>
        public bool ShouldExitUSBCommunication { get; set; }

        public UsbDevice UsbDeviceObject { get; private set; }

        /// <summary>
        /// Opens the device and its endpoints unless already open, and drops any partial reply.
        /// Without the device plugged in, UsbDeviceObject stays null.
        /// </summary>
        public void InitializeBuffers()
        {
            lock (m_incomingData) m_incomingData.Clear();
            if (UsbDeviceObject != null && UsbDeviceObject.IsOpen) return;

            UsbDeviceObject = UsbDevice.OpenUsbDevice(new UsbDeviceFinder(m_usbProperties.VendorId, m_usbProperties.ProductId));
            if (UsbDeviceObject == null)
            {
                BrarerixLogger.LogBook.LogEntry("InitializeBuffers(CH17)",
                    $"No USB device {m_usbProperties.VendorId:X4}:{m_usbProperties.ProductId:X4} found", EErrorCategory.HidLibError);
                return;
            }

            // A "whole" libusb device must have its configuration selected and its interface
            // claimed before the endpoints are used.
            if (UsbDeviceObject is IUsbDevice wholeUsbDevice)
            {
                wholeUsbDevice.SetConfiguration(1);
                wholeUsbDevice.ClaimInterface(INTERFACE_ID);
            }

            EndpointReader = UsbDeviceObject.OpenEndpointReader(ReadEndpointID.Ep01, AppDataContext.DataTransfer.GetSizeBufferCh17UsbDeviceForExport());
            EndpointWriter = UsbDeviceObject.OpenEndpointWriter(WriteEndpointID.Ep01);
            EndpointReader.DataReceived += OnEndpointDataReceived;
            EndpointReader.DataReceivedEnabled = true;
        }

        /// <summary>
        /// Sends the commands from index on and returns when each has its answer or has used up
        /// its tries; a cancelled worker (eventArgs.Cancel) or ShouldExitUSBCommunication stops
        /// before the next command.
        /// </summary>
        public void SendSRecordEventDrivenToDevice(int index, DoWorkEventArgs eventArgs, List<IRecordCmd> listCH17DeviceCommands)
        {
            if (listCH17DeviceCommands == null || listCH17DeviceCommands.Count == 0) return;

            InitializeBuffers();
            if (EndpointWriter == null)
            {
                listCH17DeviceCommands.Skip(Math.Max(0, index)).ToList().ForEach(command => command.NotResponseWasReceived = true);
                return;
            }

            lock (m_commandsLock) m_commands = listCH17DeviceCommands;
            for (var i = Math.Max(0, index); i < listCH17DeviceCommands.Count; i++)
            {
                if (ShouldExitUSBCommunication || eventArgs?.Cancel == true) break;

                var command = listCH17DeviceCommands[i];
                _CurrentCommand = command;
                var tries = 0;
                while (!command.IsCmdACKReceived && tries < MAX_SEND_TRIES && !ShouldExitUSBCommunication)
                {
                    tries++;
                    m_replyReceived.Reset();
                    var bytes = command.ConverterCommandToBytes();
                    var result = EndpointWriter.Write(bytes, WRITE_TIMEOUT_MS, out _);
                    if (result != ErrorCode.None)
                    {
                        // The device is gone: nothing more can be sent.
                        BrarerixLogger.LogBook.LogEntry("SendSRecordEventDrivenToDevice(CH17)", $"Write failed: {result}", EErrorCategory.HidLibError);
                        command.NotResponseWasReceived = true;
                        return;
                    }

                    var timeout = (command as HydroCH17Command)?.IsSnapShotImageFile == true ? 2 * REPLY_TIMEOUT_MS : REPLY_TIMEOUT_MS;
                    m_replyReceived.WaitOne(timeout);
                    command.CounterWaitingForCommand++;
                }

                if (!command.IsCmdACKReceived)
                {
                    command.NotResponseWasReceived = true;
                }
            }
        }

        public void UnsubscribeReaderEvent()
        {
            if (EndpointReader == null) return;
            EndpointReader.DataReceived -= OnEndpointDataReceived;
            EndpointReader.DataReceivedEnabled = false;
        }

        public void CloseUsbConnection()
        {
            try
            {
                UnsubscribeReaderEvent();
                EndpointReader?.Dispose();
                EndpointWriter?.Dispose();
                if (UsbDeviceObject is IUsbDevice wholeUsbDevice)
                {
                    wholeUsbDevice.ReleaseInterface(INTERFACE_ID);
                }
                UsbDeviceObject?.Close();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("CloseUsbConnection(CH17)", ex);
            }
            finally
            {
                EndpointReader = null;
                EndpointWriter = null;
                UsbDeviceObject = null;
                UsbDevice.Exit();
            }
        }

        public void Dispose()
        {
            CloseUsbConnection();
        }

        private void OnEndpointDataReceived(object sender, EndpointDataEventArgs e)
        {
            try
            {
                var frames = new List<string>();
                lock (m_incomingData)
                {
                    m_incomingData.Append(s_wireEncoding.GetString(e.Buffer, 0, e.Count));
                    TakeCompleteFrames(frames);
                }
                frames.ForEach(HandleReceivedFrame);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DataReceived(CH17)", ex);
            }
        }

        /// <summary>
        /// Moves each complete STX..ETX frame out of the buffer; what stands before an STX is
        /// dropped, a frame without its ETX waits for the next transfer.
        /// </summary>
        private void TakeCompleteFrames(List<string> frames)
        {
            while (true)
            {
                var text = m_incomingData.ToString();
                var start = text.IndexOf(CommandProvider.STXASCII);
                if (start < 0)
                {
                    m_incomingData.Clear();
                    return;
                }
                var end = text.IndexOf(CommandProvider.ETXASCII, start);
                if (end < 0)
                {
                    m_incomingData.Remove(0, start);
                    return;
                }
                frames.Add(text.Substring(start, end - start + 1));
                m_incomingData.Remove(0, end + 1);
            }
        }

        private void HandleReceivedFrame(string frame)
        {
            var devicecmd = new ReceivedCmdHandler(frame);
            if (!devicecmd.IsValidFrame) return;

            bool IsAnswered(IRecordCmd command) => command != null && command.GroupCmdID == devicecmd.GroupCmdID
                                                   && command.CommandID == devicecmd.CommandID
                                                   && command.PacketId == devicecmd.PacketId;
            var currentCommand = _CurrentCommand;
            IRecordCmd sentCommand;
            lock (m_commandsLock)
            {
                sentCommand = IsAnswered(currentCommand) ? currentCommand : m_commands.FirstOrDefault(IsAnswered);
            }
            // A reply to no request of this list (e.g. a late one to an earlier list) is dropped.
            if (sentCommand == null) return;

            try
            {
                sentCommand.ReceivedCommandFromHost = frame;
                if (DispatchToResponseGroup(frame, devicecmd, sentCommand))
                {
                    sentCommand.SetIsCmdACKReceived(true);
                }
            }
            finally
            {
                // The sender stops waiting also when the parser failed; the request is then sent
                // again.
                if (ReferenceEquals(sentCommand, currentCommand))
                {
                    m_replyReceived.Set();
                }
            }
        }

        /// <summary>
        /// Runs the parser of the reply's group and tells whether the reply is accepted: its
        /// acknowledge, as the parser leaves it (a CRC error turns it to ERROR), is ACK_POLL. A
        /// refused request carries no payload, so groups 2 to 4 do not parse it; groups 5 to 7
        /// look at the acknowledge themselves, and group 6 marks its requests itself.
        /// </summary>
        private bool DispatchToResponseGroup(string frame, ReceivedCmdHandler devicecmd, IRecordCmd sentCommand)
        {
            var importDirectory = CommandFactoryGroup2.ImportDirectoryPath;
            var exportDirectory = CommandFactoryGroup2.ExportDirectoryPath;
            var isRefused = devicecmd.ACKCmd != (byte)EnumUSB_CMD.ACK_POLL;

            AResponse response = null;
            switch (devicecmd.GroupCmdID)
            {
                case 2:
                    if (!isRefused) response = new ResponseGroup2(frame, devicecmd, sentCommand, importDirectory, exportDirectory);
                    break;
                case 3:
                    if (!isRefused) response = new ResponseGroup3(frame, devicecmd, importDirectory, exportDirectory);
                    break;
                case 4:
                    if (!isRefused) response = new ResponseGroup4(frame, devicecmd, sentCommand, importDirectory, exportDirectory);
                    break;
                case 5:
                    response = new ResponseGroup5(frame, devicecmd, importDirectory, exportDirectory);
                    break;
                case 6:
                    new ResponseGroup6(frame, devicecmd, sentCommand, importDirectory, exportDirectory);
                    return sentCommand.IsCmdACKReceived;
                case 7:
                    response = new ResponseGroup7(frame, devicecmd, sentCommand, importDirectory, exportDirectory);
                    break;
            }

            var acknowledge = response?.ACKCmd ?? devicecmd.ACKCmd;
            if (!isRefused && acknowledge != (byte)EnumUSB_CMD.ACK_POLL)
            {
                UsbCommLogErrorRecorder.Add(EnErrorCode.CRC_INVALID, sentCommand.ItemDescription ?? "",
                    $"Reply {devicecmd.GroupCmdID}/{devicecmd.CommandID} #{devicecmd.PacketId} does not match its CRC");
            }
            return acknowledge == (byte)EnumUSB_CMD.ACK_POLL;
        }
    }
}
