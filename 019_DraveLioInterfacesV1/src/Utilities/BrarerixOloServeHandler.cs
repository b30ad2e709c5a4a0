/*
 * Reports a failed server call to the user: it picks an error text from the exception and logs the
 * exception, then formats a localized message and shows it through the notification service
 * resolved from DialogIoc.
 */
using DraveLio.Interfaces.V1.Exceptions;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using System;
using System.Net.Http;


namespace DraveLio.Interfaces.V1.Utilities
{
    // Imported here, so Resources names the resource class, not the DraveLio.Interfaces.V1.Resources namespace.
    using DraveLio.Core.Resources;

    public class BrarerixOloServeHandler
    {
        public static void SendOloServerRequestException(Exception ex)
        {
            string currentTaskWillBeAborted = Resources.TextCurrentTaskWillBeAborted;

            // Stays empty for any exception other than the two handled types, so the shown message
            // then carries a blank error text.
            string errorMessage = "";

            if (ex is BrarerixOloServerException brarerixServerException)
            {
                errorMessage = brarerixServerException.HttpError.Error;
            }
            else if (ex is HttpRequestException httpEx)
            {
                // Prefers the inner exception's message, falling back to the outer one when there
                // is no inner exception.
                errorMessage = httpEx.InnerException?.Message ?? httpEx.Message;
            }

            BrarerixLogger.LogBook.LogEntry("CH17-Firmwareupdae", ex);

            var title = Resources.TextServerException;
            var message = string.Format(Resources.TextFollowingExceptionOccurred, errorMessage);

            DialogIoc.Instance.Resolve<Services.IBrarerixNotificationService>().OpenAndShowSystemSimpleNotifyIcon("CH17-Firmwareupdae", message, title, 30);
        }
    }
}
