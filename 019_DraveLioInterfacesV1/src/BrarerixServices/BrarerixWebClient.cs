/*
 * A WebClient that, when constructed, gives an existing proxy that has no credentials the
 * process's default network credentials, so requests can pass through a proxy that asks for
 * authentication.
 */
using System.Net;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public class BrarerixWebClient : WebClient
    {
        public BrarerixWebClient()
        {
            ConfigureWebClient(this);
            ConfigureBasisAuthentication();
        }

        private void ConfigureBasisAuthentication()
        {
        }

        private void ConfigureWebClient(WebClient client)
        {
            if (client?.Proxy != null && client.Proxy.Credentials == null)
            {
                client.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }           
        }
    }
}
