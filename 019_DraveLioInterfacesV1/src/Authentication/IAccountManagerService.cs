/*
 * Declares the account service contract. It has asynchronous calls to sign up, confirm, sign in,
 * refresh, reset a password and sign out. It has a pair of methods that write and read an Account,
 * and a UserIsLogin event paired with PublishUserIsLogin. Results come back as HTTP status codes,
 * AuthToken values or result objects.
 */
using DraveLio.Interfaces.V1.Authentication.Events;
using System;
using System.Net;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// This interface expose method access to DraveLio account manager service
    /// </summary>
    public interface IAccountManagerService
    {
        /// <summary>
        /// Occurs when User has proper login  
        /// </summary>
        event EventHandler<UserLoginEventArgs> UserIsLogin;

        Account CurrentUser { get; }

        string ForeGroundColor { get; }

        string ImagePathLogIn { get; }

        bool IsUserLogIn { get; }

        string LogInDescription { get; }

        Task<HttpStatusCode> ConfirmForgotPasswordAsync(string userName, string newPassword, string confirmationCode);

        Task<HttpStatusCode> ConfirmSignUpAsync(string userName, string confirmationCode);

        Account DeserializeAccount();

        /// <summary>
        /// Takes the login flag that pairs with the UserIsLogin event declared above.
        /// </summary>
        void PublishUserIsLogin(bool isLogIn);

        Task<AuthToken> RefreshAuthAsync(string userName);

        Task<ResendCodeResult> ResendConfirmationCodeAsync(string emailAddress);

        Task<HttpStatusCode> SendPasswordResetEmailAsync(string userName);

        /// <summary>
        /// Pairs with DeserializeAccount, which takes no argument and returns an Account.
        /// </summary>
        void SerializeAccount(Account account);

        Task<AuthToken> SignInWithEmailAndPasswordAsync(string userName, string password);

        Task SignOutUserAsync();

        /// <summary>
        /// First and last name default to empty strings, so callers may pass only email, password
        /// and user name.
        /// </summary>
        Task<SignUpResult> SignUpUserAsync(string emailAddress, string password, string userName, string firstName = "", string lastName = "");
    }
}
