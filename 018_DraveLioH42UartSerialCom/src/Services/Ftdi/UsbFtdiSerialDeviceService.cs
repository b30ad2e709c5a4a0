/*
 * Builds text command frames for the H42 device, sends them one at a time over the serial port and
 * matches the device's replies to them. Each command is framed as STX, hex header fields split by
 * '#', a CRC32 of the payload, the payload and ETX. A send run stores its list in _commandsList,
 * sets the port name from UsbState, reopens the port and writes each command until it is
 * acknowledged or its retries run out. The port's DataReceived event feeds HandleReceivedData,
 * which gathers text in _incomingData, pulls out frames and passes each one, with the same
 * _commandsList, to a ReceivedCommandHandler. Firmware checks and updates are handed to
 * SerialComHelper.
 */
using DraveLio.H42UartSerialCom.Models;
using DraveLio.H42UartSerialCom.MeasuremntParser;

using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Extensions;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom.Services.Ftdi
{
    /// <summary>
    /// Sends framed, CRC-checked text commands over one BrarerixSerialPort and matches the frames
    /// that come back against the command list currently being sent.
    /// </summary>
    public sealed class UsbFtdiSerialDeviceService : IUsbBlueSeriesSerialDeviceService
    {
        #region Constants

        /// <summary>
        /// Checked against CounterWaitingForCommand after the retry loop. One pass of that loop
        /// adds at most 5, so the limit is only passed when the command object already had a count
        /// above 15.
        /// </summary>
        private const int MAX_SENT_COMMAND = 20;
        #endregion

        #region Fields

        /// <summary>
        /// Static, so every instance shares it. The post-increment means the first frame built uses
        /// packet id 1 and leaves the counter at 2.
        /// </summary>
        private static uint packetIdCommand11 = 1;
        /// <summary>
        /// Used by GetSerialUsbDeviceIdCommand_1_3. It counts on its own, apart from
        /// packetIdCommand11.
        /// </summary>
        private static uint packetIdCommand12 = 1;
        /// <summary>
        /// Static, yet each constructor call replaces it with an empty map, so all instances share
        /// whichever map was made last. This class only reads it, through SerialComHelper.
        /// </summary>
        private static Dictionary<string, int> _devicesFirmware;
        /// <summary>
        /// Null until the first SendCommandToBlueDevicesAsync run assigns it. Every
        /// ReceivedCommandHandler gets it so that a reply can be matched to a sent command.
        /// </summary>
        private List<IRecordCmd> _commandsList;
        /// <summary>
        /// Holds raw text across DataReceived events, so a frame split over several reads can be
        /// put back together. Acknowledged frames are cut out of it, and it is cleared after each
        /// send run.
        /// </summary>
        private StringBuilder _incomingData;
        private List<string> _receivedCommands;
        #endregion

        #region Constructors

        public UsbFtdiSerialDeviceService()
        {
            _receivedCommands = new List<string>();
            _incomingData = new StringBuilder();
            _devicesFirmware = new Dictionary<string, int>();

            // COM1 is only the starting name. SendCommandToBlueDevicesAsync sets the real name
            // from UsbState before each run.
            SerialPort = new BrarerixSerialPort(@"COM1");
            // Removing the handlers before adding them means each one is attached exactly once.
            SerialPort.DataReceived -= serialPort_DataReceived;
            SerialPort.ErrorReceived -= SerialPort_ErrorReceived;

            SerialPort.DataReceived += serialPort_DataReceived;
            SerialPort.ErrorReceived += SerialPort_ErrorReceived;

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the is H42 usb connected.
        /// </summary>
        /// <value>
        /// The is H42 usb connected.
        /// </value>
        public bool IsH42UsbConnected => DeviceHandler.IsDeviceConnected;
        public BrarerixSerialPort SerialPort { get; }

        /// <summary>
        /// Resolved from the IoC container on each access, so the port name always comes from the
        /// current registration.
        /// </summary>
        public IUsbState UsbState => Interfaces.V1.Ninjects.DialogIoc.Instance.Resolve<IUsbState>();
        /// <summary>
        /// Gets the serial device handler.
        /// </summary>
        /// <value>
        /// The serial device handler.
        /// </value>
        private Interfaces.V1.H42.ISerialDeviceHandler DeviceHandler => SerialPort.FdtiSerialDeviceHandler;
        #endregion

        #region Methods

        /// <summary>
        /// The result is built only from the static firmware map.
        /// </summary>
        public FirmwareProperties DeviceFirmwareAvailabilityChecks(Interfaces.V1.Enums.EDialogWorkspace dialogWorkspace)
        {
            return SerialComHelper.GetFirmwareAvailabilityChecks(_devicesFirmware);
        }

        /// <summary>
        /// Returns null when Item2 of the availability check is false, which means no update was
        /// run.
        /// </summary>
        public async Task<CounterCommands> DoSerialDeviceFirmwareUpdatesAsync(Interfaces.V1.Enums.EDialogWorkspace dialogWorkspace)
        {
            if (( await IsNewFirmwareUpdatesAvailableAsync(dialogWorkspace) ).Item2)
            {
                return await DoUpdateCurrentFirmwareAsync(dialogWorkspace);
            }

            return null;

        }

        public Task<CounterCommands> DoUpdateCurrentFirmwareAsync(Interfaces.V1.Enums.EDialogWorkspace dialogWorkspace)
        {
            return SerialComHelper.ExecuteUpdateCurrentFirmwareAsync(this, dialogWorkspace);
        }

        /// <summary>
        /// Builds one command 1/2 for each MessPunktH42 entry. The packet id is the entry's index,
        /// starting at 0, and the payload is ChargeIndex as eight hex digits. For example,
        /// ChargeIndex 26 gives "0000001A".
        /// </summary>
        public List<IRecordCmd> GetCommand_1_2()
        {
            int count = UartSerialComportResponse.MessPunktH42.Count;

            List<IRecordCmd> list = new List<IRecordCmd>();
            for (int i = 0; i < count; i++)
            {
                ChargeH42 chargeItem = UartSerialComportResponse.MessPunktH42[i];
                string payload = $"{chargeItem.ChargeIndex:X8}";

                var command_1_2 = GetCommand_1_2((uint)i, payload);
                list.AddRange(command_1_2);
            }

            return list;
        }
        public List<IRecordCmd> GetListValidChargeCommand_1_1()
        {
            // Group:ReceiveDeviceInfo, commandId : GetValidCharge
            byte groupCount = 1;
            byte cmdId = 1;
            string payload = "";
            uint packetId = packetIdCommand11++;
            // The CRC covers only the payload, not the header fields.
            uint checksumCrc32 = new Interfaces.V1.Utilities.Crc32Calc().CalculateCrcCode(payload);

            string commands = '\u0002' + string.Format("{0:X2}", groupCount) + '#' +
                              string.Format("{0:X2}", cmdId) + '#' +
                              string.Format("{0:X8}", checksumCrc32) + '#' +
                              string.Format("{0:X8}", packetId) + '#' +
                              payload +
                              '\u0003' + '\0';

            var commandDevice = new CommandH42Device()
            {
                GroupCmdID = groupCount,
                CommandID = cmdId,
                PayLoad = payload,
                CRC32 = checksumCrc32,
                PacketId = packetId,
                TransmitCommandFromHost = commands,
            };

            return new List<IRecordCmd>() { commandDevice };

        }
        /// <summary>
        /// Same frame layout as command 1/1, but with command id 03 and the packetIdCommand12
        /// counter.
        /// </summary>
        public List<IRecordCmd> GetSerialUsbDeviceIdCommand_1_3()
        {
            // Group:ReceiveDeviceInfo, commandId : GetSerialUsbDeviceId
            byte groupCount = 1;
            byte cmdId = 3;
            string payload = "";
            uint packetId = packetIdCommand12++;
            uint checksumCrc32 = new Interfaces.V1.Utilities.Crc32Calc().CalculateCrcCode(payload);

            string commands = '\u0002' + string.Format("{0:X2}", groupCount) + '#' +
                              string.Format("{0:X2}", cmdId) + '#' +
                              string.Format("{0:X8}", checksumCrc32) + '#' +
                              string.Format("{0:X8}", packetId) + '#' +
                              payload +
                              '\u0003' + '\0';

            var commandDevice = new CommandH42Device()
            {
                GroupCmdID = groupCount,
                CommandID = cmdId,
                PayLoad = payload,
                CRC32 = checksumCrc32,
                PacketId = packetId,
                TransmitCommandFromHost = commands,
            };

            return new List<IRecordCmd>() { commandDevice };

        }

        public List<IRecordCmd> GetSRecordCommand_2_2(List<SRecordFormatted> listOfPayloadData)
        {
            return GetExtractedSRecordCommands(listOfPayloadData);
        }

        /// <summary>
        /// Determines whether [is new firmware updates available] [the specified workspace].
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns></returns>
        public async Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(Interfaces.V1.Enums.EDialogWorkspace workspace)
        {
            return await SerialComHelper.GetFirmwareUpdatesAvailabilityAsync(SerialPort, workspace);
        }

        /// <summary>
        /// This overload reads metadata from the device manager and does not use the serial port.
        /// </summary>
        public Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(Interfaces.V1.H42Device.H42DeviceManager deviceManager)
        {
            return SerialComHelper.GetDeviceFirmwareMetaData(deviceManager);
        }

        /// <summary>
        /// Tries up to five passes. Each pass closes the port, then opens it, and the loop ends
        /// only once IsOpen is true. Exceptions are logged rather than thrown, so callers must
        /// check IsOpen themselves.
        /// </summary>
        public void Open()
        {
            try
            {

                int receiveFailures = 0;
                while (receiveFailures < 5)
                {
                    try
                    {
                        SerialPort.Close(false);
                        // The counter goes up after Close but before Open, so an Open that throws
                        // still uses up one of the five passes.
                        receiveFailures++;

                        SerialPort?.Open();
                        if (!SerialPort.IsOpen)
                        {
                            var timeout = 150;
                            var startT = DateTime.Now;
                            // The wait ends as soon as it sees the port is still closed. The
                            // continue below then starts the next pass.
                            while ((DateTime.Now - startT).TotalMilliseconds < timeout)
                            {
                                if (!SerialPort.IsOpen)
                                    break;
                            }

                            continue;
                        }

                        break;
                    }
                    catch (Exception inner)
                    {
                        Interfaces.V1.BrarerixLogger.LogBook.LogEntry(@"Open-INNER(H42)", inner);
                    }

                }

            }
            catch (Exception ex)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry(@"Open-EXTERN(H42)", ex);

            }
        }

        /// <summary>
        /// Makes an HTTP request to the configured server and does not touch the serial port.
        /// </summary>
        public async Task<Interfaces.V1.BrarerixServices.PingResponse> PingAsync()
        {
            var httpClientOlo = new Interfaces.V1.Utilities.HttpClientOloServer();
            var response = await httpClientOlo.GetContentAsync<Interfaces.V1.BrarerixServices.PingResponse>(Interfaces.V1.Services.OloServerSettings.OLO_SERVER);
            return response;
        }

        /// <summary>
        /// Errors are logged and not rethrown. The busy flag and progress maximum are reset whether
        /// the send succeeded or not.
        /// </summary>
        public async Task SendCommandToSerialDeviceAsync(List<IRecordCmd> commandsList)
        {
            try
            {
                await SendCommandAsync(commandsList);
            }
            catch (Exception ex)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry(nameof(SendCommandToSerialDeviceAsync), ex);
            }

            Interfaces.V1.AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
            Interfaces.V1.AppDataContext.BrarerixApp.ProgressBar.SetMaximum(0);


        }

        /// <summary>
        /// Returns at once unless the port is reading its USB properties. Otherwise it waits 80 ms,
        /// then polls the flag for up to 2500 ms and returns after that even if the flag is still
        /// set. The poll has no delay, so it keeps the thread busy while it waits.
        /// </summary>
        private async Task CheckIfReadingUsbSerialProperties()
        {
            if (SerialPort.IsReadingSerialUsbProperties == false)
                return;

            await Task.Delay(80);

            var timeout = 2500;
            var startT = DateTime.Now;
            while ((DateTime.Now - startT).TotalMilliseconds < timeout)
            {
                if (SerialPort.IsReadingSerialUsbProperties == false)
                    break;
            }
        }
        /// <summary>
        /// The packet id here comes from the caller's loop index, not from a static counter.
        /// </summary>
        private List<IRecordCmd> GetCommand_1_2(uint packetId, string payload)
        {
            // Group:ReceiveDeviceInfo, commandId : GetChargeMeasurmentData
            byte groupCount = 1;
            byte cmdId = 2;
            uint checksumCrc32 = new Interfaces.V1.Utilities.Crc32Calc().CalculateCrcCode(payload);

            string commands = '\u0002' + string.Format("{0:X2}", groupCount) + '#' +
                              string.Format("{0:X2}", cmdId) + '#' +
                              string.Format("{0:X8}", checksumCrc32) + '#' +
                              string.Format("{0:X8}", packetId) + '#' +
                              payload +
                              '\u0003' + '\0';

            var commandDevice = new CommandH42Device()
            {
                GroupCmdID = groupCount,
                CommandID = cmdId,
                PayLoad = payload,
                CRC32 = checksumCrc32,
                PacketId = packetId,
                TransmitCommandFromHost = commands,
            };

            return new List<IRecordCmd>() { commandDevice };
        }
        /// <summary>
        /// Builds firmware frames with group 02 and command 02. Each frame has an extra
        /// two-hex-digit SRecordCount field before the payload and no trailing NUL. Packet ids
        /// start at 1, so the third record gets "00000003".
        /// </summary>
        private List<IRecordCmd> GetExtractedSRecordCommands(List<SRecordFormatted> listOfPayloadData)
        {
            List<IRecordCmd> commandSendList = new List<IRecordCmd>();

            // Add firmware in list of command
            byte groupCount = 2;
            byte cmdId = 2;
            for (int i = 0; i < listOfPayloadData.Count; i++)
            {
                var item = listOfPayloadData[i];
                byte countSentSRecord = item.SRecordCount;
                // Environment.NewLine is removed first, then any stray '\n' or '\r', so records
                // with mixed line endings become a single line.
                string payload = item.SRecord.Replace(Environment.NewLine, "");
                payload = payload.Replace("\n", "");
                payload = payload.Replace("\r", "");

                // The CRC is computed on the trimmed payload, while PayLoad and the frame keep the
                // text as it is after the newlines are removed.
                uint checksumCrc32 = new Interfaces.V1.Utilities.Crc32Calc().CalculateCrcCode(payload.Trim());
                int packetId = (i + 1);

                string commands = '\u0002'.ToString() + string.Format("{0:X2}", groupCount) + '#' +
                                  string.Format("{0:X2}", cmdId) + '#' +
                                  string.Format("{0:X8}", checksumCrc32) + '#' +
                                  string.Format("{0:X8}", packetId) + '#' +
                                  string.Format("{0:X2}", countSentSRecord) + '#' +
                                  payload +
                                  '\u0003';

                var commandDevice = new CommandSRecord()
                {
                    GroupCmdID = groupCount,
                    CommandID = cmdId,
                    PayLoad = payload,
                    CRC32 = checksumCrc32,
                    CountSentSRecord = countSentSRecord,
                    PacketId = packetId,
                    ItemDescription = Core.Resources.Resources.TextFirmwareUpdateWait,
                    TransmitCommandFromHost = commands,
                };

                commandSendList.Add(commandDevice);

            }

            return commandSendList;

        }
        /// <summary>
        /// Because only acknowledged frames are removed from _incomingData, frames that are not yet
        /// acknowledged are pulled out again and passed to a handler on each later event.
        /// </summary>
        private void HandleReceivedData()
        {
            if (!SerialPort.IsOpen)
                return;

            try
            {
                var response = SerialPort.ReadExisting();
                if (string.IsNullOrEmpty(response))
                    return;

                _incomingData.Append(response);
                // Frames are pulled from the whole buffer, not just from the newest read.
                var getAllReceivedCommandFromSerialDevice = Interfaces.V1.UsbCom.UsbComUtils.GetTextFromStartAndEndV2(_incomingData.ToString());
                if (getAllReceivedCommandFromSerialDevice.Count == 0)
                    return;

                // The buffer still holds every pending frame, so the list is rebuilt from it.
                _receivedCommands.Clear();
                getAllReceivedCommandFromSerialDevice.ForEach(command =>
                {
                    _receivedCommands.Add(command);
                });

                // Loops over a copy because matching entries are removed from _receivedCommands
                // inside the loop.
                var newReceivedCommands = _receivedCommands.ToList();
                foreach (var commandSend in newReceivedCommands)
                {
                    var receivedCommandHandler = new ReceivedCommandHandler(this, commandSend, _commandsList, DeviceHandler);
                    receivedCommandHandler.HandleIncomningCommand();

                    if (receivedCommandHandler?.SentActualCommand?.IsCmdACKReceived == true)
                    {
                        _receivedCommands.Remove(commandSend);
                        // StringBuilder.Replace removes every copy of this frame's text from the
                        // buffer, not just the first one.
                        _incomingData.Replace(commandSend, "");
                    }

                }

            }
            catch (IOException ex)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("datareceived-ioexception(H42)", ex);
            }
            catch (ObjectDisposedException ex)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("datareceived-disposedexception(H42)", ex);
            }

        }

        /// <summary>
        /// Makes up to four attempts at a full send run. After a failed attempt it discards both
        /// port buffers, disposes the port, resets the busy flag, waits 100 ms and logs the error
        /// before trying again.
        /// </summary>
        private async Task SendCommandAsync(List<IRecordCmd> commandsList)
        {
            Interfaces.V1.AppDataContext.BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            Interfaces.V1.AppDataContext.MainViewModel.IsImportOrExportTaskStarted = true;

            // Waits for any USB property read to finish before the port is reopened for sending.
            await CheckIfReadingUsbSerialProperties();

            var failTryCount = 0;
            while (failTryCount < 4)
            {
                try
                {
                    await SendCommandToBlueDevicesAsync(commandsList);
                    break;
                }
                catch (Exception ex)
                {
                    try
                    {
                        SerialPort.DiscardOutBuffer();
                        SerialPort.DiscardInBuffer();
                        SerialPort.Dispose();
                    }
                    catch (Exception)
                    {
                    }

                    Interfaces.V1.AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
                    Interfaces.V1.AppDataContext.MainViewModel.EnableRadProgressBusy(true);
                    await Task.Delay(100);
                    Interfaces.V1.BrarerixLogger.LogBook.LogEntry("ToH42Device(exit)", ex);
                }

                failTryCount++;
            }

            Interfaces.V1.AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;


        }

        private async Task SendCommandToBlueDevicesAsync(List<IRecordCmd> commandsList)
        {
            // A null or empty list returns without touching the port or _commandsList.
            if (commandsList == null || commandsList.Count == 0)
                return;

            Interfaces.V1.AppDataContext.BrarerixApp?.ProgressBar?.SetMaximum(commandsList.Count);
            // Assigned before the port opens, so replies that arrive during the run are matched
            // against this list.
            _commandsList = commandsList;

            // Closing and reopening after SetPortName makes the port use the name from UsbState.
            SerialPort.SetPortName(UsbState.PortName);
            SerialPort.Close(false);
            Open();

            for (var index = 0; index < commandsList.Count; index++)
            {
                int failureCount = 0;
                if (!SerialPort.IsOpen) Open();

                // Each command is written at most five times, with up to 2500 ms wait for an
                // acknowledgement after each write. That is up to 12.5 s per command. A command
                // already marked as acknowledged is not written at all.
                while (failureCount < 5 && !commandsList[index].IsCmdACKReceived)
                {
                    failureCount++;
                    SerialPort.Write(commandsList[index].TransmitCommandFromHost);

                    await commandsList[index].WaitForCommandAckAsync(2500);
                    commandsList[index].CounterWaitingForCommand++;
                }

                // Once the counter passes the limit, the command is marked as unanswered and
                // forced to acknowledged. Commands under the limit that got no acknowledgement
                // stay unacknowledged, and the loop moves on to the next one.
                if (commandsList[index].CounterWaitingForCommand > MAX_SENT_COMMAND)
                {
                    commandsList[index].NotResponseWasReceived = true;
                    commandsList[index]?.SetIsCmdACKReceived(true);
                }

                if (commandsList[index].IsCmdACKReceived)
                {
                    // The index is zero-based, so the progress bar shows one less than the number
                    // of commands done.
                    Interfaces.V1.AppDataContext.BrarerixApp?.ProgressBar?.SetProgressValue(index);
                }
            }

            // Clears leftover text so the next run does not match against old frames.
            _incomingData.Clear();
            SerialPort?.Close(false);
        }

        /// <summary>
        /// Logs every exception so none escapes the event handler.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                HandleReceivedData();
            }
            catch (Exception ex)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("DataReceived(H42)", ex);
            }
        }

        private void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            try
            {
                // Shows whatever text is left in the port on the status bar. Failures are ignored.
                SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
