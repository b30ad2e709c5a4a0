using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.LogBook
{
    /// <summary>
    /// The log entries read from the logbook pages, oldest first.
    /// </summary>
    public class LogEntries
    {
        public List<LogEntry> Entries { get; set; } = new List<LogEntry>();
    }
}
