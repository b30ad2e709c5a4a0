/*
 * Carries a message and an IBrarerixDevice. Unlike the other args, every property has a public
 * setter, so a handler can change what later handlers see. Datetime is not set by the constructor
 * and stays null until someone assigns it.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    public class UsbCommBrokenErrorEventArgs : EventArgs
    {
        public UsbCommBrokenErrorEventArgs(string message, IBrarerixDevice device)
        {
            Message = message;
            BrarerixDevice = device;
        }

        private DateTime? datetime;

        private IBrarerixDevice brarerixDevice;

        private string m_message;

        public DateTime? Datetime
        {
            get { return datetime; }
            set { datetime = value; }
        }

        public IBrarerixDevice BrarerixDevice
        {
            get { return brarerixDevice; }
            set { brarerixDevice = value; }
        }

        public string Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
    }
}
