using System.Net;

namespace DraveLio.Modul.MainGUI
{
    /// <summary>
    /// Lets the program's web requests (firmware server, update and notice downloads, S3) use the
    /// TLS versions those hosts require; certificates are still checked as usual.
    /// </summary>
    public static class BrarerixManualTrustSsl
    {
        public static void EnableTrustedHosts()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
        }
    }
}
