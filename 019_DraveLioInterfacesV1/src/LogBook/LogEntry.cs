using DraveLio.Interfaces.V1.Enums;
using System;

namespace DraveLio.Interfaces.V1.LogBook
{
    /// <summary>
    /// One entry of the program's error log, as written by the logbook and read back for the log
    /// viewer.
    /// </summary>
    public class LogEntry : ILogEntry
    {
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();

        public DateTime dateTime { get; set; }

        public string sender { get; set; }

        public EErrorCategory category { get; set; }

        public string context { get; set; }

        public string details { get; set; }

        public ErrorDetails detailsException { get; set; }
    }
}
