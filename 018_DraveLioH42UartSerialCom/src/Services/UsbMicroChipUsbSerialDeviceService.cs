/*
 * Builds text command frames for a serial device, sends them in batches over one serial port with
 * retries until each is acknowledged, and matches the device's replies to the commands sent. The
 * command builders each produce a frame of STX, hex fields separated by '#', a payload and ETX.
 * SendCommandToSerialDeviceAsync opens the port, writes the frames one at a time and polls each
 * command's acknowledgement flag. Replies arrive through the port's DataReceived event in
 * HandleReceivedDataAsync, which buffers text under a lock and passes each extracted token to a
 * ReceivedCommandHandler together with the static command list. The send loop and the receive path
 * therefore share that list and the command objects in it. Firmware checks, firmware updates and
 * the server ping are passed on to helper classes.
 */
using DraveLio.H42UartSerialCom.Events;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Extensions;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DraveLio.Core.Resources;

namespace DraveLio.H42UartSerialCom.Services
{
    /// <summary>
    /// Class UsbMicroChipUsbSerialDeviceService.
    /// Implements the <see cref="DraveLio.Interfaces.V1.H42.IUsbBlueSeriesSerialDeviceService" />
    /// </summary>
    /// <seealso cref="IUsbBlueSeriesSerialDeviceService" />
    public class UsbMicroChipUsbSerialDeviceService : IUsbBlueSeriesSerialDeviceService
    {
        /// <summary>
        /// Firmware data handed to SerialComHelper by DeviceFirmwareAvailabilityChecks; the
        /// constructor starts it empty.
        /// </summary>
        private Dictionary<string, int> _devicesFirmware;
        /// <summary>
        /// Serves two roles: the most sends per command in SendCommandToBlueDevices, and a 10 ms
        /// pause in each polling round of WaitAndCheckIfCommandIsReceived.
        /// </summary>
        private const int MAX_SENT_COMMAND = 10;
        /// <summary>
        /// Static, so every instance shares it; the constructor replaces it with an empty list,
        /// SendCommandToBlueDevices replaces it with the batch being sent, and each
        /// ReceivedCommandHandler receives it to match replies.
        /// </summary>
        private static List<IRecordCmd> _commandsList = new List<IRecordCmd>();
        /// <summary>
        /// Accumulates text read from the port until complete tokens can be taken out; it is read
        /// and changed only inside the _incomingDataLock lock.
        /// </summary>
        private StringBuilder _incomingData;
        private readonly object _incomingDataLock = new object();
        /// <summary>
        /// Tokens taken from _incomingData that still await handling; a token stays across reads
        /// until its command is unknown or acknowledged, and the list is cleared after a completed
        /// batch.
        /// </summary>
        private List<string> _splittedReceivedCommand;
        /// <summary>
        /// Static packet counters shared by all instances and not reset in this class; each starts
        /// at 1 and is raised after each use.
        /// </summary>
        private static uint packetIdCommand11 = 1u;
        private static uint packetIdCommand12 = 1u;
        private static int _dataReceivedEventCounter = 0;

        /// <summary>
        /// Occurs when [usb serial searching].
        /// </summary>
        public event EventHandler<SearchForSerialUsbDevicesArgs> UsbSerialSearching;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsbMicroChipUsbSerialDeviceService"/> class.
        /// </summary>
        public UsbMicroChipUsbSerialDeviceService()
        {
            // Reassigning the static list here drops any command list another instance had in
            // place.
            _commandsList = new List<IRecordCmd>();
            _splittedReceivedCommand = new List<string>();
            _incomingData = new StringBuilder();
            _devicesFirmware = new Dictionary<string, int>();
            // The port is created once for COM1 and kept as a read-only property; every send batch
            // configures and opens this same object.
            SerialPort = new BrarerixSerialPort("COM1");
        }

        /// <summary>
        /// Gets the serial port.
        /// </summary>
        /// <value>The serial port.</value>
        public BrarerixSerialPort SerialPort { get; }

        /// <summary>
        /// Gets the device handler.
        /// </summary>
        /// <value>The device handler.</value>
        internal ISerialDeviceHandler DeviceHandler => SerialPort.MicroChipSerialDeviceHandler;


