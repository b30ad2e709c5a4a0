/*
 * Builds framed text commands for a serial-attached device and sends them one at a time, retrying
 * each until it is acknowledged, while collecting and dispatching the replies that arrive on the
 * port. The command builders return IRecordCmd lists whose TransmitCommandFromHost string holds
 * STX, the hex group id, command id, checksum and packet id separated by '#', then the payload and
 * ETX. SendCommandToSerialDeviceAsync stores that list in the static _commandsList, configures and
 * opens the port, and writes each frame in turn, polling the command's IsCmdACKReceived flag. The
 * DataReceived handler appends port text to _incomingData under a lock, extracts frames and passes
 * each to ReceivedCommandHandler together with the same _commandsList. Firmware checks and updates
 * are delegated to SerialComHelper.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DraveLio.H42UartSerialCom.MeasuremntParser;
using DraveLio.H42UartSerialCom.Models;
using static DraveLio.Interfaces.V1.AppDataContext;
using DraveLio.Interfaces.V1.ComUSB;
using BrarerixLogBookManager = DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Extensions;
using LogBook = DraveLio.Interfaces.V1.BrarerixLogger.LogBook;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42.Events;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.Resources;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.H42UartSerialCom.Services.MicroChip;

public class
    UsbMicroChipSerialDeviceService : IUsbBlueSeriesSerialDeviceService
{
    /// <summary>
    /// Counter of received data events
    /// </summary>
    private static int _dataReceivedEventCounter = 0;

    /// <summary>
    /// List of the command packages sending to the device
    /// </summary>
    private static List<IRecordCmd> _commandsList = new List<IRecordCmd>();

    /// <summary>
    /// packedId Counter for a list of commans
    /// </summary>
    private static uint packetIdCommand11 = 1;

    /// <summary>
    /// Counter for the 0x01/0x03 command built by GetSerialUsbDeviceIdCommand_1_3. Like
    /// packetIdCommand11 it is static, shared by all instances and not reset by the constructor,
    /// and it is post-incremented, so the first frame carries packet id 1.
    /// </summary>
    private static uint packetIdCommand12 = 1;

    /// <summary>
    /// Upper bound on write attempts per command in SendCommandToBlueDevices. A command still
    /// unacknowledged after 10 attempts is left behind, and the loop moves on to the next command
    /// without raising an error.
    /// </summary>
    private const int MAX_SENT_COMMAND = 10;

    /// <summary>
    /// Firmware versions of the serial devices
    /// </summary>
    private readonly Dictionary<string, int> _devicesFirmware;

    /// <summary>
    /// Storage for incoming data
    /// </summary>
    private readonly StringBuilder _incomingData;

    /// <summary>
    /// Guards _incomingData and _splittedReceivedCommand, which HandleReceivedDataAsync changes
    /// from the port's event thread.
    /// </summary>
    private readonly object _incomingDataLock = new();
    /// <summary>
    /// Frames extracted from the port that are still waiting for their command's acknowledgement.
    /// They persist across DataReceived events, so a frame is handled again on each later event
    /// until it is dropped, and the list is emptied after a completed send run.
    /// </summary>
    private List<string> _splittedReceivedCommand;

    /// <summary>
    /// Initiate service
    /// </summary>
    public UsbMicroChipSerialDeviceService()
    {
        // _commandsList is static, so this assignment resets it for every instance, not only for
        // this one.
        _commandsList = new List<IRecordCmd>();
        _splittedReceivedCommand = new List<string>();
        _incomingData = new StringBuilder();
        _devicesFirmware = new Dictionary<string, int>();
        // The name "COM1" is set here, while SendCommandToBlueDevices sets only the framing,
        // timeouts and buffer sizes.
        this.SerialPort = new BrarerixSerialPort("COM1");
    }

    /// <summary>
    /// Event driven from publisher when a serial device is plugged in
    /// </summary>
    public event EventHandler<SearchForSerialUsbDevicesArgs>? UsbSerialSearching;

    /// <summary>
    /// Contains all instancen for serial port communication properties and methods
    /// </summary>
    public BrarerixSerialPort SerialPort { get; }

    /// <summary>
    /// Passed to each ReceivedCommandHandler created for an incoming frame.
    /// </summary>
    internal ISerialDeviceHandler DeviceHandler => this.SerialPort.MicroChipSerialDeviceHandler;

    /// <summary>
    /// Checks if there are valid/new firmware updates for the device
    /// </summary>
    /// <returns>FirmwareProperties</returns>
    public FirmwareProperties DeviceFirmwareAvailabilityChecks(
        EDialogWorkspace dialogWorkspace)
    {
        // The result is computed only from the version map in _devicesFirmware.
        return SerialComHelper.GetFirmwareAvailabilityChecks(_devicesFirmware);
    }

    /// <summary>
    /// Updates a H42 device for a firmware update if there is a newer vesrion available
    /// </summary>
    /// <returns>the counter commands of the update, or null if there is no update available</returns>
    public async Task<CounterCommands?> DoSerialDeviceFirmwareUpdatesAsync(EDialogWorkspace dialogWorkspace)
    {
        // Item2 is the availability flag. Item1, the device info, is not used here.
        var newUpdatesFtpTask = await this.IsNewFirmwareUpdatesAvailableAsync(dialogWorkspace);
        if (newUpdatesFtpTask.Item2)
        {
            return await this.DoUpdateCurrentFirmwareAsync(dialogWorkspace);
        }

        return null;
    }

    /// <summary>
    /// Updating firmware to device available
    /// </summary>
    /// <returns></returns>
    public Task<CounterCommands?> DoUpdateCurrentFirmwareAsync(EDialogWorkspace dialogWorkspace)
    {
        // Passes this service to the helper, so the update runs through this class's command
        // builders and send path.
        return SerialComHelper.ExecuteUpdateCurrentFirmwareAsync(this, dialogWorkspace);
    }

    /// <summary>
    /// Builds one 0x01/0x02 frame with a packet id supplied by the caller. For example, with
    /// payload "0000002A" and packetId 3 the frame is STX "01#02#" + checksum +
    /// "#00000003#0000002A" ETX '\0'. The checksum is a byte, so X8 pads it to eight digits (0x5A
    /// becomes "0000005A").
    /// </summary>
    private List<IRecordCmd> GetCommand_1_2(uint packetId, string? payload)
    {
        byte groupCommandId = 0x01;
        byte commandId = 0x02;
        byte crc32 = CRC32Calculator.ComputeXorCrc(payload);
        var transmitCommandFromHost = "\u0002" + $"{groupCommandId:X2}" + "#" +
                                      $"{commandId:X2}" + "#" +
                                      $"{crc32:X8}" + "#" +
                                      $"{packetId:X8}" + "#" +
                                      $"{payload}" + "\u0003" + '\0';
        var cmd = new CommandH42Device
        {
            GroupCmdID = groupCommandId,
            CommandID = commandId,
            PayLoad = payload,
            CRC32 = crc32,
            PacketId = packetId,
            TransmitCommandFromHost = transmitCommandFromHost,
        };

        return new List<IRecordCmd> { cmd };
    }

    /// <summary>
    /// Building the command package for send charge h42 data list (command 0x02)
    /// </summary>
    /// <returns></returns>
    public List<IRecordCmd> GetCommand_1_2()
    {
        // Reads the charges from the static UartSerialComportResponse.MessPunktH42. An empty list
        // yields an empty command list.
        var chargesCount = UartSerialComportResponse.MessPunktH42.Count;
        List<IRecordCmd> returnList = new List<IRecordCmd>();
        for (var i = 0; i < chargesCount; i++)
        {
            ChargeH42 chargeBlueSeries = UartSerialComportResponse.MessPunktH42[i];
            // ChargeIndex is formatted as eight uppercase hex digits, so 42 becomes "0000002A".
            string payload = $"{chargeBlueSeries.ChargeIndex:X8}";
            // The packet id is the charge's list position starting at 0; neither static counter is
            // used.
            var listCmd = GetCommand_1_2((uint)i, payload);
            returnList.AddRange(listCmd);
        }

        return returnList;
    }

    /// <summary>
    /// Building the command package for getting the list of valid charges (command 0x01)
    /// </summary>
    /// <returns></returns>
    public List<IRecordCmd> GetListValidChargeCommand_1_1()
    {
        byte group_command_id = 0x01;
        byte command_id = 0x01;
        string payload = string.Empty;
        // Post-increment: this frame uses the current value and the shared counter advances, so
        // successive calls give ids 1, 2, 3 and so on across all instances.
        var current_packetId = packetIdCommand11++;
        byte crc32 = CRC32Calculator.ComputeXorCrc(payload);
        // Frames built by the 0x01 group builders end with a '\0' after ETX. S-record frames end
        // at ETX.
        var transmitCommandFromHost = "\u0002" + $"{group_command_id:X2}" + "#" +
                                      $"{command_id:X2}" + "#" +
                                      $"{crc32:X8}" + "#" +
                                      $"{current_packetId:X8}" + "#" +
                                      $"{payload}" + "\u0003" + '\0';
        var cmd = new CommandH42Device
        {
            GroupCmdID = group_command_id,
            CommandID = command_id,
            PayLoad = payload,
            CRC32 = crc32,
            PacketId = current_packetId,
            TransmitCommandFromHost = transmitCommandFromHost,
        };
        var returnList = new List<IRecordCmd> { cmd };
        return returnList;
    }

    /// <summary>
    /// Building the command package for GetVersionInfo like: serial number, battery voltage and so on
    /// </summary>
    /// <returns></returns>
    public List<IRecordCmd> GetSerialUsbDeviceIdCommand_1_3()
    {
        byte group_command_id = 0x01;
        byte command_id = 0x03;
        string payload = string.Empty;
        // Draws from packetIdCommand12, a separate sequence from the 0x01/0x01 command.
        var current_packetId = packetIdCommand12++;
        byte crc32 = CRC32Calculator.ComputeXorCrc(payload);
        var transmitCommandFromHost = "\u0002" + $"{group_command_id:X2}" + "#" +
                                      $"{command_id:X2}" + "#" +
                                      $"{crc32:X8}" + "#" +
                                      $"{current_packetId:X8}" + "#" +
                                      $"{payload}" + "\u0003" + '\0';
        var cmd = new CommandH42Device
        {
            GroupCmdID = group_command_id,
            CommandID = command_id,
            PayLoad = payload,
            CRC32 = crc32,
            PacketId = current_packetId,
            TransmitCommandFromHost = transmitCommandFromHost,
        };
        var returnList = new List<IRecordCmd> { cmd };
        return returnList;
    }

    /// <summary>
    /// Building the command packet for S-Record updates (h42-device firmware)
    /// </summary>
    /// <returns></returns>
    public List<IRecordCmd> GetSRecordCommand_2_2(List<SRecordFormatted> sRecords)
    {
        // Packet ids start again at 1 on each call, because they come from the list index.
        var commands = GetExtractedSRecordCommands(sRecords);
        return commands;
    }

    /// <summary>
    /// Returning an indicator whether the are any new firmware updates on the server
    /// </summary>
    /// <returns>Boolean</returns>
    public async Task<Tuple<H42DeviceInfo?, bool>> IsNewFirmwareUpdatesAvailableAsync(EDialogWorkspace workspace)
    {
        // Returns the device info together with the availability flag that
        // DoSerialDeviceFirmwareUpdatesAsync tests.
        return await SerialComHelper.GetFirmwareUpdatesAvailabilityAsync(SerialPort, workspace);
    }

    /// <summary>
    /// Returning an indicator whether the are any new firmware updates on the server for the blue device
    /// </summary>
    /// <returns>Tuple(true,h42DeviceDto) if there are any new firmwares on the online server</returns>
    public Task<Tuple<H42DeviceDto?, bool>> IsNewFirmwareUpdatesAvailableAsync(H42DeviceManager deviceManager)
    {
        return SerialComHelper.GetDeviceFirmwareMetaData(deviceManager);
    }

    /// <summary>
    /// Ping server for a connection
    /// </summary>
    /// <returns></returns>
    public async Task<PingResponse> PingAsync()
    {
        // A new HTTP client is created on every ping, and the response from
        // OloServerSettings.OLO_SERVER is deserialized into a PingResponse.
        var httpClientService = new HttpClientOloServer();
        var content = httpClientService.GetContentAsync<PingResponse>(OloServerSettings.OLO_SERVER);
        return await content;
    }

    /// <summary>
    /// Event for a host serial device connected
    /// </summary>
    public void PublishUsbDevicesPluggedInPublishUsbDevicesPluggedIn()
    {
        // Raises UsbSerialSearching with empty arguments so subscribers start their own device
        // search.
        this.SearchingForSerialUsbDevices(new SearchForSerialUsbDevicesArgs());
    }

    /// <summary>
    /// The fundamental sending command for the h42-device
    /// </summary>
    /// <param name="commands"></param>
    /// <returns></returns>
    public async Task SendCommandToSerialDeviceAsync(List<IRecordCmd> commands)
    {
        // The busy flag and progress maximum are set for the whole send and reset below on success
        // and on a caught failure alike.
        MainViewModel.IsImportOrExportTaskStarted = true;
        // The maximum equals the command count. SendCommandToBlueDevices sets the progress value
        // to the index of each acknowledged command.
        BrarerixApp?.ProgressBar?.SetMaximum(commands.Count);
        // Blocks the calling thread for at most 2.5 s while a property read is running, so the
        // send does not interleave with it.
        this.CheckIfReadingUsbSerialProperties();
        try
        {
            await this.SendCommandToBlueDevices(commands);
        }
        catch (Exception exception)
        {
            // Reached only by exceptions that SendCommandToBlueDevices lets through, because it
            // catches everything inside its own try. Both buffers are discarded and the port is
            // disposed before logging.
            this.SerialPort?.DiscardOutBuffer();
            this.SerialPort?.DiscardInBuffer();
            this.SerialPort?.Dispose();
            LogBook.LogEntry("ToH42Device(exit)", exception);
        }

        MainViewModel.IsImportOrExportTaskStarted = false;
        BrarerixApp?.ProgressBar?.SetMaximum(0);
        MainViewModel?.DisableRadProgressBusy();
    }

    private void CheckIfReadingUsbSerialProperties()
    {
        // Without a running property read there is nothing to wait for.
        if (!this.SerialPort.IsReadingSerialUsbProperties)
        {
            return;
        }

        const int TIMEOUT_MS = 2500;
        var start = DateTime.Now;

        // Spins without sleeping and ends when the flag clears or 2500 ms pass, whichever comes
        // first. A timeout is not reported, and sending goes ahead anyway.
        while ((DateTime.Now - start).TotalMilliseconds < TIMEOUT_MS)
        {
            if (!this.SerialPort.IsReadingSerialUsbProperties)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Get S-Record commands
    /// </summary>
    /// <param name="listOfPayloadData"></param>
    /// <returns></returns>
    private List<IRecordCmd> GetExtractedSRecordCommands(List<SRecordFormatted> listOfPayloadData)
    {
        List<IRecordCmd> listIfCommands = new List<IRecordCmd>();
        byte groupCommandId = 0x02;
        byte commandId = 0x02;
        for (var index = 0; index < listOfPayloadData.Count; index++)
        {
            var sRecord = listOfPayloadData[index];
            byte sCountRecord = sRecord.SRecordCount;
            var payload = sRecord.SRecord;
            // Removes line breaks so each S-record is sent as a single line. Environment.NewLine
            // is removed first (CRLF on Windows), then any lone LF or CR.
            payload = payload.Replace(Environment.NewLine, "");
            payload = payload.Replace("\n", "");
            payload = payload.Replace("\r", "");
            payload = payload.Trim();
            // The checksum is taken over the cleaned payload, so it matches the text actually
            // written.
            byte crc32 = CRC32Calculator.ComputeXorCrc(payload);
            // One-based packet id: the first record in the list is sent as "00000001".
            int packetId = index + 1;
            var transmitCommandFromHost = "\u0002" + $"{groupCommandId:X2}" + "#" +
                                          $"{commandId:X2}" + "#" +
                                          $"{crc32:X8}" + "#" +
                                          $"{packetId:X8}" + "#" +
                                          $"{payload.Length:X8}" + "#" +
                                          $"{payload}" + "\u0003";
            var cmd = new CommandSRecord
            {
                GroupCmdID = groupCommandId,
                CommandID = commandId,
                PayLoad = payload,
                CRC32 = crc32,
                CountSentSRecord = sCountRecord,
                PacketId = packetId,
                ItemDescription = DraveLio.Core.Resources.Resources.TextFirmwareUpdateWait,
                TransmitCommandFromHost = transmitCommandFromHost,
            };
            listIfCommands.Add(cmd);
        }

        return listIfCommands;
    }

    /// <summary>
    /// Runs synchronously on the port's DataReceived thread, despite the Async suffix.
    /// </summary>
    private void HandleReceivedDataAsync()
    {
        if (!this.SerialPort.IsOpen)
        {
            return;
        }

        try
        {
            // A frame can arrive split across several events, so the text is accumulated in
            // _incomingData rather than parsed chunk by chunk.
            string dataReceivedFrames = SerialPort.ReadExisting();
            if (string.IsNullOrEmpty(dataReceivedFrames))
            {
                return;
            }

            lock (_incomingDataLock)
            {
                _incomingData.Append(dataReceivedFrames);

                // Frames are extracted from the whole accumulated buffer. If none are complete
                // yet, the partial text stays buffered for the next event.
                var textFromStartAndEnd = UsbComUtils.GetTextFromStartAndEndV2(_incomingData.ToString());
                if (textFromStartAndEnd.Count == 0)
                {
                    // This early return inside the lock also skips PublishDataReceived for this
                    // chunk.
                    return;
                }

                foreach (var texts in textFromStartAndEnd)
                {
                    // The Contains check keeps the same frame text from being listed, and
                    // dispatched, twice.
                    if (!_splittedReceivedCommand.Contains(texts)) _splittedReceivedCommand.Add(texts);
                }

                // Iterates over a snapshot, because entries are removed from the list inside the
                // loop.
                foreach (var texts in _splittedReceivedCommand.ToList())
                {
                    // A new handler is created for each frame, holding the shared command list so
                    // the reply can be matched to a sent command.
                    var receivedCommand = new ReceivedCommandHandler(this, texts, _commandsList, this.DeviceHandler);
                    receivedCommand.HandleIncomningCommand();
                    var commandFromHost = receivedCommand.SentActualCommand;
                    // When the frame matches no sent command, it is dropped from both the list and
                    // the buffer so it is not handled again.
                    if (commandFromHost == null)
                    {
                        _splittedReceivedCommand.Remove(texts);
                        // StringBuilder.Replace removes every occurrence of the frame text from
                        // the buffer.
                        _incomingData.Replace(texts, string.Empty);
                        continue;
                    }

                    // Only acknowledged frames are removed. Any other frame stays in both places
                    // and is dispatched again on the next DataReceived event.
                    if (commandFromHost.IsCmdACKReceived)
                    {
                        _splittedReceivedCommand.Remove(texts);
                        _incomingData.Replace(texts, string.Empty);
                    }
                }
            }

            // Publishes the raw chunk outside the lock.
            this.SerialPort.PublishDataReceived(dataReceivedFrames);
        }
        catch (System.IO.IOException ioException)
        {
            // Every exception is logged and swallowed, because this runs on the port's event
            // thread with no caller to receive it.
            LogBook.LogEntry("datareceived-ioexception(H42)", ioException);
        }
        catch (ObjectDisposedException disposedException)
        {
            LogBook.LogEntry("datareceived-disposedexception(H42)", disposedException);
        }
        catch (TimeoutException timeException)
        {
            LogBook.LogEntry("datareceived-timeoutexception(H42)", timeException);
        }
        catch (Exception exception)
        {
            LogBook.LogEntry("datareceived-exception(H42)", exception, "");
        }
    }

    /// <summary>
    /// Event for a host serial device connected
    /// </summary>
    /// <param name="eventArgs"></param>
    private void SearchingForSerialUsbDevices(SearchForSerialUsbDevicesArgs eventArgs)
    {
        this.UsbSerialSearching?.Invoke(this, eventArgs);
    }

    private async Task SendCommandToBlueDevices(List<IRecordCmd> commands)
    {
        MainViewModel.EnableRadProgressBusy();
        // Replacing the shared list lets the receive path match replies against exactly these
        // commands.
        _commandsList = commands;
        try
        {
            // Sets 8 data bits, no parity, one stop bit and no handshake. The baud rate is not set
            // here.
            this.SerialPort.DataBits = 8;
            this.SerialPort.Parity = Parity.None;
            this.SerialPort.StopBits = StopBits.One;
            this.SerialPort.Handshake = Handshake.None;
            this.SerialPort.WriteTimeout = 8000;
            this.SerialPort.ReadTimeout = 8000;
            this.SerialPort.ReadBufferSize = 65536;
            this.SerialPort.WriteBufferSize = 65536;

            // Handlers are attached on each call and detached in finally, so repeated sends do not
            // stack duplicate handlers.
            this.SerialPort.DataReceived += this.SerialPort_DataReceived;
            this.SerialPort.ErrorReceived += this.SerialPort_ErrorReceived;

            // Closes any earlier session before opening, so Open starts from a closed port.
            this.SerialPort.Close(false);
            this.SerialPort.Open();

            // send the entire commands one after another
            for (var i = 0; i < _commandsList.Count; i++)
            {
                IRecordCmd currentCommand = _commandsList[i];
                var retryCount = 0;
                const int perCommandTimeoutMs = 2000;

                // Rewrites the frame until the command's flag shows an acknowledgement or
                // MAX_SENT_COMMAND attempts are used.
                while (retryCount < MAX_SENT_COMMAND && !currentCommand.IsCmdACKReceived)
                {
                    retryCount++;
                    // Reopen port immediately submit the next SRecord command (maybe a boost-up)
                    if (!this.SerialPort.IsOpen)
                    {
                        this.SerialPort.Close(false);
                        this.SerialPort.Open();
                    }

                    this.SerialPort.Write(currentCommand.TransmitCommandFromHost);

                    // The backoff grows by 250 ms per attempt and is capped at 1500 ms: attempt 1
                    // waits 250 ms, attempt 3 waits 750 ms, and attempt 6 and later wait 1500 ms.
                    var backoffMs = Math.Min(1500, 250 * retryCount); // up to 1.5s incremental waiting time
                    // The token's lifetime counts from here (2250 ms on the first attempt), so
                    // time spent in the first wait is taken out of the window that WaitForAckAsync
                    // gets.
                    using (var cts = new CancellationTokenSource(perCommandTimeoutMs + backoffMs))
                    {
                        // 1. Time delaying sending to the device
                        await currentCommand.WaitForCommandAckAsync(2500).ConfigureAwait(false);

                        // 2. Wait for Ack within perCommandTimeout it waiting in the loop
                        var ackReceived =
                            await WaitForAckAsync(currentCommand, perCommandTimeoutMs, cts.Token)
                                .ConfigureAwait(false);
                        // Counts how many wait rounds this command has been through.
                        currentCommand.CounterWaitingForCommand++;

                        // 3 Did't Get ACK: waiting for retry
                        if (!ackReceived)
                        {
                            // Waits only after a missed acknowledgement. A received one ends the
                            // loop through the while condition.
                            await Task.Delay(backoffMs).ConfigureAwait(false);
                        }
                    }
                }

                // Progress advances only for acknowledged commands. A command that exhausted its
                // retries leaves the bar unchanged.
                if (currentCommand.IsCmdACKReceived)
                {
                    BrarerixApp?.ProgressBar?.SetProgressValue(i);
                }
            }

            // The port is disposed only on success; finally detaches the handlers and closes the
            // port on an exception too.
            this.SerialPort.Close(true);
            this.SerialPort.Dispose();
            // Clears leftover frames so the next run does not dispatch replies from this one.
            _splittedReceivedCommand.Clear();
        }
        catch (TimeoutException timeoutException)
        {
            LogBook.LogEntry("SendCommand-TimeoutException(H42)", timeoutException);
        }
        catch (System.IO.IOException ioException)
        {
            LogBook.LogEntry("SendCommand-IOException(H42)", ioException);
        }
        catch (InvalidOperationException invalidOperationException)
        {
            LogBook.LogEntry("SendCommand-InvalidOperationException(H42)",
                invalidOperationException);
        }
        catch (Exception exception)
        {
            LogBook.LogEntry("SendCommand-Exception(H42)", exception);
        }
        finally
        {
            // Detaching in finally keeps the handlers from staying attached after an exception.
            this.SerialPort.DataReceived -= this.SerialPort_DataReceived;
            this.SerialPort.ErrorReceived -= this.SerialPort_ErrorReceived;
            if (this.SerialPort.IsOpen)
            {
                this.SerialPort.Close(true);
            }
        }

        MainViewModel.DisableRadProgressBusy();
    }

    private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        HandleReceivedDataAsync();
    }

    private void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
    {
        // Shows whatever text is buffered on the port in the status bar when the port reports an
        // error.
        this.SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
    }

    /// <summary>
    /// Returns true only if the flag is seen set on a timer tick before the delay ends or the token
    /// cancels it.
    /// </summary>
    private static async Task<bool> WaitForAckAsync(IRecordCmd command, int timeoutMs, CancellationToken cancellationToken)
    {
        // SetResult _only_ with the actual arrived IsCmdACkReceived
        var ackTcs = new TaskCompletionSource<bool>();
        // A System.Timers.Timer fires on thread-pool threads, and the using declaration disposes
        // it when the method returns.
        using var timer = new System.Timers.Timer(50) { AutoReset = true };

        // Poll every 50 ms
        timer.Elapsed += (s, e) =>
        {
            if (command.IsCmdACKReceived)
            {
                // TrySetResult is used because the timer keeps firing after the result is set, and
                // a second set must not throw.
                ackTcs.TrySetResult(true);
            }
        };
        timer.Start();

        // Abbrechbarer Delay für den Timeout
        var completions = Task.Delay(timeoutMs, cancellationToken)
            .ContinueWith(_ => false, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Default);

        // Which task ended first?
        Task<bool> finished = await Task.WhenAny(ackTcs.Task, completions).ConfigureAwait(false);
        timer.Stop();

        // Equals compares task references. If the acknowledgement task finished first, its Result
        // is already available and reading it does not block.
        return !Equals(finished, completions) && ackTcs.Task.Result;
    }
}
