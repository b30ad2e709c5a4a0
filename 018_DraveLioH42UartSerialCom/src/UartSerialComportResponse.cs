/*
 * Holds plain data types for the serial device protocol, its framing constants and a process-wide
 * list of charge entries. ChargeH42 compares equal by ChargeIndex alone. The static list methods
 * rely on that through List.Contains and List.Remove, so the list holds at most one entry per
 * index.
 */
using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1;

namespace DraveLio.H42UartSerialCom
{
    public class SRecordFormatted
    {
        public string SRecord { get; set; }

        public byte SRecordCount { get; set; }
    }

    public class H42DataBufferSize
    {
        public int BUFFER_SIZE_TRANSMIT { get; set; }
        public int BUFFER_SIZE_RECEIVED { get; set; }
        public int BUFFER_SIZE_PAYLOAD { get; set; }
    }

    public class H42DeviceDto
    {
        public string SerialNumber { get; set; }

        public int FirmwareVersion { get; set; }

        public int NewFirmwareVersion { get; set; }

        /// <summary>
        /// When the device's firmware was last updated, if known.
        /// </summary>
        public DateTime? LastUpdate { get; set; }
    }

    public class H42Firmware
    {
        public int FirmwareVersion { get; set; }
    }

    public class H42DeviceInfo
    {
        public string DeviceName { get; set; }

        public int DeviceId { get; set; }

        public int FirmwareVersion { get; set; }

        public string FileNameUrl { get; set; }
    }

    public class CounterCommands
    {
        public int TotalOfCommands { get; set; }
        public int ReceivedCommands { get; set; }
    }

    public class ProtocolVars
    {
        /// <summary>
        /// Framing characters used by CommandFactory: STARTTEXT opens a frame, SHARPSIGN separates
        /// its fields and ENDTEXT closes it.
        /// </summary>
        public const char STARTTEXT = '\x02';
        public const char ENDTEXT = '\x03';
        public const byte ACKCMD = 6;
        public const byte NAKCMD = 21;
        public const char SHARPSIGN = '#';
    }

    public class ChargeH42
    {
        public string Name { get; set; }
        public int ChargeIndex { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// Name and IsValid are ignored, so two charges with the same index are equal. A null
        /// argument, or one that is not a ChargeH42, gives false.
        /// </summary>
        public override bool Equals(object chargeObj)
        {
            var charger = chargeObj as ChargeH42;

            if (charger == null)
            {
                return false;
            }

            return this.ChargeIndex == charger.ChargeIndex;
        }
    }

    public class UartSerialComportResponse
    {
        public static List<ChargeH42> MessPunktH42 { get; set; } = new List<ChargeH42>();

        public static void AddCharge(ChargeH42 charge)
        {
            if (charge == null)
            {
                return;
            }
            // Invalid charges are never stored, and a charge whose index is already present is
            // skipped, so the first entry for an index is the one kept.
            if (!MessPunktH42.Contains(charge) && charge.IsValid)
                MessPunktH42.Add(charge);
        }

        public static void ClearAll()
        {
            try
            {
                MessPunktH42.Clear();
            }
            catch (Exception e)
            {
                // Any exception from Clear is logged under this tag and swallowed, so callers
                // never see it.
                AppDataContext.LogBook.LogEntry("Messpunkte.ClearAll(FAR44423)", e);
            }
        }

        public static void RemoveCharge(ChargeH42 chargeH42)
        {
            if (chargeH42 == null)
            {
                return;
            }
            // Removes the first stored entry with the same ChargeIndex, but only when the argument
            // itself is valid. An invalid argument leaves the list unchanged even if its index is
            // present.
            if (MessPunktH42.Contains(chargeH42) && chargeH42.IsValid)
                MessPunktH42.Remove(chargeH42);
        }
    }
}
