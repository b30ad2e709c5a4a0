/*
 * Builds framed ASCII commands for a USB serial device, sends them one at a time through a core
 * USB service, and reads back each reply with a bounded number of retries. Each reply is added to
 * a shared text buffer, split into complete frames and matched against the sent commands, which
 * get their ACK flags there. The list passed to SendCommandToSerialDeviceAsync is stored in a
 * static field that the reply handler reads, so sending and matching must use the same list.
 * Firmware checks and updates are handed to SerialComHelper.
 */
namespace DraveLio.H42UartSerialCom.Services.MicroChip
{
    using DraveLio.Core.Resources;
    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.ComUSB;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.BrarerixServices;
    using DraveLio.Interfaces.V1.H42;
    using DraveLio.Interfaces.V1.H42.Events;
    using DraveLio.Interfaces.V1.H42Device;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Interfaces.V1.UsbCom;
    using DraveLio.Interfaces.V1.Utilities;
    using DraveLio.H42UartSerialCom.Models;
    using DraveLio.H42UartSerialCom.MeasuremntParser;
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections.Generic;

    using System.Linq;


    public class UsbMicroChipSerialDeviceV2Service : IUsbBlueSeriesSerialDeviceService
    {
        #region privates
        /// <summary>
        /// A command is read at most this many times before the loop moves on to the next command.
        /// </summary>
        private const int MaxAttempts = 6;
        /// <summary>
        /// The pause between read attempts, and the polling step in
        /// WaitAndCheckIfCommandIsReceived.
        /// </summary>
        private const int DelayMs = 20;
        /// <summary>
        /// Used as the second argument to ScanUsbDevices and as a 10 ms pause, after each receive
        /// and in the ACK poll loop.
        /// </summary>
        private const int MAX_SENT_COMMAND = 10;

        /// <summary>
        /// Created empty in the constructor and passed to SerialComHelper to work out firmware
        /// availability.
        /// </summary>
        private Dictionary<string, int> _devicesFirmware;
        /// <summary>
        /// Static, so every instance shares it, and the constructor does not reset it;
        /// post-incremented, so the first 1/1 command gets packet id 1, the next gets 2.
        /// </summary>
        private static uint packetIdCommand11 = 1;
        /// <summary>
        /// Counter for the 1/3 command, which uses it the same way as the 1/1 counter.
        /// </summary>
        private static uint packetIdCommand12 = 1;
        /// <summary>
        /// Static and shared by all instances. Each constructor and each
        /// SendCommandToSerialDeviceAsync call replaces it, and HandleReceivedDataAsync passes it
        /// to ReceivedCommandHandler for reply matching.
        /// </summary>
        private static List<IRecordCmd> _commandsList = new List<IRecordCmd>();

        private static int _dataReceivedEventCounter = 0;
        /// <summary>
        /// Guards _incomingData and _splittedReceivedCommand while replies are added and split.
        /// </summary>
        private readonly object _incomingDataLock = new object();
        private readonly MicrochipCoreUsbService _coreUsbService;


        #endregion

        public UsbMicroChipSerialDeviceV2Service()
        {
            // Creates the transport that Open, Send, ReceiveAsync and Close go through.
            _coreUsbService = new MicrochipCoreUsbService(1500, 60, 262144);
            _commandsList = new List<IRecordCmd>();
            _splittedReceivedCommand = new List<string>();
            _incomingData = new StringBuilder();
            _devicesFirmware = new Dictionary<string, int>();
            // The port object supplies DeviceHandler and publishes received data. Transfers
            // themselves use the COM port that the USB scan finds.
            this.SerialPort = new BrarerixSerialPort("COM1");
        }

        public event EventHandler<SearchForSerialUsbDevicesArgs> UsbSerialSearching;

        public BrarerixSerialPort SerialPort { get; }

        /// <summary>
        /// Passed to each ReceivedCommandHandler along with the command list.
        /// </summary>
        internal ISerialDeviceHandler DeviceHandler => SerialPort.MicroChipSerialDeviceHandler;

        #region CommandGenerationLogics


        public FirmwareProperties DeviceFirmwareAvailabilityChecks(EDialogWorkspace dialogWorkspace)
        {
            return SerialComHelper.GetFirmwareAvailabilityChecks(_devicesFirmware);
        }

