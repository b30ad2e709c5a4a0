/*
 * Drives an H42 device attached through an FTDI USB serial adapter. It finds the port, opens it
 * and writes each command in a list, then waits for the matching acknowledgement, which the
 * DataReceived handler records on the shared command list. A command is resent until it is
 * acknowledged or goes past its retry limit. Firmware updates ask a server for the latest version,
 * download a .mot file of S-records, pack the records into size-limited payloads and send each
 * payload as a numbered command through the same asynchronous path, returning how many were
 * acknowledged. The serial port is a static field shared by every instance, and CommandsList must
 * be set before writing so that incoming replies can be matched against it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.H42UartSerialCom
{
    public sealed class UsbBlueSeriesSerialDeviceService : IUsbBlueSeriesSerialDeviceService
    {
        /// <summary>
        /// Once a command's wait counter exceeds this value, the send loops stop resending it, flag
        /// it as unanswered and force its acknowledged state so the loop can advance.
        /// </summary>
        private const int MAX_SENT_COMMAND = 10;
        /// <summary>
        /// Framed replies taken from incomingData that are still waiting to acknowledge a sent
        /// command; an entry is removed once the command it matched reports its ACK.
        /// </summary>
        private List<string> SplittedReceivedCommand { get; set; } = new List<string>();
        /// <summary>
        /// Static, so all instances of the service share one port; it is created with "COM1" and is
        /// renamed by ReadDataFromH42Device when an FTDI device is found.
        /// </summary>
        private static BrarerixSerialPort m_serialPort = new BrarerixSerialPort("COM1");
        /// <summary>
        /// Guard for ReadDataFromH42Device: a call made while a previous call is still running
        /// returns at once without doing anything.
        /// </summary>
        private bool m_isLoading = false;
        private ESerialDeviceType m_serialUsbDeviceType = ESerialDeviceType.H42;
        
        public UsbBlueSeriesSerialDeviceService()
        {
        }

        private Thread threadCloseSerialPort = new Thread(CloseSerialOnExit);
        private List<IRecordCmd> Commands { get; set; } = new List<IRecordCmd>();
        public FtdiDeviceHandler DeviceHandler => m_serialPort.DeviceHandler;
        public BrarerixSerialPort SerialPort { get => m_serialPort; private set => m_serialPort = value; }
        public H42DataBufferSize H42BufferSize { get; } = new H42DataBufferSize();

        public bool IsH42UsbConnected
        {
            get
            {
                return DeviceHandler.IsDeviceConnected;
            }
        }

        /// <summary>
        /// The list being sent. The receive handler matches incoming replies against it, so both
        /// send paths assign it before the port is opened.
        /// </summary>
        public List<IRecordCmd> CommandsList { get; private set; }
        public int CountNoReceivedCommand { get; set; }

        public ESerialDeviceType SerialDeviceType { get => m_serialUsbDeviceType; private set => m_serialUsbDeviceType = value; }

        /// <summary>
        /// Checks that the server can be reached by fetching a PingResponse from its base address.
        /// </summary>
        public async Task<PingResponse> PingAsync()
        {
            var httpClient = new HttpClientOloServer();
            var response = await httpClient.GetContentAsync<PingResponse>(OloServerSettings.OLO_SERVER);
            return response;
        }

        private byte[] buffer = new byte[300];

        /// <summary>
        /// Fetches the latest firmware description for the "H_42" identifier; the update checks and
        /// the update itself all call this.
        /// </summary>
        public async Task<H42DeviceInfo> GetFirmwareVersionAsync()
        {
            var httpClient = new HttpClientOloServer();
            var uri = string.Format(OloServerSettings.H42Uri.URI_FIRMWARE_INFO_ID, "H_42");
            var response = await httpClient.GetContentAsync<H42DeviceInfo>(uri);

            return response;
        }

        /// <summary>
        /// Wraps SendCommandH42Async so that any exception, including a null list or a port
        /// failure, is logged and turned into false instead of being thrown.
        /// </summary>
        public async Task<bool> SendCommandToH42DeviceAsync(List<IRecordCmd> commandsList, int maximumStep = 0)
        {
            try
            {
                await SendCommandH42Async(commandsList, maximumStep);
                return true;
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry(nameof(SendCommandH42Async), e);
                return false;
            }
        }

        /// <summary>
        /// Refreshes the port name and serial number on a worker thread, opens the port, then sends
        /// the commands one at a time. A maximumStep of zero or less sizes the progress bar by the
        /// list length instead.
        /// </summary>
        private async Task SendCommandH42Async(List<IRecordCmd> commandsList, int maximumStep)
        {

            if (commandsList == null)
            {
                throw new ArgumentNullException("The list of command must not be null!");
            }

            CommandsList = commandsList;
            await ReadSerialDeviceUbsbPropertiesAsync();
            Open();

            if (maximumStep <= 0)
            {
                AppDataContext.BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            }
            else
            {
                AppDataContext.BrarerixApp.ProgressBar.SetMaximum(maximumStep);
            }

            // Removing the handlers before adding them stops this instance from subscribing twice
            // when the shared port is reused by later sends.
            SerialPort.DataReceived -= serialPort_DataReceived;
            SerialPort.ErrorReceived -= serialPort_ErrorReceived;
            SerialPort.DataReceived += serialPort_DataReceived;
            SerialPort.ErrorReceived += serialPort_ErrorReceived;

            for (var index = 0; index < commandsList.Count; ++index)
            {
                m_serialPort.Write(commandsList[index].TransmitCommandFromHost);
                // The busy wait runs on the thread pool, so the caller's thread isn't held for up
                // to 500 ms on each attempt.
                await Task.Run(() => WaitUntilTaskFinished(commandsList[index]));
                /*Wait for up to X milliseconds for corresponding answer to come in*/
                if (commandsList[index].CounterWaitingForCommand > MAX_SENT_COMMAND)
                {
                    commandsList[index].NotResponseWasReceived = true;
                    commandsList[index]?.SetIsCmdACKReceived(true);
                }

                // Decrementing index makes the loop's ++index return to the same command, which is
                // then written again. A command that never answers is rewritten on each pass until
                // its counter exceeds MAX_SENT_COMMAND and the check above forces it through.
                if (!commandsList[index].IsCmdACKReceived)
                {
                    ++commandsList[index].CounterWaitingForCommand;
                    --index;
                }

                // During a resend this value is one less than the position of the command being
                // retried.
                AppDataContext.BrarerixApp.ProgressBar.SetProgressValue(index);
            }

            AppDataContext.BrarerixApp.ProgressBar.SetProgressValue(commandsList.Count);
            Close();
        }

        /// <summary>
        /// Synchronous send with up to four attempts. Each failure of SendCommandToH42 is followed
        /// by a one-second pause and a log entry; the fourth failure is rethrown. Every retry
        /// restarts the whole list from its first command.
        /// </summary>
        public void SendCommandToH42Device(List<IRecordCmd> commandsList, int maximumStep = 0)
        {
            if (maximumStep <= 0)
            {
                AppDataContext.BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            }
            else
            {
                AppDataContext.BrarerixApp.ProgressBar.SetMaximum(maximumStep);
            }

            int count = 0;
            while (count < 4)
            {
                try
                {
                    SendCommandToH42(commandsList);
                    break;
                }
                catch (Exception e)
                {
                    Thread.Sleep(1000);
                    AppDataContext.LogBook.LogEntry($"SendCommandToH42Device_{count}", e);
                    count++;
                    if (count == 4) { throw; }
                    continue;
                }
            }
        }

        /// <summary>
        /// Delegates to the static helper, which closes the shared port only if it is open and logs
        /// any failure.
        /// </summary>
        public void Close()
        {
            CloseSerialOnExit();
        }

        /// <summary>
        /// Makes up to five attempts to open the port, waiting one second after each attempt that
        /// leaves it closed. An exception from Open ends the attempts and is only logged, so the
        /// caller gets no signal that the port is still closed.
        /// </summary>
        public void Open()
        {
            try
            {
                for (int i = 0; i < 5; ++i)
                {
                    if (!SerialPort.IsOpen)
                    {
                        SerialPort?.Open();
                    }

                    if (SerialPort.IsOpen)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Open(H42)", e);
            }
        }

        /// <summary>
        /// Asks the FTDI handler for attached devices. A non-empty first item is used as the port
        /// name and the second item as the device serial number; if nothing is found, the port
        /// keeps its previous name.
        /// </summary>
        public void ReadDataFromH42Device()
        {
            if (m_isLoading) return;
            m_isLoading = true;

            try
            {
                var deviceParameters = m_serialPort.DeviceHandler.InitializeFtdiDevices();

                if (!string.IsNullOrEmpty(deviceParameters.Item1))
                {
                    SerialPort.PortName = deviceParameters.Item1;
                    SerialPort.SetDeviceSerialNumber(deviceParameters.Item2);
                    m_serialPort.PortName = SerialPort.PortName;
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("H42Device(44ERW)", e);
            }

            // Reset after the try/catch, so a logged exception does not leave the guard set and
            // block later reads.
            m_isLoading = false;
        }

        public Task ReadSerialDeviceUbsbPropertiesAsync()
        {
            return Task.Run(() => ReadDataFromH42Device());
        }

        /// <summary>
        /// Runs the update only when the server reports a newer version than the port's firmware.
        /// It returns null when no update is needed, so callers must handle null.
        /// </summary>
        public async Task<CounterCommands> DoH42FirmwareUpdatesAsync(IBlueSeriesApplication brarerixApp)
        {
            var isNewFirmare = await IsNewFirmwareUpdatesAvailableAsync(brarerixApp);
            if (isNewFirmare.Item2 == true)
            {
                var result = await DoUpdateCurrentFirmwareAsync();
                
                return result;
            }

            return null;
        }

        /// <summary>
        /// Compares the server version with each managed device and stops at the first device that
        /// is older, returning its serial number, current version and new version. If no device is
        /// older, it returns an empty dto and false.
        /// </summary>
        public async Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(H42DeviceManager deviceManager)
        {
            var deviceDto = new H42DeviceDto();
            var firmwareInfo = await GetFirmwareVersionAsync();
            var isNewFirmware = false;
            foreach (var device in deviceManager.H42Devices)
            {
                isNewFirmware = isNewFirmware || firmwareInfo.FirmwareVersion > device.FirmwareVersion;
                if (isNewFirmware)
                {
                    deviceDto = new H42DeviceDto()
                    {
                        SerialNumber = device.SerialNumber,
                        FirmwareVersion = device.FirmwareVersion,
                        NewFirmwareVersion = firmwareInfo.FirmwareVersion
                    };
                    break;
                }
            }

            return Tuple.Create(deviceDto, isNewFirmware);
        }

        /// <summary>
        /// Missing values count as 0. For example, a server version of 5 with a port that reports
        /// nothing gives 5 &gt; 0, so an update is reported; a null server reply gives 0 and never
        /// reports one.
        /// </summary>
        public async Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(IBlueSeriesApplication brarerixApp)
        {
            var firmwareInfo = await GetFirmwareVersionAsync();

            int deviceFirmware = firmwareInfo?.FirmwareVersion ?? 0;
            int serialPortVersion = SerialPort?.FirmwareVersion ?? 0;

            var isNewVersion = deviceFirmware > serialPortVersion;

            return Tuple.Create(firmwareInfo, isNewVersion);
        }

        private async Task<CounterCommands> DoUpdateCurrentFirmwareAsync()
        {
            H42DeviceInfo deviceInfo = await GetFirmwareVersionAsync();
            var motDataContent = await HttpClientUtils.QueryContentAsync(deviceInfo.FileNameUrl);
            // Starts as the number of records per payload and drops by one each time a full
            // payload is longer than 300 characters.
            var maxBytesToBeTransfered = CommandSRecord.SIZE_SENT_SRECORD;
            byte currentCount = 0;
            string payload = "";
            if (string.IsNullOrEmpty(motDataContent))
            {
                throw new ArgumentNullException("The content of the .mot file can not be empty. Failed to upload the .mot file!");
            }
            var readLines = motDataContent.Split('\n');
            var listOfPayloadData = new List<SRecordFormatted>();

            
            for (var index = 0; index < readLines.Length; index++)
            {
                // Strips line breaks and surrounding whitespace so each record is bare text; empty
                // lines are skipped and are not counted toward a payload.
                var sRecordItem = readLines[index].Replace(Environment.NewLine, "");
                sRecordItem = sRecordItem.Trim();
                sRecordItem = sRecordItem.Replace("\n", "");
                sRecordItem = sRecordItem.Replace("\r", "");
                sRecordItem = sRecordItem.Trim();

                if (string.IsNullOrEmpty(sRecordItem))
                {
                    continue;
                }

                payload += "{" + sRecordItem + "}";
                currentCount++;
                if (currentCount == maxBytesToBeTransfered)
                {
                    // A full payload that is too long restarts the whole file with one fewer
                    // record per payload: index -1 becomes 0 after the loop's increment, and the
                    // payloads built so far are dropped. For example, if 4 records come to 320
                    // characters, every payload is rebuilt with 3 records.
                    if (payload.Length > 300) // got a memory error here, change it that it's lower than 300
                    {
                        maxBytesToBeTransfered--;
                        index = -1;
                        listOfPayloadData.Clear();
                        payload = "";
                        currentCount = 0;
                    }
                    else
                    {
                        // SRecordCount receives the number of opening braces, which is one per
                        // wrapped record in this payload.
                        var result = GetCountStartEndBracket(payload);
                        var countStartBracket = result.Item1;
                        var countEndBracket = result.Item2;

                        listOfPayloadData.Add(new SRecordFormatted()
                        {
                            SRecord = payload,
                            SRecordCount = (byte)countStartBracket
                        });

                        //----------- remember, reset here the string to "" else we got into memory error!            
                        payload = "";
                        currentCount = 0;
                    }
                }
                
            }

            // Records left over after the last full payload form a final, shorter payload.
            if (!string.IsNullOrEmpty(payload) && !payload.Equals("{}"))
            {
                var result = GetCountStartEndBracket(payload);
                var countStartBracket = result.Item1;
                var countEndBracket = result.Item2;
                payload = payload.Replace("{}", "");
                listOfPayloadData.Add(new SRecordFormatted()
                {
                    SRecord = payload,
                    SRecordCount = (byte)countEndBracket
                });
            }

            // Commands is reused across updates, so earlier packets are cleared before the new
            // ones are added.
            Commands.Clear();

            for(int index = 0; index < listOfPayloadData.Count; ++index)
            {
                var itemPayload = listOfPayloadData[index];
                // Packet ids start at 1, so the last payload's id equals the total count passed
                // with it.
                var newIndex = (uint)index;
                var packetId = ++newIndex;
                var command = CommandFactory.GetSRecordCommand_2_2(packetId, itemPayload.SRecordCount, listOfPayloadData.Count, itemPayload.SRecord);
                Commands.Add(command);
            }

            AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning = true;

            // The start time and total element count are stored on CommandSRecord before sending
            // begins.
            CommandSRecord.ProcessStarted = DateTime.Now;
            CommandSRecord.TotalElements = listOfPayloadData.Count;
            // The progress bar maximum is the payload count. The received count can include
            // commands that were forced through after the retry limit.
            var isTransferDone = await SendCommandToH42DeviceAsync(Commands, listOfPayloadData.Count);
            var countReceivedCommand = Commands.Where(item => item.IsCmdACKReceived == true).Count();

            var resultCount = new CounterCommands();
            resultCount.TotalOfCommands = Commands.Count;
            resultCount.ReceivedCommands = countReceivedCommand;

            AppDataContext.BrarerixApp.ProgressBar.SetVisible(false);
            AppDataContext.BrarerixApp.ProgressBar.SetProgressValue(0);
            // The success message appears only when the send returned true, while the progress bar
            // and the running flag are reset in either case.
            if (isTransferDone)
                AppDataContext.BrarerixApp.TextStatusBarMessage = Core.Resources.Resources.H42FirmwareUpdateSuccessfullHeader;
            AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning = false;
            return resultCount;
        }

        /// <summary>
        /// Counts opening braces, one per wrapped record; both tuple items hold that same count.
        /// </summary>
        private Tuple<int, int> GetCountStartEndBracket(string payload)
        {
            var countStartBracket = payload.Count(f => f == '{');
            var countEndBracket = payload.Count(f => f == '{');
            return Tuple.Create(countStartBracket, countEndBracket);
        }

        /// <summary>
        /// Synchronous counterpart of SendCommandH42Async, waiting on the calling thread. It
        /// returns at once for an empty list, and it empties both port buffers after opening so
        /// that stale bytes aren't matched against the new list.
        /// </summary>
        private void SendCommandToH42(List<IRecordCmd> commandsList)
        {
            if (commandsList == null)
            {
                throw new ArgumentNullException("The list of command must not be null!");
            }
            if (commandsList.Count == 0) return;

            AppDataContext.BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            CommandsList = commandsList;
            ReadDataFromH42Device();
            Open();
            SerialPort.DiscardOutBuffer();
            SerialPort.DiscardInBuffer();
            SerialPort.DataReceived -= serialPort_DataReceived;
            SerialPort.ErrorReceived -= serialPort_ErrorReceived;
            SerialPort.DataReceived += serialPort_DataReceived;
            SerialPort.ErrorReceived += serialPort_ErrorReceived;

            for (int index = 0; index < commandsList.Count; ++index)
            {

                m_serialPort.Write(commandsList[index].TransmitCommandFromHost);
                WaitUntilTaskFinished(commandsList[index]);
                /*Wait for up to X milliseconds for corresponding answer to come in*/
                if (commandsList[index].CounterWaitingForCommand > MAX_SENT_COMMAND)
                {
                    commandsList[index].NotResponseWasReceived = true;
                    commandsList[index]?.SetIsCmdACKReceived(true);
                }

                if (!commandsList[index].IsCmdACKReceived)
                {
                    ++commandsList[index].CounterWaitingForCommand;
                    --index;
                    // When the first command is retried, index becomes -1 and the progress update
                    // is skipped; the loop's increment then brings index back to 0.
                    if (index < 0)
                        continue;
                }

                // Unlike the asynchronous loop, progress advances only for acknowledged commands.
                if (commandsList[index].IsCmdACKReceived)
                {
                    AppDataContext.BrarerixApp.ProgressBar.SetProgressValue(index);
                }
            }

            Close();
        }

        /// <summary>
        /// Runs on the port's event thread; exceptions are logged there and are not passed to the
        /// sending loop.
        /// </summary>
        private void serialPort_DataReceived(
            object sender,
            SerialDataReceivedEventArgs e)
        {
            try
            {
                HandleReceviceData();
            }
            catch (Exception exception)
            {
                AppDataContext.LogBook.LogEntry("DataReceived(H42)", exception);
            }
        }

        private void serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Reads whatever text is pending on the port into the status message.
            SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
        }

        /// <summary>
        /// Collects raw text across DataReceived events, so a reply that arrives split over several
        /// reads can be put back together before its frame is extracted.
        /// </summary>
        StringBuilder incomingData = new StringBuilder();

        /// <summary>
        /// Appends the newly read text, extracts a framed reply with GetTextFromStartAndEnd and
        /// hands each pending reply to a ReceivedCommandHandler along with CommandsList.
        /// Acknowledged replies are removed from both the pending list and the buffer, and the rest
        /// are tried again on the next event.
        /// </summary>
        private void HandleReceviceData()
        {
            if (!SerialPort.IsOpen) return;
            try
            {
                var receivedText = SerialPort.ReadExisting();
                incomingData.Append(receivedText);
                var textFromStartAndEnd = UsbCommunicationUtils.GetTextFromStartAndEnd(incomingData.ToString());

                if (!string.IsNullOrEmpty(textFromStartAndEnd))
                {
                    SplittedReceivedCommand.Add(textFromStartAndEnd);
                }

                // Iterating over a copy allows items to be removed inside the loop.
                foreach (var item in SplittedReceivedCommand.ToList())
                {
                    var commandHandler = new ReceivedCommandHandler(item, CommandsList, DeviceHandler);
                    commandHandler.HandleIncomnigCommand();

                    if (commandHandler.SentActualCommand != null && commandHandler.SentActualCommand.IsCmdACKReceived)
                    {
                        SplittedReceivedCommand.Remove(item);
                        incomingData.Replace(item, "");
                    }
                }
            }
            catch (IOException e)
            {
                // A read failure is logged, then the event thread is aborted, which ends this
                // handler call.
                AppDataContext.LogBook.LogEntry("datareceived-ioexception(H42)", e);
                Thread.CurrentThread.Abort();
            }
            catch (ObjectDisposedException e)
            {
                AppDataContext.LogBook.LogEntry("datareceived-disposedexception(H42)", e);
                Thread.CurrentThread.Abort();
            }
        }

        private void HandleReceivedCommand()
        {
            // Removes empty or whitespace-only entries from the pending replies.
            foreach (var item in SplittedReceivedCommand.ToList())
            {
                if (string.IsNullOrEmpty(item) || string.IsNullOrWhiteSpace(item))
                {
                    SplittedReceivedCommand.Remove(item);
                    continue;
                }
            }
        }

        /// <summary>
        /// Spins on its thread without sleeping until the command reports its ACK or 500 ms have
        /// passed. It never signals a timeout, so callers check IsCmdACKReceived themselves.
        /// </summary>
        private void WaitUntilTaskFinished(IRecordCmd command)
        {
            DateTime startTime = DateTime.Now;
            while ((DateTime.Now - startTime).TotalMilliseconds < 500 && !command.IsCmdACKReceived)
            {
                if (command.IsCmdACKReceived)
                    return;
            }
        }
        /// <summary>
        /// Static because it works on the static shared port, so every instance closes the same
        /// connection.
        /// </summary>
        private static void CloseSerialOnExit()
        {
            try
            {
                if (m_serialPort.IsOpen)
                    m_serialPort?.Close();
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("Close(H42)", e);
            }
        }
    }
}
