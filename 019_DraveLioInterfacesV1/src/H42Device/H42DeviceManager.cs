/*
 * Keeps the list of known H42 devices, and a timestamp for H42 firmware checks that
 * SetCheckH42FirmwareDateTime sets.
 */
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Validations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.H42Device
{
    public class H42DeviceManager
    {
       public List<IH42Device> H42Devices { get; } = new List<IH42Device>();

        /// <summary>
        /// Null is ignored. After the optional add, the first entry with the same serial number
        /// takes the incoming firmware version, so adding a known device again updates its version.
        /// This needs every stored device to have a non-null SerialNumber.
        /// </summary>
        public void AddDevice(IH42Device device)
        {
            if (device == null)
            {
                return;
            }

            if (!this.H42Devices.Contains(device))
            {
                this.H42Devices.Add(device);
            }

            var temp = H42Devices.Where(elem => elem.SerialNumber.Equals(device.SerialNumber)).FirstOrDefault();

            if(temp != null)
            {
                temp.FirmwareVersion = device.FirmwareVersion;
            }
        }

        public void RemoveDevice(IH42Device device)
        {
            // Unlike AddDevice, which ignores null, this passes the device to Guards.AgainstNull
            // before removing it.
            Guards.AgainstNull(device);

            if (this.H42Devices.Contains(device))
            {
                this.H42Devices.Remove(device);
            }
        }

        public DateTime? CheckH42FirmwareDateTime { get; set; }         

        public void SetCheckH42FirmwareDateTime(DateTime now)
        {
            this.CheckH42FirmwareDateTime = now;
        }
    }
}
