/*
 * Drives H42 communication over an FTDI USB adapter. Before each send, the FTDI handler supplies
 * the adapter's port name, the shared static port is pointed at that name, opened with retries and
 * its buffers are cleared. Each command is written, and the sender then polls for up to 500 ms
 * while the DataReceived handler assembles incoming text and passes framed pieces to
 * ReceivedCommandHandler. A command that stays unacknowledged is resent until its counter passes
 * the limit, the progress bar follows the loop, and the port is closed at the end.
 */
using FTD2XX_NET;
using DraveLio.H42UartSerialCom.Models;
using DraveLio.H42UartSerialCom.MeasuremntParser;
using static DraveLio.Interfaces.V1.AppDataContext;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.UsbCom;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DraveLio.H42UartSerialCom
{
    public sealed class UsbSerialDevice : IUsbSerialDevice, ICoreSerialUsbDevice
    {
        /// <summary>
        /// Static, so every UsbSerialDevice instance reads, writes, opens and closes the same port
        /// object; its name is replaced once the adapter's port is found.
        /// </summary>
        private static BrarerixSerialPort m_serialPort = new BrarerixSerialPort("COM1");
        private FtdiDeviceHandler deviceHandler;
        /// <summary>
        /// Per-command retry limit: if the counter starts at 0, a silent command is written 52
        /// times (about 26 s of 500 ms waits) before it is flagged as not answered and marked
        /// acknowledged.
        /// </summary>
        private const int MAX_SENT_COMMAND = 50;
        /// <summary>
        /// Re-entry flag for ReadDataFromH42Device; a call made while another is running returns at
        /// once without refreshing the port name.
        /// </summary>
        private bool m_isLoading = false;

        private ESerialDeviceType m_serialUsbDeviceType = ESerialDeviceType.None;
        /// <summary>
        /// Framed responses taken from incomingData that are not yet matched to an acknowledged
        /// command.
        /// </summary>
        private List<string> SplittedReceivedCommand { get; set; } = new ();
        /// <summary>
        /// Raw text accumulated across DataReceived events; matched responses are cut out of it,
        /// and the rest stays for later events.
        /// </summary>
        StringBuilder incomingData = new();
        private Thread threadCloseSerialPort = new Thread(CloseSerialOnExit);

        public string PortName { get; private set; } = string.Empty;
        public string DeviceSerialNumber { get; private set; } = string.Empty;

        public UsbSerialDevice()
        {
            // The handler is created only when the H42 feature flag is on; otherwise DeviceHandler
            // stays null.
            if (MainViewModel.IsH42FeaturesReleased)
            {
                deviceHandler = new FtdiDeviceHandler(SerialPort);
            }
        }

        public FtdiDeviceHandler DeviceHandler => deviceHandler;
        public BrarerixSerialPort SerialPort 
        { 
            get
            {
                if(m_serialPort == null)
                {
                    m_serialPort = new BrarerixSerialPort("COM1");
                }
                return m_serialPort;
            }
            private set
            {
                m_serialPort = value;
            }
        }
        public bool IsH42UsbConnected
        {
            get
            {
                return DeviceHandler.IsDeviceConnected;
            }
        }
        public List<IRecordCmd> CommandsList { get; private set; }
        public int CountNoReceivedCommand { get; set; } = 0;

        public ESerialDeviceType SerialDeviceType
        {
            get
            {
                return m_serialUsbDeviceType;
            }
            private set
            {
                m_serialUsbDeviceType = value;
            }
        }
        public void SetSerialDeviceType(ESerialDeviceType deviceType)
        {
            SerialDeviceType = deviceType;
        }
        public async Task SendCommandToH42DeviceAsync(List<IRecordCmd> commandsList, int maximumStep = 0)
        {
            if (commandsList == null) throw new ArgumentNullException("The list of command must not be null!");

            // Stored so the DataReceived handler can match incoming responses against the commands
            // being sent.
            CommandsList = commandsList;

            // The adapter lookup runs first so the port name is set before the port is opened.
            await ReadDataFromH42DeviceAsync();
            Open();
            SerialPort.DiscardOutBuffer();

            // A non-positive step count falls back to the list size; for example, 0 with 8
            // commands gives a maximum of 8.
            if (maximumStep <= 0)
            {
                BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            }
            else
            {
                BrarerixApp.ProgressBar.SetMaximum(maximumStep);
            }
            // The handlers are removed before they are added, so repeated sends keep one copy of
            // each on the shared port.
            SerialPort.DataReceived -= serialPort_DataReceived;
            SerialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
            SerialPort.ErrorReceived -= serialPort_ErrorReceived;
            SerialPort.ErrorReceived += serialPort_ErrorReceived;
            for (int ii = 0; ii < commandsList.Count; ii++)
            {
                m_serialPort.Write(commandsList[ii].TransmitCommandFromHost);

                // Polls the command's acknowledged flag for up to 500 ms on a pool thread, which
                // keeps the caller's thread free.
                await Task.Run(() => WaitUntilTaskFinished(commandsList[ii]));
                if(commandsList[ii].CounterWaitingForCommand > MAX_SENT_COMMAND)
                {
                    commandsList[ii].NotResponseWasReceived = true;
                    commandsList[ii]?.SetIsCmdACKReceived(true);
                }
                // Stepping ii back makes the loop's increment land on the same index, so the same
                // command is written again.
                if (!commandsList[ii].IsCmdACKReceived)
                {
                    commandsList[ii].CounterWaitingForCommand += 1;
                    ii = ii-1;
                }

                // Reports the current index, which is one below the number of finished commands;
                // the call after the loop sets the full count.
                BrarerixApp.ProgressBar.SetProgressValue(ii);
            }
            BrarerixApp.ProgressBar.SetProgressValue(commandsList.Count);
            Close();
        }

        /// <summary>
        /// Makes up to four attempts with one second between them, and logs each failure with its
        /// attempt number. It stops at the first attempt that completes; when all four fail, the
        /// last failure is thrown.
        /// </summary>
        public void SendCommandToH42Device(List<IRecordCmd> commandsList, int maximumStep = 0)
        {
            if (maximumStep <= 0)
            {
                BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
            }
            else
            {
                BrarerixApp.ProgressBar.SetMaximum(maximumStep);
            }
            const int NUMBER_TIME_RETRY = 4;
            int time = 0;
            while(time < NUMBER_TIME_RETRY)
            {
                try
                {
                    // A failed attempt sends the whole list again, starting from its first
                    // command.
                    SendCommandToH42(commandsList);
                    break;
                }
                catch (Exception exc)
                {
                    Thread.Sleep(1000);
                    LogBook.LogEntry("SendCommandToH42Device_" + time, exc);
                    time++;
                    if (time == NUMBER_TIME_RETRY) { throw; }
                    continue;
                }
            }
        }

        public void Close()
        {
            CloseSerialOnExit();
        }

        public void Open()
        {
            try
            {
                // Up to five tries, sleeping one second after each try that leaves the port
                // closed; an exception from the port ends the tries at once and is only logged, so
                // callers continue with a port that may be closed.
                const int NUMBER_TIME_RETRY = 5;
                for (int ii = 0; ii < NUMBER_TIME_RETRY; ii++)
                {
                    if (!m_serialPort.IsOpen)
                    {
                        m_serialPort?.Open();
                    }
                    if (!m_serialPort.IsOpen)
                    {
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                LogBook.LogEntry("Open(H42)", exc);
            }
        }

        public void ReadDataFromH42Device()
        {
            if (m_isLoading) return;

            m_isLoading = true;

            try
            {
                // Item1 is taken as the port name and Item2 as the adapter serial number; an empty
                // name leaves the previous port name in place.
                Tuple<string, string> ftdiDevice = deviceHandler.InitializeFtdiDevices();
                PortName = ftdiDevice.Item1;
                DeviceSerialNumber = ftdiDevice.Item2;

                if (!string.IsNullOrEmpty(PortName))
                {
                    m_serialPort.PortName = PortName;
                }
            }
            catch (Exception exc)
            {
                // Failures, including a null handler when the feature flag is off, are logged
                // here, and the flag below is still reset.
                LogBook.LogEntry("H42Device(44ERW)", exc);
            }

            m_isLoading = false;
        }

        public async Task ReadDataFromH42DeviceAsync()
        {
            await Task.Run(() => ReadDataFromH42Device());
        }

        T ICoreSerialUsbDevice.GetAPI<T>() => this as T;

        private void SendCommandToH42(List<IRecordCmd> commandsList)
        {
            if(commandsList == null) throw new ArgumentNullException("The list of command must not be null!");
            if(commandsList.Count == 0) return;

            BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);

            CommandsList = commandsList;

            ReadDataFromH42Device();
            Open();
            SerialPort.DiscardOutBuffer();
            SerialPort.DiscardInBuffer();

            SerialPort.DataReceived -= serialPort_DataReceived;
            SerialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
            SerialPort.ErrorReceived -= serialPort_ErrorReceived;
            SerialPort.ErrorReceived += serialPort_ErrorReceived;

            for (int ii = 0; ii < commandsList.Count; ii++)
            {
                m_serialPort.Write(commandsList[ii].TransmitCommandFromHost);

                WaitUntilTaskFinished(commandsList[ii]);
                if (commandsList[ii].CounterWaitingForCommand > MAX_SENT_COMMAND)
                {
                    commandsList[ii].NotResponseWasReceived = true;
                    commandsList[ii]?.SetIsCmdACKReceived(true);
                }
                if (!commandsList[ii].IsCmdACKReceived)
                {
                    commandsList[ii].CounterWaitingForCommand += 1;
                    // Going back one index makes the for-loop resend the same command; the check
                    // below skips progress for that pass.
                    ii = ii = ii - 1;
                }

                // Progress moves only on an acknowledged command; ii is -1 while the first command
                // is being retried, hence the bound check.
                if (ii >= 0 && commandsList[ii].IsCmdACKReceived)
                {
                    BrarerixApp.ProgressBar.SetProgressValue(ii);
                }
            }

            Close();
        }

        private void serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
        }

        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Runs on the port's secondary event thread; any exception is logged instead of
                // propagating to the port.
                HandleReceviceData();
            }
            catch (Exception exc)
            {
                LogBook.LogEntry("DataReceived(H42)", exc);
            }
        }

        private void HandleReceviceData()
        {
            if (!SerialPort.IsOpen) 
                return;
            try
            {
                // One event may carry only part of a response, so the text is appended to the
                // buffer and extraction runs on the whole buffer.
                string receivedCommand = SerialPort.ReadExisting();
                incomingData.Append(receivedCommand);
                string splittedCommand = UsbCommunicationUtils.GetTextFromStartAndEnd(incomingData.ToString());

                if (!string.IsNullOrEmpty(splittedCommand))
                {
                    SplittedReceivedCommand.Add(splittedCommand);
                }

                // Iterates over a copy so entries can be removed inside the loop; each pending
                // piece is tried again on every event until its command is acknowledged.
                foreach (string splited in SplittedReceivedCommand.ToList())
                {
                    ReceivedCommandHandler receivedCommandHandler = new ReceivedCommandHandler(splited, CommandsList, DeviceHandler);
                    receivedCommandHandler.HandleIncomningCommand();
                    // Once the matched command is acknowledged, the piece is dropped from the list
                    // and its text is cut from the buffer so it is not extracted again.
                    if (receivedCommandHandler.SentActualCommand.IsCmdACKReceived)
                    {
                        SplittedReceivedCommand.Remove(splited);
                        incomingData.Replace(splited, "");
                    }
                }
            }
            catch (IOException ex)
            {
                LogBook.LogEntry("datareceived-ioexception(H42)", ex);
                Thread.CurrentThread.Abort(); // Stop my thread
            }
            catch (ObjectDisposedException ex)
            {
                LogBook.LogEntry("datareceived-disposedexception(H42)", ex);
                Thread.CurrentThread.Abort(); // Stop my thread
            }

        }


        /// <summary>
        /// Removes empty or whitespace-only entries from the pending list and leaves the rest
        /// untouched.
        /// </summary>
        private void HandleReceivedCommand()
        {
            foreach (string command in SplittedReceivedCommand.ToList())
            {
                if(string.IsNullOrEmpty(command) || string.IsNullOrWhiteSpace(command)) 
                {
                    SplittedReceivedCommand.Remove(command);
                }
                else
                {
                    
                }
            }
        }
        /// <summary>
        /// Busy-waits for at most 500 ms on the acknowledged flag, which is expected to change
        /// while incoming data is handled on another thread; it returns early on acknowledgement
        /// and otherwise times out, leaving the caller to decide on a resend.
        /// </summary>
        private void WaitUntilTaskFinished(IRecordCmd command)
        {
            DateTime startTime = DateTime.Now;
            while ((DateTime.Now - startTime).TotalMilliseconds < 500)
            {
                if (command.IsCmdACKReceived) 
                    return;
            }
        }

        /// <summary>
        /// Works on the static port; close failures are logged and swallowed, so Close does not
        /// throw.
        /// </summary>
        private static void CloseSerialOnExit()
        {
            try
            {
                if (m_serialPort.IsOpen) m_serialPort?.Close();
            }
            catch (Exception exc)
            {
                LogBook.LogEntry("Close(H42)", exc);
            }
        }
    }
}