        /// <summary>
        /// Updates only when the second item of the availability tuple is true, and otherwise
        /// returns null without contacting the device again.
        /// </summary>
        public async Task<CounterCommands> DoSerialDeviceFirmwareUpdatesAsync(EDialogWorkspace dialogWorkspace)
        {
            var result = await IsNewFirmwareUpdatesAvailableAsync(dialogWorkspace);

            if (result.Item2)
            {
                return await this.DoUpdateCurrentFirmwareAsync(dialogWorkspace);
            }

            return null;
        }

        public Task<CounterCommands> DoUpdateCurrentFirmwareAsync(EDialogWorkspace dialogWorkspace)
        {
            return SerialComHelper.ExecuteUpdateCurrentFirmwareAsync(this, dialogWorkspace);
        }

        /// <summary>
        /// Frame layout: STX, group as two hex digits, '#', command id, '#', checksum, '#', packet
        /// id, '#', payload, ETX, NUL. The checksum is a byte but uses the X8 format, so 0x5A is
        /// written as "0000005A".
        /// </summary>
        private List<IRecordCmd> GetCommand_1_2(uint packetId, string payload)
        {
            byte groupCmdID = 0x01;
            byte commandID = 0x02;
            byte crc32 = CRC32Calculator.ComputeXorCrc(payload);
            string transmitCommandFromHost = "\x02" + string.Format("{0:X2}", groupCmdID) + "#" + string.Format("{0:X2}", commandID) + "#" + string.Format("{0:X8}", crc32) + "#" + string.Format("{0:X8}", packetId) + "#" + payload + "\x03" + '\0';
            var command = new CommandH42Device
            {
                GroupCmdID = groupCmdID,
                CommandID = commandID,
                PayLoad = payload,
                CRC32 = crc32,
                PacketId = packetId,
                TransmitCommandFromHost = transmitCommandFromHost
            };

            return new List<IRecordCmd> { command };
        }

        /// <summary>
        /// Builds one 1/2 command for each entry of MessPunktH42, with the charge index as an
        /// 8-digit hex payload, e.g. ChargeIndex 26 gives "0000001A". The packet ids here are list
        /// indexes starting at 0, not values from the static counters.
        /// </summary>
        public List<IRecordCmd> GetCommand_1_2()
        {
            int numberOfCharges = UartSerialComportResponse.MessPunktH42.Count;
            List<IRecordCmd> listOfCommands = new List<IRecordCmd>();

            for (int index = 0; index < numberOfCharges; index++)
            {
                var charge = UartSerialComportResponse.MessPunktH42[index];
                string payload = string.Format("{0:X8}", charge.ChargeIndex);

                var listCommand = GetCommand_1_2((uint)index, payload);

                listOfCommands.AddRange(listCommand);
            }

            return listOfCommands;
        }

        /// <summary>
        /// Builds a single 1/1 frame with an empty payload. With packet id 1 it reads STX "01#01#"
        /// + checksum + "#00000001#" + ETX + NUL.
        /// </summary>
        public List<IRecordCmd> GetListValidChargeCommand_1_1()
        {
            byte groupCmdID = 0x01;
            byte commandID = 0x01;
            string payload = "";
            uint packetId = packetIdCommand11++;
            byte crc32 = CRC32Calculator.ComputeXorCrc(payload);

            string transmitCommandFromHost = "\x02" +
                                             string.Format("{0:X2}", groupCmdID) +
                                             "#" + //spacer
                                             string.Format("{0:X2}", commandID) +
                                             "#" + //spacer
                                             string.Format("{0:X8}", crc32) +
                                             "#" + //spacer
                                             string.Format("{0:X8}", packetId) +
                                             "#" + //spacer
                                             payload +
                                             "\x03" + '\0';


            var listOfCommands = new List<IRecordCmd>
        {
            new CommandH42Device
            {
                GroupCmdID = groupCmdID,
                CommandID = commandID,
                PayLoad = payload,
                CRC32 = crc32,
                PacketId = packetId,
                TransmitCommandFromHost = transmitCommandFromHost
            },
        };

            return listOfCommands;
        }

