/*
 * Describes an FTDI USB device together with its COM port name. It is built from the flags, type,
 * ID, location ID, description and serial number of an FTD2XX_NET device info node, and its
 * identity rests on the serial number alone.
 */
using DraveLio.Interfaces.V1.Ch17.Device;
using System;

namespace DraveLio.Interfaces.V1.H42
{
    public class BrarerixFdtiDevice : IBrarerixFdtiDevice
    {
        /// <summary>
        /// A public field, unlike the other values, so it stays writable after construction.
        /// </summary>
        public uint ID;

        public string ComportName { get; private set; } = "";
        public string Description { get; private set; } = "";
        public uint Flags { get; private set; }
        public uint LocId { get; private set; }
        public string SerialNumber { get; private set; } = "";

        public FTD2XX_NET.FTDI.FT_DEVICE Type { get; private set; }

        public BrarerixFdtiDevice(string comportName, uint flags, FTD2XX_NET.FTDI.FT_DEVICE type, uint iD, uint locId, string description, string serialNumber)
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
        /// The node supplies every value except the COM port name, which the caller passes in.
        /// </summary>
        public static BrarerixFdtiDevice GetBrarerixUsbDevice(string comportName, FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE node)
        {
            return new BrarerixFdtiDevice(comportName, node.Flags, node.Type, node.ID, node.LocId, node.Description, node.SerialNumber);
        }

        /// <summary>
        /// Devices are equal only when both serial numbers are non-empty and match ordinally. A
        /// device with an empty serial number equals nothing, not even itself.
        /// </summary>
        public override bool Equals(object obj)
        {
           var temp = obj as BrarerixFdtiDevice;
            if (string.IsNullOrEmpty(temp?.SerialNumber))
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.SerialNumber))
            {
                return false;
            }

            return this.SerialNumber.Equals(temp.SerialNumber);
        }
    }

}
