/*
 * Pairs a caller-supplied time with an ILogEntry; both are get-only and set once by the
 * constructor.
 */
using DraveLio.Interfaces.V1.LogBook;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class ErrorEntryLoggedEventArgs : EventArgs
    {
        public ErrorEntryLoggedEventArgs(DateTime dateTime, ILogEntry logentry)
        {
            DateTime = dateTime;
            LogEntry = logentry;
        }

        public DateTime DateTime { get; }

        public ILogEntry LogEntry { get; }
    }
}
