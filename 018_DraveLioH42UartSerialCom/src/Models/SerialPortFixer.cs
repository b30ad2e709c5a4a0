using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DraveLio.H42UartSerialCom.Models
{
    /// <summary>
    /// Clears the "abort on error" flag of a Windows COM port before it is opened: with the flag
    /// set, the first line error makes every later read and write of the port fail until
    /// ClearCommError is called, which System.IO.Ports never does. Other systems have no such
    /// flag, so there it does nothing.
    /// </summary>
    public static class SerialPortFixer
    {
        private const uint GENERIC_READ_WRITE = 0xC0000000;
        private const uint OPEN_EXISTING = 3;
        // Bit 14 of the DCB flags word is fAbortOnError.
        private const int ABORT_ON_ERROR_BIT = 14;

        public static void Execute(string portName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || string.IsNullOrWhiteSpace(portName)) { return; }

            using (SafeFileHandle handle = CreateFile(@"\\.\" + portName, GENERIC_READ_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero))
            {
                if (handle.IsInvalid) { throw new IOException("Cannot open " + portName, new Win32Exception(Marshal.GetLastWin32Error())); }
                var dcb = new Dcb { DCBlength = (uint)Marshal.SizeOf(typeof(Dcb)) };
                ClearCommError(handle, out _, IntPtr.Zero);
                if (!GetCommState(handle, ref dcb)) { throw new Win32Exception(Marshal.GetLastWin32Error()); }
                dcb.Flags &= ~(1u << ABORT_ON_ERROR_BIT);
                if (!SetCommState(handle, ref dcb)) { throw new Win32Exception(Marshal.GetLastWin32Error()); }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Dcb
        {
            public uint DCBlength;
            public uint BaudRate;
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string fileName, uint access, uint shareMode, IntPtr security, uint creation, uint flags, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetCommState(SafeFileHandle handle, ref Dcb dcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetCommState(SafeFileHandle handle, ref Dcb dcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ClearCommError(SafeFileHandle handle, out uint errors, IntPtr stat);
    }
}
