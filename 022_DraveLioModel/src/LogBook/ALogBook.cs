using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DraveLio.Model.LogBook
{
    /// <summary>
    /// The log book of an application: one JSON line per entry in a page per day, in the same
    /// form as BrarerixLogger writes ("DraveLio-Log-yyyy-MM-dd.log"). Device traces go to pages
    /// of their own ("Device-Log-yyyy-MM-dd.log"). A data contract without members, because the
    /// applications list the log book as a known type; a copy gets its log book from the settings.
    /// </summary>
    [DataContract]
    public abstract class ALogBook : ILogBook, INotifyPropertyChanged
    {
        public const string DEVICE_LOG_FILE_PREFIX = "Device-Log-";

        private static readonly object FileLock = new object();
        private LogPage m_currentLogPage;

        protected ALogBook(string logBookDirectory)
        {
            LogBookDirectory = logBookDirectory;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The page the last entry was written to.
        /// </summary>
        public LogPage CurrentLogPage
        {
            get => m_currentLogPage;
            private set
            {
                m_currentLogPage = value;
                OnNotifyPropertyChanged();
            }
        }

        public string LogBookDirectory { get; }

        public string MachineName => Environment.MachineName;

        public void Dispose()
        {
        }

        public List<string> GetAllAbsFileNameLogPages(string logbookDirectory, ELogErrorFileType errorlogFileType)
        {
            if (string.IsNullOrEmpty(logbookDirectory) || !Directory.Exists(logbookDirectory))
            {
                return new List<string>();
            }

            string prefix = errorlogFileType == ELogErrorFileType.PELNONO_DEVICE ? DEVICE_LOG_FILE_PREFIX : BrarerixLogger.LogBook.LOG_FILE_PREFIX;
            return Directory.GetFiles(logbookDirectory, prefix + "*.log").OrderBy(f => f).ToList();
        }

        public List<CustomBlobFile> GetListOfLogFilesBrarerixDevice(string logBookDirectory, ref bool result)
        {
            return GetListOfLogFiles(logBookDirectory, ELogErrorFileType.PELNONO_DEVICE, ref result);
        }

        public List<CustomBlobFile> GetListOfLogFilesDraveLio(string logBookDirectory, ref bool result)
        {
            return GetListOfLogFiles(logBookDirectory, ELogErrorFileType.APPLICATION, ref result);
        }

        /// <summary>
        /// The entries of this log book written at or after the given time, oldest first.
        /// </summary>
        public LogEntries GetLogEntries(DateTime dateTime)
        {
            var entries = new List<LogEntry>();
            lock (FileLock)
            {
                foreach (var line in GetAllAbsFileNameLogPages(LogBookDirectory, ELogErrorFileType.APPLICATION).SelectMany(File.ReadLines))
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
                    {
                        entries.Add(entry);
                    }
                }
            }

            return new LogEntries { Entries = entries.OrderBy(e => e.dateTime).ToList() };
        }

        public void LogEntry(string sender, Exception exception, string customMessage = "")
        {
            LogEntry(sender, exception, EErrorCategory.Exception, customMessage);
        }

        public void LogEntry(string sender, Exception exception, EErrorCategory category, string customMessage = "")
        {
            Write(BrarerixLogger.LogBook.LOG_FILE_PREFIX, new LogEntry
            {
                dateTime = DateTime.Now,
                sender = sender,
                category = category,
                context = customMessage,
                details = exception?.Message,
                detailsException = ErrorDetails.FromException(exception)
            });
        }

        public void LogEntry(string sender, string message, EErrorCategory category, string customMessage = "")
        {
            Write(BrarerixLogger.LogBook.LOG_FILE_PREFIX, new LogEntry
            {
                dateTime = DateTime.Now,
                sender = sender,
                category = category,
                context = customMessage,
                details = message
            });
        }

        /// <summary>
        /// Writes a device trace to the device pages of the given application's log book directory.
        /// </summary>
        public void TraceWriteLocally(ICH17AppDBSettings brarerixAppConfigData, string sender, string message, EErrorCategory category)
        {
            Write(DEVICE_LOG_FILE_PREFIX, new LogEntry
            {
                dateTime = DateTime.Now,
                sender = sender,
                category = category,
                details = message
            }, brarerixAppConfigData?.LogBookDirectory ?? LogBookDirectory);
        }

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private List<CustomBlobFile> GetListOfLogFiles(string logBookDirectory, ELogErrorFileType fileType, ref bool result)
        {
            var files = GetAllAbsFileNameLogPages(logBookDirectory, fileType)
                .Select(f => new CustomBlobFile { FullFileName = f, BlobFileName = Path.GetFileName(f) })
                .ToList();
            result = Directory.Exists(logBookDirectory ?? string.Empty);
            return files;
        }

        /// <summary>
        /// Logging never throws: an entry that cannot be written is handed to BrarerixLogger.
        /// </summary>
        private void Write(string prefix, LogEntry entry, string directory = null)
        {
            directory = directory ?? LogBookDirectory;
            try
            {
                string fileName = Path.Combine(directory, prefix + entry.dateTime.ToString("yyyy-MM-dd") + ".log");
                lock (FileLock)
                {
                    Directory.CreateDirectory(directory);
                    File.AppendAllText(fileName, JsonConvert.SerializeObject(entry) + Environment.NewLine);
                }

                if (prefix == BrarerixLogger.LogBook.LOG_FILE_PREFIX && CurrentLogPage?.FileLogPage != fileName)
                {
                    CurrentLogPage = new LogPage(fileName);
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry(entry.sender, entry.details ?? string.Empty, entry.category, e.Message);
            }
        }
    }
}
