// Stand-in for LibUsbDotNet.UsbEndpointReader: reads the device's IN endpoint, either by Read
// or, with DataReceivedEnabled, from a background thread that raises DataReceived for each
// transfer it reads (as LibUsbDotNet does).
using System;
using System.Threading;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public class UsbEndpointReader : UsbEndpointBase
    {
        private const int PollTimeout = 100;
        private readonly object m_threadLock = new object();
        private Thread m_readThread;
        private volatile bool m_dataReceivedEnabled;

        internal UsbEndpointReader(UsbDevice device, byte epNum, int readBufferSize, EndpointType endpointType)
            : base(device, epNum, endpointType)
        {
            ReadBufferSize = readBufferSize > 0 ? readBufferSize : DefReadBufferSize;
        }

        public static int DefReadBufferSize { get; set; } = 4096;

        /// <summary>Size of the buffer each DataReceived read uses.</summary>
        public int ReadBufferSize { get; set; }

        public event EventHandler<EndpointDataEventArgs> DataReceived;

        public event EventHandler DataReceivedEnabledChanged;

        /// <summary>Starts or stops the background thread that raises DataReceived.</summary>
        public bool DataReceivedEnabled
        {
            get => m_dataReceivedEnabled;
            set
            {
                lock (m_threadLock)
                {
                    if (value == m_dataReceivedEnabled) return;
                    m_dataReceivedEnabled = value;
                    if (value)
                    {
                        m_readThread = new Thread(ReadThreadLoop) { IsBackground = true, Name = "UsbEndpointReader 0x" + EpNum.ToString("X2") };
                        m_readThread.Start();
                    }
                    else if (m_readThread != null && m_readThread != Thread.CurrentThread)
                    {
                        m_readThread.Join(PollTimeout * 5);
                        m_readThread = null;
                    }
                }
                DataReceivedEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual ErrorCode Read(byte[] buffer, int timeout, out int transferLength) =>
            Read(buffer, 0, buffer?.Length ?? 0, timeout, out transferLength);

        public virtual ErrorCode Read(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            if (buffer == null || offset < 0 || count < 0 || offset + count > buffer.Length) return ErrorCode.InvalidParam;
            var result = Device.TransferIn(buffer, offset, count, timeout, out transferLength);
            Device.RaiseError(result, $"Read from endpoint 0x{EpNum:X2} failed");
            return result;
        }

        /// <summary>Drops whatever the device has queued for the host.</summary>
        public virtual ErrorCode ReadFlush()
        {
            if (!Device.IsOpen) return ErrorCode.DeviceNotOpen;
            Device.FlushIn();
            return ErrorCode.None;
        }

        public override bool Flush()
        {
            return ReadFlush() == ErrorCode.None;
        }

        public override void Dispose()
        {
            DataReceivedEnabled = false;
            base.Dispose();
        }

        private void ReadThreadLoop()
        {
            var buffer = new byte[ReadBufferSize];
            while (m_dataReceivedEnabled)
            {
                var result = Device.TransferIn(buffer, 0, buffer.Length, PollTimeout, out int count);
                if (result == ErrorCode.None && count > 0)
                {
                    var bytes = new byte[count];
                    Array.Copy(buffer, bytes, count);
                    DataReceived?.Invoke(this, new EndpointDataEventArgs(bytes, count));
                }
                else if (result != ErrorCode.None && result != ErrorCode.IoTimedOut)
                {
                    // The device was closed or unplugged: the thread ends as LibUsbDotNet's does.
                    Device.RaiseError(result, $"Read thread of endpoint 0x{EpNum:X2} stopped");
                    m_dataReceivedEnabled = false;
                }
            }
        }
    }
}
