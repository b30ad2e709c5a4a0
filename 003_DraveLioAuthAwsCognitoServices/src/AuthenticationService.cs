using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Authentication;
using System;
using System.Threading.Tasks;

namespace DraveLio.Auth.AwsCognito.Services
{
    /// <summary>
    /// Signs in the user of the stored account with its credentials and tells the program the
    /// result. No login dialog stands in the sources: without a stored user name, or when the
    /// user pool refuses the sign-in, the user stays signed out.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IAccountManagerService _accountManager;

        public AuthenticationService(IAccountManagerService accountManager)
        {
            _accountManager = accountManager;
        }

        public async Task LoginUserAsync()
        {
            var account = _accountManager.CurrentUser;
            var isLogIn = false;
            if (!string.IsNullOrEmpty(account?.UserName))
            {
                try
                {
                    await _accountManager.SignInWithEmailAndPasswordAsync(account.UserName, account.Password);
                    isLogIn = true;
                }
                catch (Exception ex)
                {
                    BrarerixLogger.LogBook.LogEntry("LoginUserAsync", ex);
                }
            }

            _accountManager.PublishUserIsLogin(isLogIn);
        }
    }
}