        /// <summary>
        /// Devices the firmware availability checks.
        /// </summary>
        /// <param name="dialogWorkspace"></param>
        /// <returns>FirmwareProperties.</returns>
        public FirmwareProperties DeviceFirmwareAvailabilityChecks(EDialogWorkspace dialogWorkspace)
        {
            // The workspace argument is not used; availability is judged from _devicesFirmware
            // alone.
            return SerialComHelper.GetFirmwareAvailabilityChecks(_devicesFirmware);
        }

        /// <summary>
        /// Does the serial device firmware updates asynchronous.
        /// </summary>
        /// <param name="dialogWorkspace"></param>
        /// <returns>Task&lt;CounterCommands&gt;.</returns>
        public async Task<CounterCommands> DoSerialDeviceFirmwareUpdatesAsync(EDialogWorkspace dialogWorkspace)
        {
            var latestFirmwareUpdates = await IsNewFirmwareUpdatesAvailableAsync(dialogWorkspace);
            // Item2 gates the update; when it is false nothing is updated and the caller receives
            // null instead of counters.
            if (latestFirmwareUpdates.Item2)
            {
                return await DoUpdateCurrentFirmwareAsync(dialogWorkspace);
            }

            return null;
        }

        /// <summary>
        /// Does the update current firmware asynchronous.
        /// </summary>
        /// <param name="dialogWorkspace"></param>
        /// <returns>Task&lt;CounterCommands&gt;.</returns>
        public Task<CounterCommands> DoUpdateCurrentFirmwareAsync(EDialogWorkspace dialogWorkspace)
        {
            // Hands this service and the workspace to SerialComHelper, which produces the returned
            // counters.
            return SerialComHelper.ExecuteUpdateCurrentFirmwareAsync(this, dialogWorkspace);
        }

        /// <summary>
        /// Gets the command 1-2.
        /// </summary>
        /// <param name="packetId">The packet identifier.</param>
        /// <param name="payload">The payload.</param>
        /// <returns>List&lt;IRecordCmd&gt;.</returns>
        private List<IRecordCmd> GetCommand_1_2(uint packetId, string payload)
        {
            byte groupCmdId = 0x01;
            byte cmdId = 0x02;

            byte crc = CRC32Calculator.ComputeXorCrc(payload);
            // Frame layout: STX, group id as two hex digits, '#', command id as two hex digits,
            // '#', the one-byte check widened to eight hex digits, '#', packet id as eight hex
            // digits, '#', payload, ETX and a trailing NUL; packet 3 with payload 0000001A gives
            // ...#00000003#0000001A followed by ETX and NUL.
            string cmdStx = "\u0002" + $"{groupCmdId:X2}" + "#" + $"{cmdId:X2}" + "#" + $"{crc:X8}" + "#" + $"{packetId:X8}" + "#" + $"{payload}" +
                "\u0003" + '\0';

            // The command object keeps each field and the finished frame; the send loop writes
            // only TransmitCommandFromHost.
            var _commandSent = new CommandH42Device()
            {
                GroupCmdID = groupCmdId,
                CommandID = cmdId,
                PayLoad = payload,
                CRC32 = crc,
                PacketId = packetId,
                TransmitCommandFromHost = cmdStx
            };

            return new List<IRecordCmd> { _commandSent };
        }

        /// <summary>
        /// Gets the command 1-2.
        /// </summary>
        /// <returns>List&lt;IRecordCmd&gt;.</returns>
        public List<IRecordCmd> GetCommand_1_2()
        {
            // One command per entry of the static MessPunktH42 list; an empty list yields an empty
            // result.
            int XboltList = UartSerialComportResponse.MessPunktH42.Count;

            var resultList = new List<IRecordCmd>();
            for (int count = 0; count < XboltList; count++)
            //get Xbolt Lists from Brarerix H42 Device
            {
                ChargeBlueSerie Xbolt = UartSerialComportResponse.MessPunktH42[count];
                // ChargeIndex is written as eight upper-case hex digits, so 26 becomes 0000001A.
                string payload = $"{Xbolt.ChargeIndex:X8}";
                // The packet id is the entry's zero-based position rather than a static counter,
                // so the first frame carries 00000000.
                var cmd = GetCommand_1_2((uint)count, payload);
                resultList.AddRange(cmd);
            }

            return resultList;
        }

