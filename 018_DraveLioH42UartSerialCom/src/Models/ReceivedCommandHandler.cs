/*
 * Parses one framed reply from an H42 device and reacts to it. The constructor splits the STX/ETX
 * frame into group and command ids, CRC, packet id, ack character and payload, and matches the
 * reply to the sent command with the same three ids. HandleIncomningCommand then dispatches on the
 * group and command pair: channel lists, measurement data, device type with firmware and buffer
 * sizes, S-record transfer progress and a test reply. Each handler sets ACKCmd, marks the matched
 * command as acknowledged or not, and updates status text, log files or application state through
 * AppDataContext.
 */
using DraveLio.Core.Resources;
using DraveLio.H42UartSerialCom;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.UsbCom;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DraveLio.H42UartSerialCom.MeasuremntParser
{
    /// <summary>
    /// One instance handles one received frame: it is parsed once in the constructor, and results
    /// are read back after HandleIncomningCommand.
    /// </summary>
    public class ReceivedCommandHandler
    {
        /// <summary>
        /// Stays -1 when the text is not STX/ETX framed and parsing is skipped.
        /// </summary>
        private long m_PacketId = -1;
        private byte m_groupCmdID;
        private byte m_commandID;
        private string _ReceivedPayLoad;
        private string fileName;
        private IResponseCmd m_responseCmd = null;
        /// <summary>
        /// Starts as 0, takes the frame's ack character during parsing, and is overwritten with
        /// 0x06 (ACK) or 0x15 (NAK) by the handlers that decide.
        /// </summary>
        private byte m_ackCommand = 0x00;
        private List<IRecordCmd> m_listCommands;
        private ISerialDeviceHandler m_deviceHandler;
        private Services.IUsbBlueSeriesSerialDeviceService m_deviceService;
        protected string m_ImportCurrentDirectory = "";
        protected string m_ExportCurrentDirectory = "";
        private string m_ItemDescriptionReceived = "Item";
        public string ReceivedCommand { get; private set; }
        public IRecordCmd SentActualCommand { get; private set; }

        /// <summary>
        /// Reading this also stores the path in fileName; the error branches later replace it with
        /// the general logger path.
        /// </summary>
        private string fileName_unit_testing
        {
            get { return fileName = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "unit_testing_h42_usb_logger.txt"); }
        }

        /// <summary>
        /// Passes a null device service, so reply 1/3 stores the firmware version on the handler's
        /// serial port.
        /// </summary>
        public ReceivedCommandHandler(
            string strReceivedCmd,
            List<IRecordCmd> listCommands,
            ISerialDeviceHandler deviceHandler) : this(null, strReceivedCmd, listCommands, deviceHandler)
        {
        }

        /// <summary>
        /// The device service whose port answered; the firmware version (1/3) is stored on its
        /// serial port, or on the handler's port when no service is given.
        /// </summary>
        public ReceivedCommandHandler(
            Services.IUsbBlueSeriesSerialDeviceService deviceService,
            string strReceivedCmd,
            List<IRecordCmd> listCommands,
            ISerialDeviceHandler deviceHandler)
        {
            m_deviceService = deviceService;
            m_listCommands = listCommands;
            m_deviceHandler = deviceHandler;
            ReceivedCommand = strReceivedCmd;
            // Parsing runs after the fields are set because the lookup of SentActualCommand
            // enumerates m_listCommands, which must already be assigned and not null for a framed
            // reply.
            RetrievePayLoadData(ReceivedCommand);
            m_ImportCurrentDirectory = "";
            m_ExportCurrentDirectory = "";
        }

        public string ItemTagMessageReceived
        {
            get { return m_ItemDescriptionReceived; }
            set { m_ItemDescriptionReceived = value; }
        }

        public uint Crc32 { get; private set; }
        public byte ACKCmd
        {
            get { return m_ackCommand; }
            set { m_ackCommand = value; }
        }
        public byte GroupCmdID
        {
            get { return m_groupCmdID; }
            private set { m_groupCmdID = value; }
        }

        public string ReceivedPayLoad
        {
            get
            {
                return _ReceivedPayLoad;
            }
            private set
            {
                _ReceivedPayLoad = value;
            }
        }
        public byte CommandID
        {
            get { return m_commandID; }
            private set { m_commandID = value; }
        }
        public IResponseCmd ResponseCmd
        {
            get { return m_responseCmd; }
            private set { m_responseCmd = value; }
        }
        public long PacketId
        {
            get { return m_PacketId; }
            private set { m_PacketId = value; }
        }

        /// <summary>
        /// Ids print in decimal, e.g. group 1, command 3, packet 5 gives "1#3#5 =&gt; " followed by
        /// the raw frame.
        /// </summary>
        public override string ToString()
        {
            string strCommandToPrint =
                this.GroupCmdID + "#" +
                this.CommandID + "#" +
                this.PacketId + " => " +
                ReceivedCommand + "\r\n";
            return strCommandToPrint;
        }

        /// <summary>
        /// Dispatches on the (group, command) pair parsed in the constructor; any other pair,
        /// including the 0/0 left by unframed text, does nothing and ACKCmd keeps the frame's ack
        /// character.
        /// </summary>
        public void HandleIncomningCommand()
        {
            if (GroupCmdID == 0x01 && CommandID == 0x01)
                HandleIncommand_1_1();

            if (GroupCmdID == 0x01 && CommandID == 0x02)
                HandleIncommand_1_2();

            if (GroupCmdID == 0x01 && CommandID == 0x03)
                HandleIncommand_1_3();

            if (GroupCmdID == 0x02 && CommandID == 0x02)
                HandleCommandGroup_2_2();

            if (GroupCmdID == 0x05 && CommandID == 0x05)
                HandleCommandGroup_UnitTesting_5_5();
        }
        /// <summary>
        /// The payload holds ';'-separated entries, each with a bracketed channel record; e.g.
        /// "[CH33, 1, 4]" becomes charge 33, valid because its status field is 1, while any other
        /// status marks it invalid.
        /// </summary>
        private void HandleIncommand_1_1()
        {
            List<string> responsePackets = ReceivedPayLoad.Split(';').ToList();
            var responsePackets_copy = responsePackets.ToList();
            foreach (var item in responsePackets_copy)
            {
                string strTmp = UsbComUtils.GetTextFromStartAndEnd(item, "[", "]");
                if (string.IsNullOrEmpty(strTmp))
                    continue;
                string kanalinfo = strTmp;
                kanalinfo = kanalinfo.Replace("[", "");
                kanalinfo = kanalinfo.Replace("]", "");

                var channels = kanalinfo.Split(',');
                // Records with fewer than three fields are skipped, though only the first two are
                // read; a non-numeric channel or status makes int.Parse throw out of the handler.
                if (channels.Length < 3)
                    continue;
                //CH33       , 4
                string strChannel = channels[0];
                strChannel = strChannel.Trim();
                strChannel = strChannel.Replace("CH", "");
                int channelIndex = int.Parse(strChannel);
                //0 == invalid
                //1 == valid channel
                string strStatus = channels[1];
                strStatus = strStatus.Trim();
                int nStatus = int.Parse(strStatus);
                bool isValid = (nStatus == 1 ? true : false);
                var chargeChannelH42 = new ChargeH42
                {
                    Name = kanalinfo,
                    ChargeIndex = channelIndex,
                    IsValid = isValid
                };
                UartSerialComportResponse.AddCharge(chargeChannelH42);
            }

            // Split returns at least one element, so this branch runs for any payload that reaches
            // it, whether or not a record was added.
            if (responsePackets.Count > 0)
            {
                ACKCmd = 0x06;
                SentActualCommand?.SetIsCmdACKReceived(true);
            }
        }
        /// <summary>
        /// The payload holds a braced channel part whose number after ':' is zero-based and stored
        /// plus one (e.g. "X: 4" gives ChargeIndex 5), followed by ';'-separated JSON integer
        /// triples of sensor readings.
        /// </summary>
        private void HandleIncommand_1_2()
        {
            var dataReceivedMeasurement = new H42Messdaten();
            var strChannelPart = UsbComUtils.GetTextFromStartAndEnd(ReceivedPayLoad, "{", "}");

            strChannelPart = strChannelPart.Replace("#", "");
            string messagedatensend = strChannelPart.Replace("#", "").Replace("{", "").Replace("}", "").Trim();
            var strKanaleChannel = messagedatensend.Split(':');

            if (strKanaleChannel.Length >= 2)
            {
                int nKanalIndex = int.Parse(strKanaleChannel[1].Trim());
                dataReceivedMeasurement.ChargeIndex = ++nKanalIndex;
            }

            // Removing the channel part from the payload leaves only the sensor entries.
            string strMessdatenSendData = ReceivedPayLoad.Replace(strChannelPart, "");
            strMessdatenSendData = strMessdatenSendData.Replace("#", "");
            var data = strMessdatenSendData.Split(';');

            foreach (var item in data)
            {
                if (string.IsNullOrEmpty(item))
                    continue;

                string sensordata = item.Trim();
                sensordata = sensordata.Replace("#{}#", "");
                sensordata = sensordata.Replace("#", "");
                sensordata = sensordata.Replace("{", "");
                sensordata = sensordata.Replace("}", "");
                sensordata = sensordata.Trim();
                // Only entries that are still a bracketed list after '#', '{' and '}' are stripped
                // get parsed.
                if (!sensordata.StartsWith("[") || !sensordata.EndsWith("]"))
                    continue;
                try
                {
                    // The triple order is humidity, temperature, material id, with the first two
                    // in tenths: [235, 201, 17] gives 23.5, 20.1 and 17. A short list or invalid
                    // JSON throws, is logged below and skips only that entry.
                    var response = JsonConvert.DeserializeObject<List<int>>(sensordata);
                    var sensorData = new H42SensorData
                    {
                        Humidity = response[0] / 10F,
                        Temperature = response[1] / 10F,
                        MaterialId = response[2]
                    };

                    if (!IsMaterialIdValid(sensorData))
                        continue;

                    var lookUpData = H42LookupData.GetLookUpDataTable(sensorData.MaterialId);
                    dataReceivedMeasurement.AddSensorData(sensorData);
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("deserialize_item(103)", ex);
                }
            }

            // The progress text shows the one-based channel and the count of accepted readings;
            // the measurement is then acknowledged and saved through the IH42MessdatenService
            // resolved from DialogIoc, even when no reading was accepted.
            string status = string.Format(Resources.TextImportingMeasurementDataH42Device,
                dataReceivedMeasurement.ChargeIndex, dataReceivedMeasurement.ListSensorDaten.Count);
            AppDataContext.MainViewModel.EnableRadProgressBusy(true, status);

            m_deviceHandler.TextStatusBar = messagedatensend;
            m_deviceHandler.TextStatusBar = messagedatensend + Environment.NewLine + strMessdatenSendData;
            ACKCmd = 0x06;
            SentActualCommand?.SetIsCmdACKReceived(true);
            var gannapp = AppDataContext.BrarerixApp;
            var h42Messdaten = DialogIoc.Instance.Resolve<IH42MessdatenService>();
            h42Messdaten.SaveH42IncomingMeasurementData(gannapp.BrarerixAppConfigData, dataReceivedMeasurement);

        }

        /// <summary>
        /// In effect accepts ids greater than 0 other than 32767: 17 passes, while 0, -5 and 32767
        /// fail.
        /// </summary>
        private static bool IsMaterialIdValid(H42SensorData sensorData)
        {
            bool isvalidMaterialID = sensorData.MaterialId != Int16.MinValue
                            && sensorData.MaterialId != 32767
                            && sensorData.MaterialId != 0x00000000
                            && sensorData.MaterialId > 0;
            return isvalidMaterialID;
        }

        /// <summary>
        /// The payload is "type;firmware;transmit;receive;payload size", e.g. "2;105;512;512;256".
        /// Each reply's raw frame is appended to command_1_3.txt before it is parsed.
        /// </summary>
        private void HandleIncommand_1_3()
        {
            int nFirmwareVersionNumber = -1;
            string[] response = ReceivedPayLoad.Split(';');
            // Prefers the service's port and falls back to the device handler's port when the
            // handler was built without a service.
            IBrarerixSerialPort serialPort = m_deviceService?.SerialPort ?? m_deviceHandler.SerialPort;
            string logFile = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "command_1_3.txt");
            LogContent(logFile, ReceivedCommand);
            if (response.Length >= 2)
            {
                int serialdevice = -1;
                bool parseOK = int.TryParse(response[0], out serialdevice);
                if (parseOK)
                {
                    // Enum.ToObject accepts any integer, so a type number outside
                    // EBrarerixDeviceType still reaches IUsbState.
                    var serialtype = (EBrarerixDeviceType)Enum.ToObject(typeof(EBrarerixDeviceType), serialdevice);
                    DialogIoc.Instance.Resolve<IUsbState>().SetSerialDeviceType(serialtype);
                }
                // Acknowledging and storing the version depend only on the firmware field; the
                // detection event is published only when both the type and the version parsed.
                bool isFirmwarVesionValid = int.TryParse(response[1], out nFirmwareVersionNumber);
                if (isFirmwarVesionValid)
                {
                    ACKCmd = 0x06;
                    SentActualCommand?.SetIsCmdACKReceived(true);
                    serialPort.SetFirmwareVersion(nFirmwareVersionNumber);
                }
                if (parseOK && isFirmwarVesionValid)
                {
                    {
                        var handler = m_deviceHandler;
                        string devicesn = serialPort.DeviceSerialNumber;
                        int fwVer = nFirmwareVersionNumber;
                        handler.PublishUartSerialUsDetected(devicesn, fwVer);
                    }
                }

                // Runs whenever at least two fields arrived, but sizes are read only from a reply
                // with five or more.
                ExtractTheBufferSize(response);
            }
        }

        private void LogContent(string filenamePath, string message)
        {
            // AppendAllText creates the file when it is missing; a missing directory or a write
            // error throws to the caller.
            File.AppendAllText(filenamePath, message + Environment.NewLine);
        }

        /// <summary>
        /// The device's transmit, receive and payload buffer sizes from its id reply (1/3).
        /// </summary>
        public SerialDataBufferSize BufferSize { get; } = new SerialDataBufferSize();

        /// <summary>
        /// Each size is set only if its own field parses, so a bad field keeps the earlier value;
        /// replies with fewer than five fields change nothing.
        /// </summary>
        private void ExtractTheBufferSize(string[] response)
        {
            if (response.Length >= 5)
            {
                int bufferSize = 0;
                bool bufferTransmit = int.TryParse(response[2], out bufferSize);
                if (bufferTransmit)
                    BufferSize.BUFFER_SIZE_TRANSMIT = bufferSize;
                bool bufferReceived = int.TryParse(response[3], out bufferSize);
                if (bufferReceived)
                    BufferSize.BUFFER_SIZE_RECEIVED = bufferSize;
                bool bufferPayLoad = int.TryParse(response[4], out bufferSize);
                if (bufferPayLoad)
                    BufferSize.BUFFER_SIZE_PAYLOAD = bufferSize;
            }
        }

        /// <summary>
        /// The payload is "status;[total, sent, receivedLines, expectedLines]", e.g.
        /// "OK;[120,37,5,5]" gives total 120, 37 sent and a complete config because 5 equals 5. An
        /// empty payload is answered with 0x15 and the command is marked not acknowledged.
        /// </summary>
        private void HandleCommandGroup_2_2()
        {
            if (!string.IsNullOrEmpty(ReceivedPayLoad))
            {
                string[] values = ReceivedPayLoad.Split(';');
                // Any field count other than two is logged with the #OUTER# tag, while a failed
                // check on a well-formed reply is logged with #INNER#.
                if (values.Length == 2)
                {
                    string strTxResult = values[1];
                    strTxResult = strTxResult.Trim();
                    // Invalid JSON, or a list shorter than four, makes this throw out of the
                    // handler.
                    var arrCount = JsonConvert.DeserializeObject<List<long>>(strTxResult);
                    var recSentSRecord = arrCount[1];
                    var totalSRecords = arrCount[0];
                    var receivedLineRecord = arrCount[2];
                    var expectedLines = arrCount[3];

                    bool isSRecordConfigOk = (receivedLineRecord == expectedLines);
                    bool isRxResult = (totalSRecords == recSentSRecord);
                    CommandSRecord sentCommand = SentActualCommand as CommandSRecord;
                    // The acknowledgement needs "OK", the device's count equal to what this side
                    // sent, and all config lines received. sentCommand must be a CommandSRecord,
                    // or the reply is handled as an error.
                    if (sentCommand != null && "OK".Equals(values[0]) && (recSentSRecord == sentCommand.CountSentSRecord)
                        && isSRecordConfigOk)
                    {
                        //We found SetSRecord Configuration ACK "OK" on the H42 Device
                        ACKCmd = 0x06;
                        SentActualCommand?.SetIsCmdACKReceived(true);
                        m_deviceHandler.TextStatusBar = sentCommand.PayLoad;
                        // The static CommandSRecord start time and total, with the sent command's
                        // PacketId as the processed count, feed the remaining-time estimate.
                        string eta = CalculateEta(CommandSRecord.ProcessStarted,
                            CommandSRecord.TotalElements, (int)SentActualCommand.PacketId);
                        AppDataContext.BrarerixApp.TextStatusBarMessage = sentCommand.ItemDescription
                            + Resources.TextRemainingTimes + ": " + eta + "...";
                        m_deviceHandler.TextStatusBar = sentCommand.ItemDescription;
                    }
                    else
                    {
                        fileName = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "h42_usb_logger.txt");
                        string strFinalOutput = DateTime.Now + "#INNER#" + this.ReceivedPayLoad + Environment.NewLine;
                        LogContent(fileName, strFinalOutput);

                        AppDataContext.BrarerixApp.TextStatusBarMessage = "An error occured here " + ReceivedCommand + "...";
                    }
                }
                else
                {
                    fileName = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "h42_usb_logger.txt");
                    string strFinalOutput = DateTime.Now + "#OUTER#" + this.ReceivedCommand + Environment.NewLine;
                    LogContent(fileName, strFinalOutput);

                    AppDataContext.BrarerixApp.TextStatusBarMessage = "An error occured here (OUTER) " + ReceivedPayLoad + "...";
                }
            }
            else
            {
                ACKCmd = 0x15;
                SentActualCommand?.SetIsCmdACKReceived(false);
            }
        }

        /// <summary>
        /// Estimates remaining time from whole elapsed seconds and an integer rate: 100 done of 400
        /// after 50 s gives 2 per second and 300 / 2 = 150 s, "00:02:30". Zero seconds and a rate
        /// below 1 per second are both raised to 1, so a slow run estimates one second per
        /// remaining element.
        /// </summary>
        private string CalculateEta(DateTime processStarted, int totalElements, int processedElements)
        {
            try
            {
                int totalSeconds = (int)(DateTime.Now - processStarted).TotalSeconds;
                totalSeconds = totalSeconds == 0 ? 1 : totalSeconds;
                int slope = processedElements / totalSeconds;
                slope = slope == 0 ? 1 : slope;
                int secondsMissing = (totalElements - processedElements) / slope;

                TimeSpan time = new TimeSpan(0, 0, secondsMissing);
                return time.ToString();
            }
            catch (Exception)
            {
                // Any exception in the calculation returns this fixed text.
                return "03:00:00";
            }
        }

        /// <summary>
        /// Makes the same checks as 2/2 but expects three payload fields, the second being the
        /// count the device received; the payload is first appended to the unit-testing log whether
        /// or not it is valid.
        /// </summary>
        private void HandleCommandGroup_UnitTesting_5_5()
        {
            LogContent(fileName_unit_testing, ReceivedPayLoad + Environment.NewLine);

            if (!string.IsNullOrEmpty(ReceivedPayLoad))
            {
                string[] values = ReceivedPayLoad.Split(';');
                if (values.Length == 3)
                {
                    // A non-numeric count throws out of the handler here.
                    int recSentSRecord = int.Parse(values[1]);
                    CommandSRecord sentCommand = SentActualCommand as CommandSRecord;
                    if (sentCommand != null && "OK".Equals(values[0]) && (recSentSRecord == sentCommand.CountSentSRecord))
                    {
                        ACKCmd = 0x06;
                        SentActualCommand?.SetIsCmdACKReceived(true);
                        m_deviceHandler.TextStatusBar = sentCommand.PayLoad;
                        // The status shows the item description followed by the count the device
                        // reported.
                        AppDataContext.BrarerixApp.TextStatusBarMessage = sentCommand.ItemDescription + " " + values[1];
                        m_deviceHandler.TextStatusBar = sentCommand.ItemDescription;
                    }
                    else
                    {
                        fileName = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "h42_usb_logger.txt");
                        string strFinalOutput = DateTime.Now + "#INNER#" + this.ReceivedPayLoad + Environment.NewLine;
                        LogContent(fileName, strFinalOutput);

                        AppDataContext.BrarerixApp.TextStatusBarMessage = "An error occured here " + ReceivedCommand + "...";
                    }
                }
                else
                {
                    fileName = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "h42_usb_logger.txt");
                    string strFinalOutput = DateTime.Now + "#OUTER#" + this.ReceivedCommand + Environment.NewLine;
                    LogContent(fileName, strFinalOutput);

                    AppDataContext.BrarerixApp.TextStatusBarMessage = "An error occured here (OUTER) " + ReceivedPayLoad + "...";
                }
            }
            else
            {
                ACKCmd = 0x15;
                SentActualCommand?.SetIsCmdACKReceived(false);
            }
        }

        /// <summary>
        /// Frame layout by index: 0 STX, 1-2 group id in hex, 4-5 command id in hex, 7 ack
        /// character, 9-16 CRC32 in hex, 18-25 packet id in hex, and from 27 up to the first ETX
        /// the payload; characters 3, 6, 8, 17 and 26 are skipped. Unframed text returns with every
        /// value at its default.
        /// </summary>
        private void RetrievePayLoadData(string command)
        {
            string charSequence = "";
            bool isValidCommand = command.StartsWith('\u0002'.ToString()) && command.EndsWith('\u0003'.ToString());
            if (!isValidCommand)
                return;

            //Retrieve GroupCmdID from message
            charSequence = command.Substring(1, 2);
            // A framed reply shorter than 26 characters makes one of these Substring calls throw,
            // and so throws from the constructor.
            GroupCmdID = byte.Parse(charSequence, NumberStyles.HexNumber);
            //Retrieve CommandId from message
            charSequence = command.Substring(4, 2);
            CommandID = byte.Parse(charSequence, NumberStyles.HexNumber);
            //Retrieve crc32 from message
            charSequence = command.Substring(9, 8);
            Crc32 = uint.Parse(charSequence, NumberStyles.HexNumber);
            //Payload
            var count_ETX = command.IndexOf('\u0003');
            // The payload length is the ETX index minus 27: an ETX at 40 gives 13 characters, and
            // at 27 or earlier the payload stays null.
            var payload_length = count_ETX - 27;
            if (payload_length > 0)
                ReceivedPayLoad = command.Substring(27, payload_length);
            //Retrieve PACKET_ID from string
            charSequence = command.Substring(18, 8);
            PacketId = long.Parse(charSequence, NumberStyles.HexNumber);
            //Retrieve Ack Information from String
            charSequence = command.Substring(7, 1);
            if (charSequence.Length > 0)
                m_ackCommand = (byte)charSequence[0];
            // Takes the first sent command with the same group, command and packet id; when none
            // matches, SentActualCommand stays null and the handlers' ?. calls skip marking it.
            SentActualCommand = m_listCommands
                .Where(elem => elem.GroupCmdID == GroupCmdID)
                .Where(elem => elem.CommandID == CommandID)
                .Where(elem => elem.PacketId == PacketId)
                .FirstOrDefault();
        }
    }
}
