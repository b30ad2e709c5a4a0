using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the USB driver reports a security (SSL/TLS) error.
    /// </summary>
    public class SslTlsSecurityDetectedEventArgs : EventArgs
    {
    }
}