        /// <summary>
        /// Gets the list valid charge command.
        /// </summary>
        /// <returns>List&lt;IRecordCmd&gt;.</returns>
        public List<IRecordCmd> GetListValidChargeCommand_1_1()
        {
            string payload = string.Empty;

            byte groupCmdId = 0x01;
            byte cmdId = 0x01;
            // Takes the current counter value and then advances it, so successive calls send
            // packet ids 1, 2, 3 and so on.
            uint packetId = packetIdCommand11;
            ++packetIdCommand11;

            // The payload is empty, so the frame has nothing between the last '#' and ETX.
            byte crc = CRC32Calculator.ComputeXorCrc(payload);
            string cmdStx = "\u0002" + $"{groupCmdId:X2}" + $"#" + $"{cmdId:X2}" + $"#" + $"{crc:X8}" + "#" + $"{packetId:X8}" + $"#" + $"{payload}" +
                "\u0003" + '\0';

            var _commandSent = new CommandH42Device()
            {
                GroupCmdID = groupCmdId,
                CommandID = cmdId,
                PayLoad = payload,
                CRC32 = crc,
                PacketId = packetId,
                TransmitCommandFromHost = cmdStx
            };

            return new List<IRecordCmd> { _commandSent };
        }

        /// <summary>
        /// Gets the serial port device identifier command.
        /// </summary>
        /// <returns>List&lt;IRecordCmd&gt;.</returns>
        public List<IRecordCmd> GetSerialUsbDeviceIdCommand_1_3()
        {
            string payload = string.Empty;

            byte groupCmdId = 0x01;
            byte cmdId = 0x03;
            // Packet ids for this command come from packetIdCommand12, read before the increment,
            // so the first call sends 1.
            uint packetId = packetIdCommand12;
            ++packetIdCommand12;

            byte crc = CRC32Calculator.ComputeXorCrc(payload);
            string cmdStx = "\u0002" + $"{groupCmdId:X2}" + $"#" + $"{cmdId:X2}" + $"#" + $"{crc:X8}" + "#" + $"{packetId:X8}" + $"#" + $"{payload}" +
                "\u0003" + '\0';

            var _commandSent = new CommandH42Device()
            {
                GroupCmdID = groupCmdId,
                CommandID = cmdId,
                PayLoad = payload,
                CRC32 = crc,
                PacketId = packetId,
                TransmitCommandFromHost = cmdStx
            };

            return new List<IRecordCmd> { _commandSent };
        }

        /// <summary>
        /// Gets the s record command 2-2.
        /// </summary>
        /// <param name="sRecords">The s records.</param>
        /// <returns>List&lt;IRecordCmd&gt;.</returns>
        public List<IRecordCmd> GetSRecordCommand_2_2(List<SRecordFormatted> sRecords)
        {
            // One command per S-record, in the same order as the input list.
            var cmdResults = GetExtractedSRecordCommands(sRecords);

            return cmdResults;
        }

        /// <summary>
        /// Determines whether new firmware updates available asynchronous.
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns>Task&lt;Tuple&lt;H42DeviceInfo, System.Boolean&gt;&gt;.</returns>
        public async Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(EDialogWorkspace workspace)
        {
            // Reads through the shared SerialPort; Item2 of the result is the flag
            // DoSerialDeviceFirmwareUpdatesAsync uses to decide whether to update.
            return await SerialComHelper.GetFirmwareUpdatesAvailabilityAsync(SerialPort, workspace);
        }

        /// <summary>
        /// Checks if new firmware updates are available asynchronous.
        /// </summary>
        /// <param name="deviceManager">The device manager.</param>
        /// <returns>Task&lt;Tuple&lt;H42DeviceDto, System.Boolean&gt;&gt;.</returns>
        public Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(H42DeviceManager deviceManager)
        {
            // This overload does not touch the port; it asks the helper for metadata through the
            // device manager.
            return SerialComHelper.GetDeviceFirmwareMetaData(deviceManager);
        }

        /// <summary>
        /// Pings asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<PingResponse> PingAsync()
        {
            // A new HTTP helper is created for each call and fetches the PingResponse from the
            // configured server address.
            var response = await new HttpClientOloServer().GetContentAsync<PingResponse>(OloServerSettings.OLO_SERVER);

            return response;
        }

        /// <summary>
        /// Users the usb serial port device were searched for usb device plugged in.
        /// </summary>
        public void PublishUsbDevicesPluggedInPublishUsbDevicesPluggedIn()
        {
            // Raises UsbSerialSearching with empty arguments; the search itself is left to the
            // listeners.
            SearchingForSerialUsbDevices(new SearchForSerialUsbDevicesArgs());
        }