        /// <summary>
        /// Same frame layout as 1/1 but with command id 03 and its own packet counter.
        /// </summary>
        public List<IRecordCmd> GetSerialUsbDeviceIdCommand_1_3()
        {
            byte groupCmdID = 0x01;
            byte commandID = 0x03;
            string payload = "";
            uint packetId = packetIdCommand12++;
            byte crc32 = CRC32Calculator.ComputeXorCrc(payload);

            string transmitCommandFromHost = "\x02" +
                                             string.Format("{0:X2}", groupCmdID) +
                                             "#" + //spacer
                                             string.Format("{0:X2}", commandID) +
                                             "#" + //spacer
                                             string.Format("{0:X8}", crc32) +
                                             "#" + //spacer
                                             string.Format("{0:X8}", packetId) +
                                             "#" + //spacer
                                             payload +
                                             "\x03" + '\0';


            var listOfCommands = new List<IRecordCmd>
        {
            new CommandH42Device
            {
                GroupCmdID = groupCmdID,
                CommandID = commandID,
                PayLoad = payload,
                CRC32 = crc32,
                PacketId = packetId,
                TransmitCommandFromHost = transmitCommandFromHost
            },
        };

            return listOfCommands;
        }

        public List<IRecordCmd> GetSRecordCommand_2_2(List<SRecordFormatted> sRecords)
        {
            return this.GetExtractedSRecordCommands(sRecords);
        }

        #endregion


        public async Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(EDialogWorkspace workspace)
        {
            return await SerialComHelper.GetFirmwareUpdatesAvailabilityAsync(SerialPort, workspace);
        }

        public Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(H42DeviceManager deviceManager)
        {
            return SerialComHelper.GetDeviceFirmwareMetaData(deviceManager);
        }

        /// <summary>
        /// Fetches a PingResponse from the configured server address through HttpClientOloServer.
        /// </summary>
        public async Task<PingResponse> PingAsync()
        {
            var httpClient = new HttpClientOloServer();
            PingResponse pingResponse = await httpClient.GetContentAsync<PingResponse>(OloServerSettings.OLO_SERVER);
            return pingResponse;
        }

        #region EvaluaterData

        /// <summary>
        /// If the scan finds no device it throws before any UI flag is set. If the port does not
        /// report open, the loop is skipped but the flags and progress bar are still reset.
        /// </summary>
        public async Task SendCommandToSerialDeviceAsync(List<IRecordCmd> commands)
        {
            var firstDevice = UsbExtensions.ScanUsbDevices(1240, MAX_SENT_COMMAND).FirstOrDefault();
            if (firstDevice == null)
            {
                throw new InvalidOperationException("No Microchip USB device connected.");
            }

            _commandsList = commands;
            // Opens at 19200 baud, 8 data bits, no parity, one stop bit.
            _coreUsbService.Open(firstDevice.ComPort, 19200, 8, StopBits.One, Parity.None);

            var isOpen = _coreUsbService.IsConnection();

            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = true;
            // The progress maximum equals the number of commands, and it advances only for
            // commands whose ACK is seen.
            AppDataContext.BrarerixApp?.ProgressBar?.SetMaximum(commands.Count);

            if (isOpen)
            {
                // Any exception is logged and stops the remaining commands; because it is caught
                // here, Close below still runs.
                try
                {
              

                    for (int index = 0; index < commands.Count; index++)
                    {
                    
                        var byteWritten = await WriteCommandWithRetryAsync(commands[index]).ConfigureAwait(false);

                        // Example: with no full reply, reads happen on attempts 1 to 6, with a 20
                        // ms pause after each of the first five failures and none after the sixth.
                        int attempts = 0;
                        ReadResponseResult command;
                        //Keep reading until a full response is received or maximum attempts reached
                        do
                        {
                            command = await ReadCommandAsync().ConfigureAwait(false);
                            if (command.IsFullResponse)
                                break;

                            attempts++;
                            if (attempts < MaxAttempts)
                            {
                                await Task.Delay(DelayMs).ConfigureAwait(false);
                            }

                        } while (!command.IsFullResponse && attempts < MaxAttempts);


                        // A missing extraction is stored as an empty string, and
                        // HandleReceivedDataAsync returns at once for that.
                        commands[index].ReceivedCommandFromHost = command?.ExtractedCommand ?? string.Empty;

                        this.HandleReceivedDataAsync(commands[index].ReceivedCommandFromHost);

                        // Reads the ACK flag right after the reply was handled. _commandsList is
                        // the same list as commands here because of the assignment above.
                        if (_commandsList[index].IsCmdACKReceived)
                        {
                            AppDataContext.BrarerixApp?.ProgressBar?.SetProgressValue(index);
                        }
                    }
                }
                catch (Exception exception)
                {
                    BrarerixLogger.LogBook.LogEntry("Error-usb-transfer", exception);
                }

                _coreUsbService.Close();
            }

            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
            AppDataContext.BrarerixApp?.ProgressBar?.SetMaximum(0);

            AppDataContext.MainViewModel?.DisableRadProgressBusy();
        }

