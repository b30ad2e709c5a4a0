using System;

namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// The signed-in user as cached in the local account file; the password is stored encrypted.
    /// </summary>
    public class Account
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// End of the sign-in session; null when no session was stored.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }

        public bool IsExpired()
        {
            return ExpirationDate.HasValue && ExpirationDate.Value < DateTime.Now;
        }
    }
}