        /// <summary>
        /// Sends the command to serial device asynchronous.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <returns>Task.</returns>
        public async Task SendCommandToSerialDeviceAsync(List<IRecordCmd> commands)
        {
            // The busy flag and progress maximum are set before the batch and reset afterwards
            // whether or not sending failed, because the catch below does not rethrow.
            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = true;
            AppDataContext.BrarerixApp?.ProgressBar?.SetMaximum(commands.Count);
            // Blocks the calling thread for up to 2.5 seconds while the port is still reading its
            // USB properties, so sending does not start in the middle of that read.
            CheckIfReadingUsbSerialProperties();
            try
            {
                await SendCommandToBlueDevices(commands);
            }
            catch (Exception ex)
            {
                // SendCommandToBlueDevices handles its own exceptions, so this block runs only for
                // errors outside its try, such as from the busy-indicator calls or its finally
                // block; the port is then emptied and disposed.
                SerialPort?.DiscardOutBuffer();
                SerialPort?.DiscardInBuffer();
                SerialPort?.Dispose();
                LogBook.LogEntry("ToH42Device(exit)", ex);
            }

            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;

            // A maximum of zero resets the progress bar after the batch.
            AppDataContext.BrarerixApp?.ProgressBar?.SetMaximum(0);
            AppDataContext.MainViewModel?.DisableRadProgressBusy();
        }

        /// <summary>
        /// Waits for command acknowledgement asynchronous and
        /// check if command is received.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>Task.</returns>
        private static async Task WaitAndCheckIfCommandIsReceived(IRecordCmd command)
        {
            // Polls the acknowledgement flag about every 30 ms (a 20 ms delay plus the 10 ms
            // MAX_SENT_COMMAND delay) and stops after 4000 ms; Math.Abs keeps the elapsed time
            // positive if the clock is set back, and any exception just ends the wait, so the
            // caller must read IsCmdACKReceived itself.
            try
            {
                var lastCheckDateTime = DateTime.Now;
                while (!command.IsCmdACKReceived)
                {
                    await Task.Delay(20);
                    if (Math.Abs((DateTime.Now - lastCheckDateTime).TotalMilliseconds) >= 4000 || command.IsCmdACKReceived)
                    {
                        break;
                    }

                    await Task.Delay(MAX_SENT_COMMAND);
                }
            }
            catch (Exception)
            {
            }
        }

