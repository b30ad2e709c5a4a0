/*
 * Holds an H42 device's serial number, firmware version and last update time. Equality compares
 * only the serial numbers and ignores the other two fields.
 */
using System;

namespace DraveLio.Model.H42
{
    public class H42Device : Interfaces.V1.H42Device.IH42Device
    {
        public string SerialNumber { get; set; } = "";
        public int FirmwareVersion { get; set; } = 0;
        public DateTime? LastUpdate { get; set; } = null;

        public override bool Equals(object obj)
        {
            H42Device c = obj as H42Device;
            if (c == null && this != null) return false;
            else if (c == null && this == null) return true;

            return SerialNumber.Equals(c.SerialNumber);
        }

    }
}
