/*
 * A second IBrarerixFdtiDevice implementation with get-only port, description, flags, location,
 * serial number and FTDI type, but no ID. It does not override Equals, so two instances compare by
 * reference, unlike BrarerixFdtiDevice.
 */
using System;

namespace DraveLio.Interfaces.V1.H42
{
    public class MicroChipDevice :IBrarerixFdtiDevice
    {
        public MicroChipDevice(string comportName, string description, uint flags, uint locId, string serialNumber, FTD2XX_NET.FTDI.FT_DEVICE type)
        {
            ComportName = comportName;
            Description = description;
            Flags = flags;
            LocId = locId;
            SerialNumber = serialNumber;
            Type = type;
        }

        public string ComportName { get; }

        public string Description { get; }

        public uint Flags { get; }

        public uint LocId { get; }

        public string SerialNumber { get; }

        public FTD2XX_NET.FTDI.FT_DEVICE Type { get; }
    }
}
