// Stands in for Microsoft.OneDrive.Sdk.Authentication (not served): the Microsoft-account (MSA) and business (ADAL)
// sign-in providers the OneDrive model (part 015) creates. A plain sign-in stand-in: signing in answers as a
// signed-in user at once, no login page and no host are called; signing out makes the drive refuse requests.
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Graph;

namespace Microsoft.OneDrive.Sdk.Authentication
{
    public abstract class LocalAuthenticationProvider : IAuthenticationProvider
    {
        protected LocalAuthenticationProvider(string clientId, string returnUrl)
        {
            ClientId = clientId;
            ReturnUrl = returnUrl;
        }

        public string ClientId { get; }
        public string ReturnUrl { get; }
        public bool IsAuthenticated { get; private set; }

        protected Task SignInAsync()
        {
            IsAuthenticated = true;
            return Task.FromResult(0);
        }

        public virtual Task SignOutAsync()
        {
            IsAuthenticated = false;
            return Task.FromResult(0);
        }
    }

    /// <summary>The cached sign-ins of a provider; Clear drops them.</summary>
    public class CredentialCache
    {
        private readonly List<string> _accounts = new List<string>();

        internal void Add(string account)
        {
            if (!_accounts.Contains(account))
                _accounts.Add(account);
        }

        public void Clear()
        {
            _accounts.Clear();
        }
    }

    public class MsaAuthenticationProvider : LocalAuthenticationProvider
    {
        public MsaAuthenticationProvider(string clientId, string returnUrl, string[] scopes)
            : base(clientId, returnUrl)
        {
            Scopes = scopes;
        }

        public string[] Scopes { get; }

        public CredentialCache CredentialCache { get; } = new CredentialCache();

        public Task AuthenticateUserAsync(string userName = null)
        {
            CredentialCache.Add(userName ?? "local user");
            return SignInAsync();
        }
    }

    public class AdalAuthenticationProvider : LocalAuthenticationProvider
    {
        public AdalAuthenticationProvider(string clientId, string returnUrl)
            : base(clientId, returnUrl)
        {
        }

        public Task AuthenticateUserAsync(string serviceResourceId, string userId = null)
        {
            return SignInAsync();
        }
    }
}
