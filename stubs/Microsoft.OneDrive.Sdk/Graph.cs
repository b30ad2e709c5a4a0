// Stands in for the Microsoft.Graph core types the OneDrive SDK uses (Microsoft.Graph.Core, not served in the
// version the SDK needs): the authentication provider contract and the service error the callers read
// (ServiceException.Error.Code).
using System;

namespace Microsoft.Graph
{
    /// <summary>A sign-in provider handed to the OneDrive client.</summary>
    public interface IAuthenticationProvider
    {
    }

    public class Error
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }

    public class ServiceException : Exception
    {
        public ServiceException(Error error, Exception innerException = null)
            : base(error?.Message ?? error?.Code, innerException)
        {
            Error = error;
        }

        public Error Error { get; }

        public bool IsMatch(string errorCode)
        {
            return string.Equals(Error?.Code, errorCode, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return $"Code: {Error?.Code}{Environment.NewLine}Message: {Error?.Message}{Environment.NewLine}{base.ToString()}";
        }
    }
}
