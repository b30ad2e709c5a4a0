using System;
using System.Windows;

namespace DraveLio.UIs.Interfaces.MsgBoxUI
{
    /// <summary>
    /// The program's message box: title, message and optional details, an OK button and, on
    /// request, a Cancel button.
    /// </summary>
    public static class MessageBoxExit
    {
        /// <summary>
        /// Shows the box modally over parent (or with no owner when parent is null) and returns the
        /// button pressed. Details, when given, follow the message after a blank line. A call from
        /// a background thread is run on the owner's UI thread.
        /// </summary>
        public static MessageBoxResult ShowWarning(string formTitle, Window parent, string textMessage, string details = "",
            MessageBoxImage img = MessageBoxImage.Question, bool showCancel = false, MessageBoxOptions options = MessageBoxOptions.None)
        {
            var dispatcher = parent?.Dispatcher ?? Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                return dispatcher.Invoke(() => ShowWarning(formTitle, parent, textMessage, details, img, showCancel, options));
            }

            var message = string.IsNullOrEmpty(details) ? textMessage : textMessage + Environment.NewLine + Environment.NewLine + details;
            var buttons = showCancel ? MessageBoxButton.OKCancel : MessageBoxButton.OK;

            if (parent != null)
            {
                return MessageBox.Show(parent, message, formTitle, buttons, img, MessageBoxResult.OK, options);
            }

            return MessageBox.Show(message, formTitle, buttons, img, MessageBoxResult.OK, options);
        }
    }
}
