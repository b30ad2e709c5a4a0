/*
 * Drives an H42 device over a serial link in a fixed order: it locates the FTDI device to learn
 * the port name, opens the port, subscribes its receive handlers, writes each command of a list
 * and waits for its acknowledgement, then unsubscribes and closes the port. A command that is not
 * acknowledged is written again until it is acknowledged or its wait counter passes a limit.
 * Incoming text arrives through DataReceived, is buffered, cut into framed messages and passed
 * with the command list to ReceivedCommandHandler. The port is a static field, so every instance
 * shares one port, its open state and its handlers, and the interface members forward to it.
 */
namespace DraveLio.H42UartSerialCom
{
	using DraveLio.H42UartSerialCom.Models;
	using DraveLio.Interfaces.V1;
	using DraveLio.Interfaces.V1.ComUSB;
	using DraveLio.Interfaces.V1.SerialPorts;
	using DraveLio.Interfaces.V1.UsbCom;
	using System;
	using DraveLio.H42UartSerialCom.MeasuremntParser;
	using DraveLio.Interfaces.V1.H42;
	using DraveLio.Interfaces.V1.H42.Events;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.IO.Ports;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Threading.Tasks;

	public class UsbSerialPortH42 : IComponentH42SerialPort
	{
		 
		/// <summary>
		/// Built from the static port when the instance is created; it reports whether the device
		/// is connected and supplies the port name and serial number.
		/// </summary>
		private FtdiDeviceHandler deviceHandler = new FtdiDeviceHandler(m_serialPort);
		/// <summary>
		/// Upper bound for CounterWaitingForCommand, after which a command is given up and marked
		/// as unanswered.
		/// </summary>
		protected const int MAX_SENT_COMMAND = 50;
		/// <summary>
		/// Accumulates raw text across DataReceived events, so a frame split over two events can
		/// still be recognised; acknowledged messages are cut back out of it.
		/// </summary>
		protected StringBuilder incomingData = new StringBuilder();
		/// <summary>
		/// Framed messages taken from incomingData that have not yet been acknowledged; they are
		/// processed again on each later event.
		/// </summary>
		protected List<string> SplittedReceivedCommand { get; private set; } = new List<string>();

		protected Thread threadCloseSerialPort = new Thread(CloseSerialOnExit);
		public string PortName { get; private set; } = string.Empty;
		public string DeviceSerialNumber { get; private set; } = string.Empty;
		public FtdiDeviceHandler DeviceHandler => deviceHandler;
        public BrarerixSerialPort SerialPort
        {
            get
            {
				// Falls back to a port on "COM1"; ReadDataFromH42Device later replaces the name
				// when the device is found.
				if (m_serialPort is null) { m_serialPort = new BrarerixSerialPort("COM1"); }
				return m_serialPort;
			}
            private set
            {
				m_serialPort = value;
			}
        }

        /// <summary>
        /// Static, so all instances and the static CloseSerialOnExit act on the same port.
        /// </summary>
        protected static BrarerixSerialPort m_serialPort = new BrarerixSerialPort("COM1");

		public bool IsH42UsbConnected
		{
			get { return DeviceHandler.IsDeviceConnected; }
		}

		public List<IRecordCmd> CommandsList { get; private set; }

		public int CountNoReceivedCommand { get; set; }

		public UsbSerialPortH42()
		{
		}

