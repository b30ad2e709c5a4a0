/*
 * Carries a message, an IDraveLioProViewModel and two CustomBlobFile lists that the constructor
 * creates empty.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ViewModels;

using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.Events
{
    public class LogPagesToBeLoadedEventArgs : EventArgs
    {
        public LogPagesToBeLoadedEventArgs(string _message, IDraveLioProViewModel viewModel)
        {
            Message = _message;
            ViewModelBrarerixApp = viewModel;
            // The list properties are get-only but the lists themselves are not, so entries a
            // handler adds are visible to the code that raised the event.
            ListeOfLogDevices = new List<CustomBlobFile>();
            ListeOfLogPages = new List<CustomBlobFile>();
        }

        /// <summary>The datetime the requerst the log file</summary>
        public DateTime? Datetime { get; }

        public List<CustomBlobFile> ListeOfLogDevices { get; }

        public List<CustomBlobFile> ListeOfLogPages { get; }

        public string Message { get; }

        public IDraveLioProViewModel ViewModelBrarerixApp { get; }
    }
}
