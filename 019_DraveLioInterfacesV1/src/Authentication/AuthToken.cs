namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// The tokens returned by a sign-in or a token refresh.
    /// </summary>
    public class AuthToken
    {
        public string EmailAddress { get; set; }

        public string PassWord { get; set; }

        public string UserName { get; set; }

        public string TokenId { get; set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        /// <summary>
        /// Lifetime of the access token in seconds.
        /// </summary>
        public int ExpiresIn { get; set; }

        public string TokenType { get; set; }
    }
}
