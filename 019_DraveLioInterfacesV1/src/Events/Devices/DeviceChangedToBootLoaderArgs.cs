/*
 * Pairs an IBrarerixDevice with a Datum stamped from local time at construction, using explicit
 * backing fields. The device has only a getter and Datum a private setter, so handlers can change
 * neither.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    public class DeviceChangedToBootLoaderArgs : EventArgs
    {
        private DateTime? m_dateTime;

        private IBrarerixDevice m_brarerixDevice;

        public DeviceChangedToBootLoaderArgs(IBrarerixDevice device)
        {
            m_brarerixDevice = device;
            Datum = DateTime.Now;
        }

        public DateTime? Datum
        {
            get { return m_dateTime; }
            private set { m_dateTime = value; }
        }

        public IBrarerixDevice BrarerixDevice
        {
            get { return m_brarerixDevice; }
        }
    }
}
