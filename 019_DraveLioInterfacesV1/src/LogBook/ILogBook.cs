/*
 * Disposable log book for one machine: lists log page paths and CustomBlobFile log lists from a
 * directory, returns entries for a date, and records or traces messages and exceptions by error
 * category.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.LogBook
{
    public interface ILogBook : IDisposable
    {
        string MachineName { get; }

        List<string> GetAllAbsFileNameLogPages(string logbookDirectory, ELogErrorFileType errorlogFileType);        

        List<CustomBlobFile> GetListOfLogFilesBrarerixDevice(string logBookDirectory, ref bool result);

        List<CustomBlobFile> GetListOfLogFilesDraveLio(string logBookDirectory, ref bool result);

        LogEntries GetLogEntries(DateTime dateTime);

        void LogEntry(string sender, Exception exception, string customMessage = "");

        void LogEntry(string sender, Exception exception, EErrorCategory category, string customMessage = "");

        /// <summary>
        /// Passing a literal null as the second argument is ambiguous between this and the
        /// Exception overload and will not compile.
        /// </summary>
        void LogEntry(string sender, string message, EErrorCategory category, string customMessage = "");

        void TraceWriteLocally(ICH17AppDBSettings brarerixAppConfigData, string sender, string message, EErrorCategory category);
    }
}
