/*
 * Snapshot of one FTDI device-list entry together with the COM port it maps to; the factory copies
 * the fields of a driver info node, and identity is by serial number alone.
 */
using DraveLio.Interfaces.V1.H42;
using FTD2XX_NET;

namespace DraveLio.H42UartSerialCom.Models
{
    public class BrarerixFdtiDevice : IBrarerixFdtiDevice
    {
        public uint Flags { get; private set; }
        public FTDI.FT_DEVICE Type { get; private set; }
        public uint ID;
        public uint LocId { get; private set; }

        public string Description { get; private set; }
        public string SerialNumber { get; private set; }
        public string ComportName { get; private set; }


        public BrarerixFdtiDevice(string comportName, uint flags, FTDI.FT_DEVICE type, uint iD, uint locId, string description, string serialNumber)
        {
            ComportName = comportName;
            Flags = flags;
            Type = type;
            ID = iD;
            LocId = locId;
            Description = description;
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Copies each node field as it is; the port name is supplied separately by the caller.
        /// </summary>
        public static BrarerixFdtiDevice GetBrarerixUsbDevice(string comportName, FTDI.FT_DEVICE_INFO_NODE node)
        {
            return new BrarerixFdtiDevice(comportName, node.Flags, node.Type, node.ID, node.LocId, node.Description, node.SerialNumber);
        }

        /// <summary>
        /// One adapter is one serial number; devices without a serial number equal nothing.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as BrarerixFdtiDevice;
            if (string.IsNullOrEmpty(other?.SerialNumber) || string.IsNullOrEmpty(SerialNumber))
            {
                return false;
            }
            return SerialNumber.Equals(other.SerialNumber);
        }

        /// <summary>
        /// Agrees with Equals, since equal devices share a serial number and therefore a hash, and
        /// a null serial hashes to 0; an instance with an empty or null serial is not equal even to
        /// itself.
        /// </summary>
        public override int GetHashCode()
        {
            return SerialNumber?.GetHashCode() ?? 0;
        }
    }
}
