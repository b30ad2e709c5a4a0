using System;

namespace DraveLio.Interfaces.V1.LogBook
{
    /// <summary>
    /// The exception part of a log entry; each property becomes one column of the exported log.
    /// </summary>
    public class ErrorDetails
    {
        public string ExceptionType { get; set; }

        public string ExceptionMessage { get; set; }

        public string StackTrace { get; set; }

        public string InnerExceptionMessage { get; set; }

        public static ErrorDetails FromException(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }
            return new ErrorDetails
            {
                ExceptionType = exception.GetType().FullName,
                ExceptionMessage = exception.Message,
                StackTrace = exception.StackTrace,
                InnerExceptionMessage = exception.InnerException?.Message
            };
        }
    }
}