		/// <summary>
		/// Works like SendCommandToH42, but does its waiting on the thread pool, has no early
		/// return for an empty list, does not discard the input buffer and does not update the
		/// progress bar.
		/// </summary>
		public async Task SendCommandToH42DeviceAsync(List<IRecordCmd> commandsList)
		{
			if (commandsList == null) { throw new ArgumentNullException("The list of command must not be null!"); }
			CommandsList = commandsList;
			
			// The port name is resolved before Open so the port opens on the device's port rather
			// than the default.
			await ReadDataFromH42DeviceAsync();
			Open();
			SerialPort.DiscardOutBuffer();
			// Both handlers are removed before being added again and removed after the loop, so
			// repeated sends keep a single subscription on the shared port.
			SerialPort.DataReceived -= serialPort_DataReceived;
			SerialPort.DataReceived += serialPort_DataReceived;
			SerialPort.ErrorReceived -= serialPort_ErrorReceived;
			SerialPort.ErrorReceived += serialPort_ErrorReceived;

			for (int ii = 0; ii < commandsList.Count; ii++)
			{
				// Runs on every pass, so a command that must be retried is written again.
				m_serialPort.Write(commandsList[ii].TransmitCommandFromHost);
				
				// The 500 ms wait runs off the calling thread, so an awaiting caller is not
				// blocked.
				await Task.Run(() => WaitUntilTaskFinished(commandsList[ii]));

				// With the counter starting at 0, each failed pass adds one; the pass that sees 51
				// forces the acknowledgement, so the command is written at most 52 times before
				// the loop moves on.
				if (commandsList[ii].CounterWaitingForCommand > MAX_SENT_COMMAND)
				{
					commandsList[ii].NotResponseWasReceived = true;
					commandsList[ii]?.SetIsCmdACKReceived(true);
				}

				if (!commandsList[ii].IsCmdACKReceived)
				{
					commandsList[ii].CounterWaitingForCommand++;
					// Together with the loop's increment this repeats the same index.
					ii = ii - 1;
				}
			}
			// Unsubscribing after the loop keeps later port traffic from being matched against
			// this command list.
			SerialPort.DataReceived -= serialPort_DataReceived;
			SerialPort.ErrorReceived -= serialPort_ErrorReceived;
			Close();
		}

		public void SendCommandToH42Device(List<IRecordCmd> commandsList)
		{
			int times = 0;
			// Makes up to four attempts, waiting one second after each exception; the loop stops
			// after the first attempt that completes without throwing, and the fourth failure is thrown.
			while (times < 4)
			{
				try
				{
					SendCommandToH42(commandsList);
					break;
				}
				catch (Exception ex)
				{
					Thread.Sleep(1000);
					AppDataContext.LogBook.LogEntry("SendCommandToH42Device_" + times, ex, "");
					if (times == 3) { throw; }
				}
				times++;
			}
		}
        
        public void Close()
		{
			CloseSerialOnExit();
		}

		/// <summary>
		/// Makes up to five attempts, sleeping one second after each one that leaves the port
		/// closed; exceptions are only logged, so the method returns normally even if the port
		/// stayed closed.
		/// </summary>
		public void Open()
		{
			try
			{
				int times = 0;
				while (times < 5)
				{
					if (!m_serialPort.IsOpen) { m_serialPort?.Open(); }
					if (!m_serialPort.IsOpen) { Thread.Sleep(1000); }
					else { break; }
					times++;
				}
			}
			catch (Exception ex)
			{
				AppDataContext.LogBook.LogEntry("Open(H42)", ex, "");
			}
		}

		public void ReadDataFromH42Device()
		{
			// Does nothing unless the H42 features are released, leaving the port name unchanged.
			if (!AppDataContext.MainViewModel.IsH42FeaturesReleased) { return; }
			try
			{
				var deviceInfo = deviceHandler.InitializeFtdiDevices();

				PortName = deviceInfo.Item1;
				DeviceSerialNumber = deviceInfo.Item2;
				
				// An empty name from the device search keeps the previous or default port name.
				if (!string.IsNullOrEmpty(PortName))
				{
					m_serialPort.PortName = PortName;
				}
			}
			catch (Exception ex)
			{
				AppDataContext.LogBook.LogEntry("H42Device(44ERW)", ex, "");
			}
		}

		public Task ReadDataFromH42DeviceAsync()
		{
			return Task.Run(() => ReadDataFromH42Device());
		}
       
        
        /// <summary>
        /// Returns null when this object does not implement T.
        /// </summary>
        public T GetAPI<T>() where T : class
        {
			return this as T;
        }

