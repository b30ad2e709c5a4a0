using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.LibUsbCom.SRecordsUtils
{
    /// <summary>
    /// Packs the lines of a firmware file (Motorola S-records) into request records: groupSize
    /// records a packet, one record a line, with consecutive packet ids from 0.
    /// </summary>
    public class SRecordList
    {
        private readonly int m_groupSize;

        public SRecordList(int groupSize)
        {
            m_groupSize = Math.Max(1, groupSize);
        }

        /// <summary>
        /// The header records (S0) carry no code; they are sent only when includeHeaderRecords is
        /// set. Empty lines are dropped.
        /// </summary>
        public List<IRecordCmd> ReadGetSRecords(List<string> listeOfSRecords, bool includeHeaderRecords, byte groupCmdId, byte commandId)
        {
            var records = new List<string>();
            foreach (var line in listeOfSRecords ?? new List<string>())
            {
                var record = line?.Trim();
                if (string.IsNullOrEmpty(record)) continue;
                if (!includeHeaderRecords && record.StartsWith("S0", StringComparison.OrdinalIgnoreCase)) continue;
                records.Add(record);
            }

            var commands = new List<IRecordCmd>();
            var packetCount = (records.Count + m_groupSize - 1) / m_groupSize;
            for (var packetId = 0; packetId < packetCount; packetId++)
            {
                var start = packetId * m_groupSize;
                var payload = string.Join("\n", records.GetRange(start, Math.Min(m_groupSize, records.Count - start)));
                commands.Add(new SRecordData(packetId)
                {
                    GroupCmdID = groupCmdId,
                    CommandID = commandId,
                    CRC32 = new Crc32Calc().CalculateCrcCode(payload),
                    TransmitCommandFromHost = MainCommandFactory.GetCommand(groupCmdId, commandId, packetId, payload),
                    ItemDescription = $"{packetId + 1}/{packetCount}"
                });
            }
            return commands;
        }
    }
}
