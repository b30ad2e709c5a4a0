using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// The messages of a USB transfer with the CH17 (errors and results) that the USB log shows,
    /// collected from any thread until ClearAll starts a new transfer.
    /// </summary>
    public static class UsbCommLogErrorRecorder
    {
        private static readonly List<Entry> s_entries = new List<Entry>();

        public static IList<Entry> Entries
        {
            get { lock (s_entries) return s_entries.ToArray(); }
        }

        /// <summary>
        /// A message about an item of the transfer (e.g. a file), with its text.
        /// </summary>
        public static void Add(EnErrorCode errorCode, string itemDescription, string message)
        {
            lock (s_entries) s_entries.Add(new Entry(errorCode, itemDescription, message));
        }

        /// <summary>
        /// A message in its localized text and in its resource text.
        /// </summary>
        public static void AddMessageItem(EnErrorCode errorCode, string localizedMessage, string resourceKeyMessage)
        {
            lock (s_entries) s_entries.Add(new Entry(errorCode, resourceKeyMessage, localizedMessage));
        }

        public static void ClearAll()
        {
            lock (s_entries) s_entries.Clear();
        }

        public class Entry
        {
            public Entry(EnErrorCode errorCode, string description, string message)
            {
                ErrorCode = errorCode;
                Description = description;
                Message = message;
                Time = DateTime.Now;
            }

            public EnErrorCode ErrorCode { get; }

            public string Description { get; }

            public string Message { get; }

            public DateTime Time { get; }
        }
    }
}