		#region IBrarerixSerialPort: the shared port's state, events and calls
		/// <summary>
		/// These members forward to the shared port, except the FTDI handler and connection state,
		/// which come from DeviceHandler, and the serial-number setter, which stores locally.
		/// </summary>
		public ISerialDeviceHandler FdtiSerialDeviceHandler => DeviceHandler;
		public ISerialDeviceHandler MicroChipSerialDeviceHandler => SerialPort.MicroChipSerialDeviceHandler;
		public EBrarerixDeviceType DeviceType => SerialPort.DeviceType;
		public bool IsDeviceTypeKnown => SerialPort.IsDeviceTypeKnown;
		public string DisplayMessage => SerialPort.DisplayMessage;
		public string DisplayTitle => SerialPort.DisplayTitle;
		public int FirmwareVersion => SerialPort.FirmwareVersion;
		public string FirmwareVersionAsString => SerialPort.FirmwareVersionAsString;
		public bool IsFdtiUsbSerialConnected => DeviceHandler.IsDeviceConnected;
		public bool IsMicroChipSerialConnected => SerialPort.IsMicroChipSerialConnected;
		public bool IsAnySerialDeviceConnected => IsFdtiUsbSerialConnected || IsMicroChipSerialConnected;
		public bool IsReadingSerialUsbProperties => SerialPort.IsReadingSerialUsbProperties;
		public DateTime LastUpdateDatetime => SerialPort.LastUpdateDatetime;
		public bool IsOpen => SerialPort.IsOpen;
		public string StatusBarMessage
		{
			get { return SerialPort.StatusBarMessage; }
			set { SerialPort.StatusBarMessage = value; }
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { SerialPort.PropertyChanged += value; }
			remove { SerialPort.PropertyChanged -= value; }
		}
		public event EventHandler<BrarerixUsbDataReceivedEventArgs> SerialDataReceived
		{
			add { SerialPort.SerialDataReceived += value; }
			remove { SerialPort.SerialDataReceived -= value; }
		}
		public event SerialErrorReceivedEventHandler ErrorReceived
		{
			add { SerialPort.ErrorReceived += value; }
			remove { SerialPort.ErrorReceived -= value; }
		}
		public event SerialPinChangedEventHandler PinChanged
		{
			add { SerialPort.PinChanged += value; }
			remove { SerialPort.PinChanged -= value; }
		}
		public event SerialDataReceivedEventHandler DataReceived
		{
			add { SerialPort.DataReceived += value; }
			remove { SerialPort.DataReceived -= value; }
		}

		public void Write(string text) { SerialPort.Write(text); }
		public string ReadExisting() { return SerialPort.ReadExisting(); }
		public void DiscardOutBuffer() { SerialPort.DiscardOutBuffer(); }
		public void DiscardInBuffer() { SerialPort.DiscardInBuffer(); }
		/// <summary>
		/// Also clears the local buffers, so stale partial frames cannot merge with new data.
		/// </summary>
		public void DiscardDataBuffer()
		{
			SerialPort.DiscardDataBuffer();
			incomingData.Clear();
			SplittedReceivedCommand.Clear();
		}
		public void PublishDataReceived(string message) { SerialPort.PublishDataReceived(message); }
		public void Dispose() { SerialPort.Dispose(); }
		public void Close(bool isClosingBuffer) { SerialPort.Close(isClosingBuffer); }
		public Task ScanAllSerialComportUsbDevicesAsync() { return SerialPort.ScanAllSerialComportUsbDevicesAsync(); }
		public void SetDeviceSerialNumber(string serialNumber) { DeviceSerialNumber = serialNumber; }
		public void SetFirmwareVersion(int version) { SerialPort.SetFirmwareVersion(version); }
		#endregion
        
