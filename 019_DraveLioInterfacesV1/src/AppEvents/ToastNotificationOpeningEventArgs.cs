using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when a toast notification is opened.
    /// </summary>
    public class ToastNotificationOpeningEventArgs : EventArgs
    {
        public ToastNotificationOpeningEventArgs(IBrarerixToastMessage toastMessage)
        {
            ToastMessage = toastMessage;
        }

        /// <summary>
        /// The message shown by the toast.
        /// </summary>
        public IBrarerixToastMessage ToastMessage { get; private set; }
    }
}
