/*
 * Builds text commands for an H42 device, sends them over a serial port with retries and
 * acknowledgement waits, and turns incoming text into command frames. Each frame is STX, a
 * two-digit hex group, '#', a two-digit hex command id, '#', the eight-digit hex CRC32 of the
 * payload, '#', an eight-digit hex packet id, '#', the payload and ETX; the group 1 commands also
 * end with a NUL character. Lists from the Get... builders go to SendCommandToSerialDeviceAsync,
 * which stores them in _commandsList so the DataReceived handler can match each reply against the
 * sent commands. Firmware checks and updates are handed to SerialComHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading.Tasks;

using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.AppShell.Theme;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Services;
using DraveLio.H42UartSerialCom.Events;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.H42Device;
using DraveLio.Interfaces.V1;

namespace DraveLio.H42UartSerialCom.Services {
    public sealed class UsbBlueSeriesSerialDeviceService : IUsbBlueSeriesSerialDeviceService {

        /// <summary>
        /// Limit compared with CounterWaitingForCommand, which grows by one per write attempt. One
        /// send pass adds at most five to it, so the limit is only passed when the same command
        /// object builds up its count over several passes.
        /// </summary>
        private const int MAX_SENT_COMMAND = 20;

        /// <summary>
        /// Start and end markers of every frame, the control characters 0x02 and 0x03.
        /// </summary>
        private const string STX = "\u0002";
        private const string ETX = "\u0003";

        /// <summary>
        /// Static, so packet ids keep counting across all instances and all calls of the 1.1
        /// builder.
        /// </summary>
        private static uint packetIdCommand11 = 1;
        private static uint packetIdCommand12 = 1;
        /// <summary>
        /// Static, but the constructor assigns a new dictionary, so every new instance resets it
        /// for all instances.
        /// </summary>
        private static Dictionary<string, int> _devicesFirmware;

        /// <summary>
        /// Commands of the send that is running, or null before the first send; the receive path
        /// reads it to match replies.
        /// </summary>
        private List<IRecordCmd> _commandsList;
        /// <summary>
        /// Collects raw text across DataReceived events, because one frame can arrive split over
        /// several reads.
        /// </summary>
        private StringBuilder _incomingData;
        /// <summary>
        /// Distinct frames taken from the buffer whose matching sent command is not yet
        /// acknowledged.
        /// </summary>
        private List<string> _receivedCommands;

        public UsbBlueSeriesSerialDeviceService() {

            _receivedCommands = new List<string>();
            _incomingData = new StringBuilder();
            _devicesFirmware = new Dictionary<string, int>();
            SerialPort = new BrarerixSerialPort("COM1");
            // Removing the handlers before adding them keeps each handler subscribed only once.
            // The port starts as COM1 and is renamed from UsbState before every send.
            SerialPort.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);

            SerialPort.ErrorReceived -= new System.IO.Ports.SerialErrorReceivedEventHandler(SerialPort_ErrorReceived);

            SerialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);

            SerialPort.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(SerialPort_ErrorReceived);
        }


        /// <summary>
        /// IsH42UsbConnected
        /// </summary>
        public bool IsH42UsbConnected {
            get { return DeviceHandler.IsDeviceConnected; }
        }

        public Models.BrarerixSerialPort SerialPort { get; }

        /// <summary>
        /// Resolved from the container again on each access.
        /// </summary>
        public IUsbState UsbState {
            get {
                return DialogIoc
                    .Instance
                    .Resolve<IUsbState>();
            }
        }

        private ISerialDeviceHandler DeviceHandler {
            get { return SerialPort.FdtiSerialDeviceHandler; }
        }

        /// <summary>
        /// DeviceFirmwareAvailabilityChecks
        /// </summary>
        /// <param name="dialogWorkspace"></param>
        /// <returns></returns>
        public FirmwareProperties DeviceFirmwareAvailabilityChecks(EDialogWorkspace dialogWorkspace) {

            // The workspace argument is not used; the result comes only from the shared firmware
            // dictionary.
            return SerialComHelper.GetFirmwareAvailabilityChecks(_devicesFirmware);
        }

        public async Task<CounterCommands> DoSerialDeviceFirmwareUpdatesAsync(EDialogWorkspace dialogWorkspace) {

            var availability = await IsNewFirmwareUpdatesAvailableAsync(dialogWorkspace);

            // Item2 true means an update is available. Otherwise the method returns null, so
            // callers must check for it.
            if (availability.Item2) {

                return await DoUpdateCurrentFirmwareAsync(dialogWorkspace);
            }

            return null;
        }

        public Task<CounterCommands> DoUpdateCurrentFirmwareAsync(EDialogWorkspace dialogWorkspace) {

            return SerialComHelper.ExecuteUpdateCurrentFirmwareAsync(this, dialogWorkspace);
        }

        public List<IRecordCmd> GetCommand_1_2() {

            // Builds one 1.2 command per charge. An empty charge list gives an empty command list.
            int totalCharges = UartSerialComportResponse.MessPunktH42.Count;




            List<IRecordCmd> commandsList = new List<IRecordCmd>();

            for (int index = 0; index < totalCharges; index++) {

                // The cast throws InvalidCastException if an entry is not a ChargeBlueSerie.
                ChargeBlueSerie chargeDevice = (ChargeBlueSerie)UartSerialComportResponse.MessPunktH42[index];

                // Charge index as eight uppercase hex digits, e.g. 26 becomes "0000001A".
                var payLoad = string.Format("{0:X8}", chargeDevice.ChargeIndex);

                // The packet id is the zero-based list position, not a shared counter.
                List<IRecordCmd> commandsList_1 = GetCommand_1_2(Convert.ToUInt32(index), payLoad);
                commandsList.AddRange(commandsList_1);
            }
            return commandsList;
        }

        /// <summary>
        /// 1.1 Get valid device charges
        /// </summary>
        /// <returns></returns>
        public List<IRecordCmd> GetListValidChargeCommand_1_1() {


            //Port format:
            //STX: 0x02
            //Command Group 1, Command ID 1
            //Payload: (Empty)
            //ETX

            byte groupCmdID = 1;
            byte commandId = 1;
            string payLoad = "";

            // Post-increment: the first call sends packet id 1 and leaves the counter at 2.
            uint packetId = packetIdCommand11++;

            uint crc32 = new Crc32Calc().CalculateCrcCode(payLoad);

            // For packet id 1 the frame reads STX, "01#01#", the CRC, "#00000001#", an empty
            // payload, ETX and NUL.
            string outputMessageString = STX + string.Format("{0:X2}", groupCmdID) + "#" + string.Format("{0:X2}", commandId) + "#" + string.Format("{0:X8}", crc32) + "#" + string.Format("{0:X8}", packetId) + "#" + payLoad + ETX + Char.MinValue.ToString();

            CommandH42Device _sentCommand = new CommandH42Device() {
                GroupCmdID = groupCmdID,
                CommandID = commandId,
                PayLoad = payLoad,
                CRC32 = crc32,
                PacketId = packetId,
                TransmitCommandFromHost = outputMessageString
            };

            return new List<IRecordCmd>() { _sentCommand };
        }

        /// <summary>
        /// 1.3 Read serial number of connected device:
        /// </summary>
        /// <returns></returns>
        public List<IRecordCmd> GetSerialUsbDeviceIdCommand_1_3() {


            byte groupCmdID = 1;
            byte commandId = 3;
            string payLoad = "";

            // Takes its packet id from the second static counter, which is separate from the 1.1
            // counter.
            uint packetId = packetIdCommand12++;

            uint crc32 = new Crc32Calc().CalculateCrcCode(payLoad);

            string outputMessageString = STX + string.Format("{0:X2}", groupCmdID) + "#" + string.Format("{0:X2}", commandId) + "#" + string.Format("{0:X8}", crc32) + "#" + string.Format("{0:X8}", packetId) + "#" + payLoad + ETX + Char.MinValue.ToString();

            CommandH42Device _sentCommand = new CommandH42Device() {
                GroupCmdID = groupCmdID,
                CommandID = commandId,
                PayLoad = payLoad,
                CRC32 = crc32,
                PacketId = packetId,
                TransmitCommandFromHost = outputMessageString
            };

            return new List<IRecordCmd>() { _sentCommand };
        }

        public List<IRecordCmd> GetSRecordCommand_2_2(
            List<SRecordFormatted> listOfPayloadData) {

            return GetExtractedSRecordCommands(listOfPayloadData);
        }

        public async Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(EDialogWorkspace workspace) {

            return await SerialComHelper.GetFirmwareUpdatesAvailabilityAsync(
                SerialPort,
                workspace);
        }

        public Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(
            H42DeviceManager deviceManager) {

            return SerialComHelper.GetDeviceFirmwareMetaData(deviceManager);
        }

        /// <summary>
        /// Makes up to five attempts, each closing and reopening the port, and stops at the first
        /// one that leaves the port open. Exceptions are logged and the next attempt follows. After
        /// five failures it returns without throwing, so callers have to check IsOpen themselves.
        /// </summary>
        public void Open() {

            try {

                int serialPortReopenCount = 0;

                while (serialPortReopenCount < 5) {

                    try {

                        SerialPort?.Close(false);

                        serialPortReopenCount++;

                        SerialPort?.Open();

                        if (!SerialPort.IsOpen)
                        {
                            int miliSecods = 150;

                            DateTime dt = DateTime.Now;

                            while ((DateTime.Now - dt).TotalMilliseconds < miliSecods)
                            {

                                if (!SerialPort.IsOpen) break;
                            }
                    }
                    else
                            break;
                    }

                    catch (Exception exc) {

                        LogBook.LogEntry("Open-INNER(H42)", exc, "");
                    }
                }
            }
            catch (Exception exc) {
                LogBook.LogEntry("Open-EXTERN(H42)", exc, "");
            }
        }

        /// <summary>
        /// Has nothing to do with the serial port: it fetches a PingResponse over HTTP from the
        /// configured server address.
        /// </summary>
        public async Task<PingResponse> PingAsync() {

            HttpClientOloServer server = new HttpClientOloServer();

            return await server.GetContentAsync<PingResponse>(
                OloServerSettings.OLO_SERVER);
        }

        /// <summary>
        /// Exceptions from the send are logged, not rethrown. In every case the busy flag and the
        /// progress maximum are reset afterwards.
        /// </summary>
        public async Task SendCommandToSerialDeviceAsync(List<IRecordCmd> commandsList) {

            try {
                await SendCommandAsync(commandsList);
            }
            catch (Exception ex) {

                LogBook.LogEntry("SendCommandToSerialDeviceAsync", ex, "");
            }

            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
            AppDataContext.BrarerixApp.ProgressBar.SetMaximum(0);
        }

        /// <summary>
        /// Returns at once unless a property read is running. Otherwise it waits 80 ms and then
        /// polls the flag without pausing until it clears or 2.5 seconds pass.
        /// </summary>
        private async Task CheckIfReadingUsbSerialProperties() {

            if (!SerialPort.IsReadingSerialUsbProperties) return;

            await Task.Delay(80);

            int miliSecods = 2500;

            DateTime dt = DateTime.Now;

            while ((DateTime.Now - dt).TotalMilliseconds < miliSecods) {

                if (!SerialPort.IsReadingSerialUsbProperties) break;
            }
        }

        private List<IRecordCmd> GetCommand_1_2(uint packetId, string payload) {

            byte groupCmdID = 1;
            byte commandId = 2;

            uint crc32 = new Crc32Calc().CalculateCrcCode(payload);

            // Same layout as the 1.1 and 1.3 frames, except that this frame carries a payload and
            // its CRC.
            string outputMessageString = STX + string.Format("{0:X2}", groupCmdID) + "#" + string.Format("{0:X2}", commandId) + "#" + string.Format("{0:X8}", crc32) + "#" + string.Format("{0:X8}", packetId) + "#" + payload + ETX + Char.MinValue.ToString();

            CommandH42Device _sentCommand = new CommandH42Device() {
                GroupCmdID = groupCmdID,
                CommandID = commandId,
                PayLoad = payload,
                CRC32 = crc32,
                PacketId = packetId,
                TransmitCommandFromHost = outputMessageString
            };

            return new List<IRecordCmd>() { _sentCommand };
        }

        private List<IRecordCmd> GetExtractedSRecordCommands(
            List<SRecordFormatted> listOfPayloadData) {

            List<IRecordCmd> commandsList = new List<IRecordCmd>();

            // Firmware records are sent as group 2, command 2.
            byte groupCmdID = 2;
            byte commandId = 2;

            for (int i = 0; i < listOfPayloadData.Count; i++) {

                var e = listOfPayloadData[i];

                byte countSenRecordTmp = e.SRecordCount;

                // Removes Environment.NewLine first and then any lone "\n" or "\r", so no line
                // breaks are left inside the frame.
                string payLoad = e.SRecord.Replace(Environment.NewLine, "");


                payLoad = payLoad.Replace("\n", "");


                payLoad = payLoad.Replace("\r", "");

                uint crc32 = new Crc32Calc().CalculateCrcCode(payLoad.Trim());

                // Packet ids here start at 1: the first record gets 00000001.
                int index = i + 1;

                // Unlike group 1, this frame has an extra two-digit hex record count field and no
                // trailing NUL. For example, the first record with count 3 reads
                // "...#00000001#03#" followed by the payload and ETX.
                string outputMessageString = STX + string.Format("{0:X2}", groupCmdID) + "#" + string.Format("{0:X2}", commandId) + "#" + string.Format("{0:X8}", crc32) + "#" + string.Format("{0:X8}", index) + "#" + string.Format("{0:X2}", countSenRecordTmp) +
                        "#" + payLoad + ETX;

                CommandSRecord _sentCommand = new CommandSRecord() {
                    GroupCmdID = groupCmdID,
                    CommandID = commandId,
                    PayLoad = payLoad,
                    CRC32 = crc32,
                    CountSentSRecord = countSenRecordTmp,
                    PacketId = index,
                    ItemDescription = Resources.TextFirmwareUpdateWait,
                    TransmitCommandFromHost = outputMessageString
                };
                commandsList.Add(_sentCommand);
            }
            return commandsList;
        }

        /// <summary>
        /// Called from the DataReceived event. It returns at once if the port is closed or nothing
        /// was read.
        /// </summary>
        private void HandleReceivedData() {


            if (!SerialPort.IsOpen) return;

            try {
                string incomingStr = SerialPort.ReadExisting();

                if (string.IsNullOrEmpty(incomingStr)) return;

                _incomingData.Append(incomingStr);



                // The whole buffer is scanned on every call, so a frame already seen is found
                // again until its text is removed below.
                List<string> commandText = _incomingData.ToString().GetTextFromStartAndEndV2();

                if (commandText.Count == 0) return;


                commandText.ForEach(command => {

                    // The Contains check stops the same frame from being queued twice.
                    if (!_receivedCommands.Contains(command)) _receivedCommands.Add(command);

                });

                // Iterates over a copy so that acknowledged frames can be removed from the list
                // during the loop.
                foreach (string command in _receivedCommands.ToList()) {

                    // A new handler is made for each pending frame. It gets the sent commands and
                    // the device handler so it can link the frame to its command.
                    ReceivedCommandHandler receivedCommandHandler =
                        new ReceivedCommandHandler(
                            this,
                            command,
                            _commandsList,
                            DeviceHandler);

                    receivedCommandHandler.HandleIncomningCommand();

                    // The null-conditional chain turns a missing match into null, which counts as
                    // not acknowledged.
                    bool? isCmdACKReceived = receivedCommandHandler?.SentActualCommand?.IsCmdACKReceived;

                    if (isCmdACKReceived.GetValueOrDefault() == true) {

                        // Frames whose command is still unacknowledged stay queued and are handled
                        // again on the next event.
                        _receivedCommands.Remove(command);

                        // Removing the frame's text from the buffer keeps the next scan from
                        // extracting it again.
                        _incomingData.Replace(command, "");
                    }
                }
            }
            catch (System.IO.IOException ex) {

                LogBook.LogEntry("datareceived-ioexception(H42)", ex, "");
            }
            catch (ObjectDisposedException ex) {

                LogBook.LogEntry("datareceived-disposedexception(H42)", ex, "");
            }
        }

        /// <summary>
        /// Makes up to four attempts at the whole send and stops after the first one that does not
        /// throw.
        /// </summary>
        private async Task SendCommandAsync(
            List<IRecordCmd> commandsList) {

            AppDataContext.BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = true;

            await CheckIfReadingUsbSerialProperties();


            for (int tryCycle = 0; tryCycle < 4; tryCycle++) {

                try {

                    await SendCommandToBlueDevicesAsync(commandsList);

                    break;
                }
                catch (Exception ex) {

                    // After a failure it clears both buffers and disposes the port, ignoring any
                    // errors while doing so, and shows the busy indicator. It then waits 100 ms,
                    // logs the error and tries again.
                    try {

                        SerialPort.DiscardOutBuffer();

                        SerialPort.DiscardInBuffer();

                        SerialPort.Dispose();
                    }
                    catch (Exception) { }

                    AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
                    AppDataContext.MainViewModel.EnableRadProgressBusy(true);
                    await Task.Delay(100);

                    LogBook.LogEntry("ToH42Device(exit)", ex, "");
                }
            }
            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
        }

        private async Task SendCommandToBlueDevicesAsync(List<IRecordCmd> commandsList) {

            // A null or empty list sends nothing and leaves _commandsList as it was.
            if (commandsList == null || commandsList.Count == 0) return;


            AppDataContext.BrarerixApp?.ProgressBar?.SetMaximum(commandsList.Count);

            // Stored before the port opens, so replies that arrive at once can already be matched.
            _commandsList = commandsList;

            SerialPort.SetPortName(UsbState.PortName);

            SerialPort.Close(false);

            Open();


            for (int index = 0; index < commandsList.Count; index++) {

                int retryCount = 0;


                if (!SerialPort.IsOpen) Open();

                // Each command is written up to five times while unacknowledged, each time waiting
                // up to 3000 ms for its ACK. In the worst case that is about 15 seconds per
                // command.
                while (retryCount < 5 && !commandsList[index].IsCmdACKReceived) {

                    retryCount++;

                    SerialPort.Write(commandsList[index].TransmitCommandFromHost);

                    await commandsList[index].WaitForCommandAckAsync(3000);

                    commandsList[index].CounterWaitingForCommand++;
                }
                // Once the limit is passed the command is marked as unanswered and forced to
                // acknowledged, so it is not retried later.
                if (commandsList[index].CounterWaitingForCommand > MAX_SENT_COMMAND) {

                    commandsList[index].NotResponseWasReceived = true;

                    commandsList[index]?.SetIsCmdACKReceived(true);
                }

                // Progress is set to the zero-based index of the last acknowledged command.
                if (commandsList[index].IsCmdACKReceived) {

                    AppDataContext.BrarerixApp?.ProgressBar?.SetProgressValue(index);
                }
            }
            // Clears the leftover text so the next send starts with an empty buffer, then closes
            // the port.
            _incomingData.Clear();
            SerialPort?.Close(false);
        }



        /// <summary>
        /// Runs on the port's event thread and logs any exception so none escapes the event.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {

            try {

                HandleReceivedData();
            }
            catch (Exception exc) {

                LogBook.LogEntry("DataReceived(H42)", exc, "");
            }
        }

        /// <summary>
        /// Puts any text left in the port into the status bar message; errors while reading it are
        /// ignored.
        /// </summary>
        private void SerialPort_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e) {
            try {
                SerialPort.StatusBarMessage =
                    "error received: "
                    + SerialPort.ReadExisting()
                    + "\n";

            }
            catch (System.Exception) {
            }
        }
    }
}