        /// <summary>
        /// Sends the ASCII bytes once and returns their count. Any failure surfaces as an exception
        /// to the caller's catch.
        /// </summary>
        private async Task<int> WriteCommandWithRetryAsync(IRecordCmd command)
        {
            // Convert command to byte array (assumes ASCII encoding)
            var commandBytes = Encoding.ASCII.GetBytes(command.TransmitCommandFromHost);


            // Call the core USB service to send the command
            this._coreUsbService.Send(commandBytes);

            // Typically, you can assume success if no exception is thrown
            return commandBytes.Length;
        }

        /// <summary>
        /// Each call starts a new builder, so a partial reply from an earlier attempt is not joined
        /// here. UsbUtils.IsFullResponseExtracted decides IsFullResponse and ExtractedCommand from
        /// this single chunk after a 10 ms pause.
        /// </summary>
        private async Task<ReadResponseResult> ReadCommandAsync()
        {
            var responseBuilder = new StringBuilder();
            var extractedResponse = new ReadResponseResult();

            var data = await this._coreUsbService.ReceiveAsync();
            if (data != null)
            {
                responseBuilder.Append(Encoding.ASCII.GetString(data));
            }


            await Task.Delay(MAX_SENT_COMMAND).ConfigureAwait(false);

            return UsbUtils.IsFullResponseExtracted(responseBuilder.ToString());
        }