        private void CheckIfReadingUsbSerialProperties()
        {
            // Returns at once when no property read is in progress.
            if (!SerialPort.IsReadingSerialUsbProperties)
            {
                return;
            }

            var readingTimeoutInMilliSec = 2500;
            var dateTime = DateTime.Now;
            // Spins without yielding, checking the flag until it clears or 2500 ms pass; after the
            // timeout it returns even if the read is still running.
            while ((DateTime.Now - dateTime).TotalMilliseconds < readingTimeoutInMilliSec)
            {
                if (!SerialPort.IsReadingSerialUsbProperties)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the extracted s record commands.
        /// </summary>
        /// <param name="listOfPayloadData">The list of payload data.</param>
        /// <returns>List&lt;IRecordCmd&gt;.</returns>
        private List<IRecordCmd> GetExtractedSRecordCommands(List<SRecordFormatted> listOfPayloadData)
        {
            var listOfCommands = new List<IRecordCmd>();
            // Firmware S-records use group 0x02 and command 0x02, and their frame has an extra
            // length field and no trailing NUL.
            byte groupCmdId = 0x02;
            byte cmdId = 0x02; // update firmware
            for (int id = 0; id < listOfPayloadData.Count; id++)
            {
                SRecordFormatted sRecord = listOfPayloadData[id];
                byte countSentHexRecord = sRecord.SRecordCount;
                // Every form of line break is stripped and the ends are trimmed, so the payload,
                // check and length cover the record text only.
                string payload = sRecord.SRecord.Replace(Environment.NewLine, "").ToString();
                payload = payload.Replace("\n", "");
                payload = payload.Replace("\r", "");
                payload = payload.Trim();
                byte crc = CRC32Calculator.ComputeXorCrc(payload);
                // Packet ids start at 1 here, so the first record is 00000001 and the tenth is
                // 0000000A.
                int packetId = id + 1;

                // The extra field is the payload length in eight hex digits; a 44-character record
                // gives 0000002C.
                string cmdStx = "\u0002" + $"{groupCmdId:X2}" + $"#" + $"{cmdId:X2}" + $"#" + $"{crc:X8}" + "#" + $"{packetId:X8}" + $"#" +
                                $"{payload.Length:X8}" + $"#" + $"{payload}" + "\u0003";

                var _commandSent = new CommandSRecord()
                {
                    GroupCmdID = groupCmdId,
                    CommandID = cmdId,
                    PayLoad = payload,
                    CRC32 = crc,
                    CountSentSRecord = countSentHexRecord,
                    PacketId = packetId,
                    ItemDescription = Resources.TextFirmwareUpdateWait,
                    TransmitCommandFromHost = cmdStx
                };

                listOfCommands.Add(_commandSent);
            }

            return listOfCommands;
        }

        /// <summary>
        /// Handles the received data asynchronous.
        /// </summary>
        private void HandleReceivedDataAsync()
        {
            // Data events on a closed port are ignored.
            if (!SerialPort.IsOpen)
            {
                return;
            }

            try
            {
                // A TimeoutException from this read is only logged below, and the next data event
                // reads again.
                var data = SerialPort.ReadLine();
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }
                // The lock keeps buffer and pending-list updates from overlapping between data
                // events.
                lock (_incomingDataLock)
                {
                    _incomingData.Append(data);
                    var receivedCommandTokens = _incomingData.ToString().GetTextFromStartAndEndV2();
                    // With no complete token yet, the text stays buffered for the next read; this
                    // return also skips PublishDataReceived.
                    if (receivedCommandTokens.Count == 0)
                    {
                        return;
                    }

                    receivedCommandTokens.ForEach(command =>
                    {
                        // A token already pending is not added twice, so identical replies
                        // collapse into one entry.
                        if (!_splittedReceivedCommand.Contains(command)) _splittedReceivedCommand.Add(command);
                    });
                    // Iterates a copy because entries are removed inside the loop.
                    foreach (var command in _splittedReceivedCommand.ToList())
                    {
                        ReceivedCommandHandler receivedCmd =
                            new ReceivedCommandHandler(this, command, _commandsList, DeviceHandler);
                        receivedCmd.HandleIncomningCommand();
                        IRecordCmd recordSent = receivedCmd.SentActualCommand;
                        // No matching sent command: the token is discarded and its text is cut
                        // from the buffer so it is not extracted again.
                        if (recordSent == null)
                        {
                            _splittedReceivedCommand.Remove(command);
                            _incomingData.Replace(command, string.Empty);
                            continue;
                        }

                        // Acknowledged commands get the same clean-up; tokens for commands not yet
                        // acknowledged stay pending and are handled again on the next read.
                        if (recordSent.IsCmdACKReceived)
                        {
                            _splittedReceivedCommand.Remove(command);
                            _incomingData.Replace(command, string.Empty);
                        }
                    }
                }

                // Listeners get the raw line only after the buffer has been processed.
                SerialPort.PublishDataReceived(data);

            }
            catch (IOException ex)
            {
                // I/O and disposal errors are logged before the handling thread is aborted.
                LogBook.LogEntry("datareceived-ioexception(H42)", ex);
                Thread.CurrentThread.Abort();
            }
            catch (ObjectDisposedException ex)
            {
                LogBook.LogEntry("datareceived-disposedexception(H42)", ex);
                Thread.CurrentThread.Abort();
            }
            catch (TimeoutException ex)
            {
                // Timeouts and invalid-operation errors are only logged; the handler returns and
                // later events continue.
                LogBook.LogEntry("datareceived-timeoutexception(H42)", ex);
            }
            catch (InvalidOperationException ex)
            {
                LogBook.LogEntry("datareceived-invalidoperationexception(H42)", ex);
            }
        }

        /// <summary>
        /// Searchings for serial usb devices.
        /// </summary>
        /// <param name="eventArgs">The <see cref="SearchForSerialUsbDevicesArgs" /> instance containing the event data.</param>
        private void SearchingForSerialUsbDevices(SearchForSerialUsbDevicesArgs eventArgs)
        {
            UsbSerialSearching?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Sends the command b luet series.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <returns>Task.</returns>
        private async Task SendCommandToBlueDevices(List<IRecordCmd> commands)
        {
            // Shows the busy indicator; DisableRadProgressBusy at the end hides it again, also
            // after a logged error.
            AppDataContext.MainViewModel.EnableRadProgressBusy(true, null);
            // Placing the batch in the shared static list lets ReceivedCommandHandler match
            // replies against exactly these commands.
            _commandsList = commands;
            // cmd set parameters
            try
            {
                // Sets 8 data bits, no parity, one stop bit and no handshake, with write and read
                // timeouts of 2000 ms, before the port is opened.
                SerialPort.DataBits = 8;
                SerialPort.Parity = Parity.None;
                SerialPort.StopBits = StopBits.One;
                SerialPort.Handshake = Handshake.None;
                // cmd set events
                SerialPort.WriteTimeout = 2000;
                SerialPort.ReadTimeout = 2000;
                // The handlers are attached before Open so that no early reply is missed. They are
                // detached when the batch ends.
                SerialPort.DataReceived += SerialPort_DataReceived;
                SerialPort.ErrorReceived += SerialPort_ErrorReceived;
                // finally SerialPort is opened
                SerialPort.Open();
                // Commands go strictly one after another; the next is not sent until the current
                // one is acknowledged or has been tried MAX_SENT_COMMAND (10) times.
                for (var index = 0; index < _commandsList.Count; ++index)
                {
                    IRecordCmd record = _commandsList[index];
                    var retryCount = 0;
                    // Worst case per command is 10 sends, each followed by the 3000 ms wait passed
                    // to WaitForCommandAckAsync and up to 4000 ms more in
                    // WaitAndCheckIfCommandIsReceived.
                    while (retryCount < MAX_SENT_COMMAND && !_commandsList[index].IsCmdACKReceived)
                    {
                        retryCount++;

                        // A port that closed mid-batch is closed fully and reopened before the
                        // retry.
                        if (SerialPort.IsOpen.Equals(false))
                        {
                            SerialPort.Close(false);
                            SerialPort.Open();
                        }

                        SerialPort.Write(record.TransmitCommandFromHost);
                        await record.WaitForCommandAckAsync(3000);

                        // Counts each send attempt on the command itself.
                        record.CounterWaitingForCommand++;
                        await WaitAndCheckIfCommandIsReceived(record);
                    }

                    // Progress moves only for acknowledged commands and is set to the zero-based
                    // index; a command that never acknowledges leaves the bar where it was, and
                    // the loop moves on.
                    if (_commandsList[index].IsCmdACKReceived)
                    {
                        AppDataContext.BrarerixApp?.ProgressBar?.SetProgressValue(index);
                    }
                }

                // release handlers
                SerialPort.DataReceived -= SerialPort_DataReceived;
                // After a completed batch the handlers are removed, the port is closed and
                // disposed, and pending tokens are cleared; if an exception skips this, the
                // finally block still removes the handlers and closes the port.
                SerialPort.ErrorReceived -= SerialPort_ErrorReceived;
                SerialPort.Close(true);
                SerialPort.Dispose();
                _splittedReceivedCommand.Clear();
            }
            catch (TimeoutException ex)
            {
                // Every failure is logged and swallowed, so callers cannot tell from the returned
                // task whether the batch finished.
                LogBook.LogEntry("SendCommand-TimeoutException(H42)", ex);
            }
            catch (IOException ex)
            {
                LogBook.LogEntry("SendCommand-TimeoutException(H42)", ex);
            }
            catch (InvalidOperationException ex)
            {
                LogBook.LogEntry("SendCommand-TimeoutException(H42)", ex);
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("SendCommand-Exception(H42)", ex);
            }
            finally
            {
                SerialPort.DataReceived -= SerialPort_DataReceived;
                SerialPort.ErrorReceived -= SerialPort_ErrorReceived;
                if (SerialPort.IsOpen)
                {
                    SerialPort.Close(true);
                }
            }

            AppDataContext.MainViewModel.DisableRadProgressBusy();
        }

        /// <summary>
        /// Handles the DataReceived event of the SerialPort control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SerialDataReceivedEventArgs"/> instance containing the event data.</param>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Each data event runs one synchronous read-and-parse pass.
            HandleReceivedDataAsync();
        }

        /// <summary>
        /// Handles the ErrorReceived event of the SerialPort control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SerialErrorReceivedEventArgs"/> instance containing the event data.</param>
        private void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Only reports the error text in the status bar; the send loop is not told and goes on
            // with its own retries.
            SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
        }
    }
}
