using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.LogBook;
using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1
{
    /// <summary>
    /// The program's logbook, reached from everywhere as BrarerixLogger.LogBook.
    /// </summary>
    public static class BrarerixLogger
    {
        /// <summary>
        /// Writes each entry as one JSON line to the day's log file in the logbook directory of the
        /// current application's settings, or, while no application is loaded, in the LogBook
        /// folder of the program's data folder. GetLogEntries reads these files back, together
        /// with the log files downloaded into the logs archive directory.
        /// </summary>
        public static class LogBook
        {
            public const string LOG_FILE_PREFIX = "DraveLio-Log-";

            private static readonly object FileLock = new object();

            public static void LogEntry(string sender, Exception exception, string customMessage = "")
            {
                LogEntry(sender, exception, EErrorCategory.Exception, customMessage);
            }

            public static void LogEntry(string sender, Exception exception, EErrorCategory category, string customMessage = "")
            {
                Write(new LogEntry
                {
                    dateTime = DateTime.Now,
                    sender = sender,
                    category = category,
                    context = customMessage,
                    details = exception?.Message,
                    detailsException = ErrorDetails.FromException(exception)
                });
            }

            public static void LogEntry(string sender, string message, EErrorCategory category, string customMessage = "")
            {
                Write(new LogEntry
                {
                    dateTime = DateTime.Now,
                    sender = sender,
                    category = category,
                    context = customMessage,
                    details = message
                });
            }

            /// <summary>
            /// The entry types share their numbers with the error categories.
            /// </summary>
            public static void LogEntry(string sender, string message, ELogbookEntryType entryType)
            {
                LogEntry(sender, message, (EErrorCategory)(int)entryType);
            }

            /// <summary>
            /// All entries logged at or after the given time, oldest first; lines that are not log
            /// entries are skipped.
            /// </summary>
            public static LogEntries GetLogEntries(DateTime dateTime)
            {
                var files = new List<string>();
                lock (FileLock)
                {
                    AddLogFiles(files, LogDirectory, SearchOption.TopDirectoryOnly);
                    AddLogFiles(files, LogsArchivesDirectory, SearchOption.AllDirectories);

                    var entries = new List<LogEntry>();
                    foreach (var line in files.SelectMany(File.ReadLines))
                    {
                        LogEntry entry = null;
                        try
                        {
                            entry = JsonConvert.DeserializeObject<LogEntry>(line);
                        }
                        catch (JsonException)
                        {
                        }

                        if (entry != null && entry.dateTime >= dateTime)
                            entries.Add(entry);
                    }

                    return new LogEntries { Entries = entries.OrderBy(e => e.dateTime).ToList() };
                }
            }

            /// <summary>
            /// Logging never throws: an entry that cannot be written is shown on the console.
            /// </summary>
            private static void Write(LogEntry entry)
            {
                try
                {
                    var directory = LogDirectory;
                    lock (FileLock)
                    {
                        Directory.CreateDirectory(directory);
                        var fileName = Path.Combine(directory, LOG_FILE_PREFIX + entry.dateTime.ToString("yyyy-MM-dd") + ".log");
                        File.AppendAllText(fileName, JsonConvert.SerializeObject(entry) + Environment.NewLine);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(entry.sender + ": " + entry.details + " (" + e.Message + ")");
                }
            }

            private static void AddLogFiles(List<string> files, string directory, SearchOption searchOption)
            {
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                    files.AddRange(Directory.GetFiles(directory, LOG_FILE_PREFIX + "*.log", searchOption));
            }

            private static string LogDirectory
            {
                get
                {
                    var directory = AppDataContext.BrarerixApp?.BrarerixAppConfigData?.LogBookDirectory;
                    return string.IsNullOrEmpty(directory)
                        ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DraveLio", "LogBook")
                        : directory;
                }
            }

            private static string LogsArchivesDirectory => AppDataContext.BrarerixApp?.BrarerixAppConfigData?.LogsArchivesDirectory;
        }
    }
}
