/*
 * Carries an IBrarerixDevice as PelnonoDevice, an EUsbCmdReceived value and the local time at
 * construction. The command lives in an explicit field behind a private setter; the constructor
 * writes the field directly, so that setter is never called.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class UsbDev32InfosEventArgs : EventArgs
    {
        private EUsbCmdReceived m_ECurrentHandledCommand;

        public UsbDev32InfosEventArgs(IBrarerixDevice device, EUsbCmdReceived handledCmd)
        {
            PelnonoDevice = device;
            Datetime = DateTime.Now;
            m_ECurrentHandledCommand = handledCmd;
        }

        public DateTime? Datetime { get; private set; }

        public EUsbCmdReceived ECurrentHandledCommand
        {
            get { return m_ECurrentHandledCommand; }
            private set { m_ECurrentHandledCommand = value; }
        }

        public IBrarerixDevice PelnonoDevice { get; private set; }
    }
}
