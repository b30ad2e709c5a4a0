// Stands in for Amazon.Extensions.CognitoAuthentication (not served): the user pool and user objects of the
// extension library that the account service (part 003) builds, with the refresh-token flow and local sign-out.
using System;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;

namespace Amazon.Extensions.CognitoAuthentication
{
    public class CognitoUserPool
    {
        public CognitoUserPool(string poolID, string clientID, IAmazonCognitoIdentityProvider provider, string clientSecret = null)
        {
            PoolID = poolID;
            ClientID = clientID;
            Provider = provider;
            ClientSecret = clientSecret;
        }

        public string PoolID { get; }
        public string ClientID { get; }
        internal IAmazonCognitoIdentityProvider Provider { get; }
        internal string ClientSecret { get; }
    }

    public class CognitoUserSession
    {
        public CognitoUserSession(string idToken, string accessToken, string refreshToken, DateTime issuedTime, DateTime expirationTime)
        {
            IdToken = idToken;
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            IssuedTime = issuedTime;
            ExpirationTime = expirationTime;
        }

        public string IdToken { get; }
        public string AccessToken { get; }
        public string RefreshToken { get; }
        public DateTime IssuedTime { get; }
        public DateTime ExpirationTime { get; }

        public bool IsValid() => DateTime.Now < ExpirationTime;
    }

    public class InitiateRefreshTokenAuthRequest
    {
        public AuthFlowType AuthFlowType { get; set; }
    }

    public class AuthFlowResponse
    {
        public AuthFlowResponse(AuthenticationResultType authenticationResult)
        {
            AuthenticationResult = authenticationResult;
        }

        public AuthenticationResultType AuthenticationResult { get; }
    }

    public class CognitoUser
    {
        public CognitoUser(string userID, string clientID, CognitoUserPool pool, IAmazonCognitoIdentityProvider provider, string clientSecret = null)
        {
            UserID = userID;
            Username = userID;
            ClientID = clientID;
            UserPool = pool;
            Provider = provider;
            ClientSecret = clientSecret;
        }

        public string UserID { get; }
        public string Username { get; }
        public string ClientID { get; }
        public CognitoUserPool UserPool { get; }
        internal IAmazonCognitoIdentityProvider Provider { get; }
        internal string ClientSecret { get; }

        /// <summary>The user's tokens; the refresh flow needs a valid session holding a refresh token.</summary>
        public CognitoUserSession SessionTokens { get; set; }

        /// <summary>As the extension library: fails with NotAuthorizedException unless SessionTokens holds a
        /// valid session; on success the session gets the new tokens and keeps its refresh token.</summary>
        public Task<AuthFlowResponse> StartWithRefreshTokenAuthAsync(InitiateRefreshTokenAuthRequest refreshTokenRequest)
        {
            return Task.Run(() =>
            {
                if (SessionTokens == null || !SessionTokens.IsValid())
                    throw new NotAuthorizedException("User is not authenticated.");
                if (refreshTokenRequest?.AuthFlowType == null || refreshTokenRequest.AuthFlowType.Value != AuthFlowType.REFRESH_TOKEN.Value)
                    throw new ArgumentException("authFlowType must be \"REFRESH_TOKEN\"", nameof(refreshTokenRequest));

                var result = CognitoUserStore.Refresh(SessionTokens.RefreshToken);
                var now = DateTime.Now;
                SessionTokens = new CognitoUserSession(result.IdToken, result.AccessToken, SessionTokens.RefreshToken, now, now.AddSeconds(result.ExpiresIn));
                return new AuthFlowResponse(result);
            });
        }

        /// <summary>Local sign-out, as the extension library: the session is dropped, the pool is not called.</summary>
        public void SignOut()
        {
            SessionTokens = null;
        }
    }
}