        /// <summary>
        /// Returns before touching the port if the list is empty, sizes the progress bar to the
        /// command count and clears both port buffers before sending.
        /// </summary>
        private void SendCommandToH42(List<IRecordCmd> commandsList)
		{
			if (commandsList == null) { throw new ArgumentNullException("The list of command must not be null!"); }
			if (commandsList.Count == 0) { return; }
			AppDataContext.BrarerixApp.ProgressBar.SetMaximum(commandsList.Count);
			CommandsList = commandsList;
			
			ReadDataFromH42Device();
			Open();
			SerialPort.DiscardOutBuffer();
			SerialPort.DiscardInBuffer();
			SerialPort.DataReceived -= serialPort_DataReceived;
			SerialPort.DataReceived += serialPort_DataReceived;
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
					commandsList[ii].CounterWaitingForCommand++;
					ii = ii = ii - 1;
				}
				else
				{
					// Reports the index of the acknowledged command: for three commands, 0, 1 and
					// 2 against a maximum of 3.
					AppDataContext.BrarerixApp.ProgressBar.SetProgressBarCurrentValue(ii);
				}
			}
			SerialPort.DataReceived -= serialPort_DataReceived;
			SerialPort.ErrorReceived -= serialPort_ErrorReceived;
			Close();
		}

		private void serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
			// Puts whatever text is pending on the port into the status bar message.
			SerialPort.StatusBarMessage = "error received: " + SerialPort.ReadExisting() + "\n";
		}

		private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// Exceptions are logged here so none escapes into the event-raising thread.
			try { HandleReceviceData(); }
			catch (Exception ex) { AppDataContext.LogBook.LogEntry("DataReceived(H42)", ex, ""); }
		}

		private void HandleReceviceData()
		{
			// Events that arrive after Close are ignored.
			if (!SerialPort.IsOpen) { return; }

			try
			{
				string receivedData = SerialPort.ReadExisting();
				incomingData.Append(receivedData);
					 
				// Only a complete framed message is taken; an empty result leaves the text in
				// incomingData for a later event.
				string tempCommandList = UsbCommunicationUtils.GetTextFromStartAndEnd(incomingData.ToString());
				if (!string.IsNullOrEmpty(tempCommandList))
				{
					SplittedReceivedCommand.Add(tempCommandList);
				}
				// Iterates over a copy so entries can be removed inside the loop.
				foreach (string command in SplittedReceivedCommand.ToList())
				{
					ReceivedCommandHandler receivedCommandHandler = new ReceivedCommandHandler(command, CommandsList, DeviceHandler);
					receivedCommandHandler.HandleIncomningCommand();
					// Unacknowledged messages stay in the list and the buffer and are handled
					// again on the next event.
					if (receivedCommandHandler.SentActualCommand.IsCmdACKReceived)
					{
						SplittedReceivedCommand.Remove(command);
						incomingData.Replace(command, "");
					}
				}
			}
			catch (IOException ex)
			{
				AppDataContext.LogBook.LogEntry("datareceived-ioexception(H42)", ex, "");
				Thread.CurrentThread.Abort();
			}
			catch (ObjectDisposedException ex)
			{
				AppDataContext.LogBook.LogEntry("datareceived-disposedexception(H42)", ex, "");
				Thread.CurrentThread.Abort();
			}
		}

		/// <summary>
		/// Removes empty or whitespace-only entries from SplittedReceivedCommand.
		/// </summary>
		private void HandleReceivedCommand()
		{
			foreach (string receivedText in SplittedReceivedCommand.ToList())
			{
				if (string.IsNullOrEmpty(receivedText) || string.IsNullOrWhiteSpace(receivedText))
				{
					SplittedReceivedCommand.Remove(receivedText);
					continue;
				}
			}
		}
		
		/// <summary>
		/// Spins for up to 500 ms, returning as soon as the command reports its acknowledgement,
		/// which the DataReceived handling on another thread may set.
		/// </summary>
		private void WaitUntilTaskFinished(IRecordCmd command)
		{
			DateTime startWaitTime = DateTime.Now;
			while ((DateTime.Now - startWaitTime).TotalMilliseconds < 500)
			{
				if (command.IsCmdACKReceived) { break; }
			}
		}

		/// <summary>
		/// Static so it can be the start method of the threadCloseSerialPort field initializer;
		/// closing errors are logged, not thrown.
		/// </summary>
		private static void CloseSerialOnExit()
		{
			try
			{
				if (m_serialPort.IsOpen) { m_serialPort?.Close(); }
			}
			catch (Exception ex)
			{
				AppDataContext.LogBook.LogEntry("Close(H42)", ex, "");
			}
		}
	}

	/// <summary>
	/// Adds H42 command sending, device lookup and port control to the shared serial port contract.
	/// </summary>
	public interface IComponentH42SerialPort : IBrarerixSerialPort
	{
		void Open();

		void Close();

		List<IRecordCmd> CommandsList { get; }

		FtdiDeviceHandler DeviceHandler { get; }

		bool IsH42UsbConnected { get; }

		string PortName { get; }

		string DeviceSerialNumber { get; }

		BrarerixSerialPort SerialPort { get; }

		void ReadDataFromH42Device();

		Task ReadDataFromH42DeviceAsync();

		Task SendCommandToH42DeviceAsync(List<IRecordCmd> commandsList);

		void SendCommandToH42Device(List<IRecordCmd> commandsList);
		
		int CountNoReceivedCommand { get; set; }
	}
}