        /// <summary>
        /// Polls the command's ACK flag for about 4000 ms, sleeping DelayMs plus 10 ms on each
        /// pass, and ignores any exception.
        /// </summary>
        private static async Task WaitAndCheckIfCommandIsReceived(IRecordCmd command)
        {
            try
            {
                DateTime lastCheckDateTime = DateTime.Now;
                while (!command.IsCmdACKReceived)
                {
                    await Task.Delay(DelayMs);
                    if (Math.Abs((DateTime.Now - lastCheckDateTime).TotalMilliseconds) >= 4000 ||
                        command.IsCmdACKReceived)
                    {
                        break;
                    }

                    await Task.Delay(MAX_SENT_COMMAND);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Returns at once if the flag is clear; otherwise it spins without sleeping for up to 2500
        /// ms until the flag clears.
        /// </summary>
        private void CheckIfReadingUsbSerialProperties()
        {
            if (!this.SerialPort.IsReadingSerialUsbProperties)
            {
                return;
            }

            double timeoutInMilliseconds = 2500;
            DateTime timer = DateTime.Now;
            while ((DateTime.Now - timer).TotalMilliseconds < timeoutInMilliseconds)
            {
                if (!this.SerialPort.IsReadingSerialUsbProperties)
                {
                    break;
                }
            }
        }

        #endregion

        #region ReceivedEventHandler


        List<string> _splittedReceivedCommand;
        StringBuilder _incomingData;

        /// <summary>
        /// Builds one 2/2 command per S-record after stripping every line break and trimming.
        /// Packet ids start at 1, and the payload length comes before the payload, so a
        /// 42-character payload adds "0000002A". Unlike group 1 frames, these end at ETX with no
        /// NUL.
        /// </summary>
        private List<IRecordCmd> GetExtractedSRecordCommands(List<SRecordFormatted> listOfPayloadData)
        {
            List<IRecordCmd> retultListOfCommands = new List<IRecordCmd>();
            byte groupCmdID = 0x02;
            byte commandID = 0x02;

            for (int index = 0; index < listOfPayloadData.Count; index++)
            {
                var dict = listOfPayloadData[index];
                byte sRecCounter = dict.SRecordCount;
                string payLoad = dict.SRecord.Replace(Environment.NewLine, "");
                payLoad = payLoad.Replace("\n", "");
                payLoad = payLoad.Replace("\r", "");
                payLoad = payLoad.Trim();
                byte crc32 = CRC32Calculator.ComputeXorCrc(payLoad);

                int packetId = index + 1;
                string transmitCommandFromHost = "\x02" + string.Format("{0:X2}", groupCmdID) + "#" + // spacer 
                                                 string.Format("{0:X2}", commandID) + "#" + //spacer
                                                 string.Format("{0:X8}", crc32) + "#" +     //spacer
                                                 string.Format("{0:X8}", packetId) + "#" +  //spacer
                                                 string.Format("{0:X8}", payLoad.Length) + "#" +  //spacer
                                                 payLoad + "\x03";

                var command = new CommandSRecord
                {
                    GroupCmdID = groupCmdID,
                    CommandID = commandID,
                    PayLoad = payLoad,
                    CRC32 = crc32,
                    CountSentSRecord = sRecCounter,
                    PacketId = packetId,
                    ItemDescription = Resources.TextFirmwareUpdateWait,
                    TransmitCommandFromHost = transmitCommandFromHost
                };

                retultListOfCommands.Add(command);
            }

            return retultListOfCommands;
        }



        /// <summary>
        /// Adds the text to the shared buffer and splits out the complete frames. Each distinct
        /// frame is handed to a ReceivedCommandHandler. A frame is removed from the pending list
        /// and the buffer when it matches no sent command or when its command is ACKed; otherwise
        /// it stays to be handled again on the next call.
        /// </summary>
        private void HandleReceivedDataAsync(string readData)
        {
            try
            {
                if (string.IsNullOrEmpty(readData))
                {
                    return;
                }

                lock (this._incomingDataLock)
                {
                    this._incomingData.Append(readData);
                    var listOfReceivedLineCommands = UsbComUtils.GetTextFromStartAndEndV2(this._incomingData.ToString());

                    if (listOfReceivedLineCommands.Count == 0)
                    {
                        // Returning inside the lock also skips PublishDataReceived, so incomplete
                        // data is not published.
                        return;
                    }

                    // congregate all received commands
                    listOfReceivedLineCommands.ForEach(command =>
                    {
                        // Duplicates are skipped so that a frame still in the buffer is not queued
                        // twice.
                        if (!_splittedReceivedCommand.Contains(command)) _splittedReceivedCommand.Add(command);
                    });

                    // Iterates over a copy because the loop removes entries from the list.
                    foreach (var receivedCommand in _splittedReceivedCommand.ToList())
                    {
                        var receivedCommandHandler =
                            new ReceivedCommandHandler(this, receivedCommand, _commandsList, this.DeviceHandler);

                        receivedCommandHandler.HandleIncomningCommand();
                        var sentActualCommand = receivedCommandHandler.SentActualCommand;
                        if (sentActualCommand == null)
                        {
                            _splittedReceivedCommand.Remove(receivedCommand);
                            // StringBuilder.Replace removes every occurrence of this frame text
                            // from the buffer.
                            this._incomingData.Replace(receivedCommand, string.Empty);
                            continue;
                        }

                        if (sentActualCommand.IsCmdACKReceived)
                        {
                            // remove existed command
                            _splittedReceivedCommand.Remove(receivedCommand);
                            _incomingData.Replace(receivedCommand, string.Empty);
                        }
                    }
                }

                // Publishes the raw chunk, not the extracted frames.
                SerialPort.PublishDataReceived(readData);
            }
            catch (IOException ex)
            {
                BrarerixLogger.LogBook.LogEntry("ioexception", ex);
                throw;
            }
            catch (ObjectDisposedException ex)
            {
                // Only ObjectDisposedException is logged and swallowed; the other exceptions are
                // rethrown and end the transfer loop in the caller.
                BrarerixLogger.LogBook.LogEntry("disposedexception", ex);
            }
            catch (TimeoutException ex)
            {
                BrarerixLogger.LogBook.LogEntry("timeoutexception", ex);
                throw;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("disposedexception", ex);
                throw;
            }
        }

        private void SearchingForSerialUsbDevices(SearchForSerialUsbDevicesArgs eventArgs)
        {
            // Raises UsbSerialSearching with the given arguments if anyone subscribed.
            UsbSerialSearching?.Invoke(this, eventArgs);
        }

        private void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Shows the error together with whatever text the port still holds in the status bar
            // message.
            this.SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
        }

        #endregion
    }
}
