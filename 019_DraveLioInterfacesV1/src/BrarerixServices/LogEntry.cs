/*
 * Holds one log line's id, text, type, source and timestamp, with no logic of its own.
 */
using System;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// database logging model
    /// </summary>
    public class LogEntry
    {
        public long LogId { get; set; }

        public string LogText { get; set; }

        public string LogType { get; set; }

        public string Source { get; set; }

        public DateTime TimeStamp { get; set; }
    }
}
