// Stands in for the AWS Cognito user pool (the service behind AWSSDK.CognitoIdentityProvider): keeps the
// users of this process in memory and answers sign up, confirm, resend code, admin password reset, confirm
// forgot password, password sign-in and refresh. Codes a real pool would e-mail are kept per user (the
// mailbox, read by AmazonCognitoIdentityProviderClient.LastCodeSentTo).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Amazon.CognitoIdentityProvider.Model;

namespace Amazon.CognitoIdentityProvider
{
    internal static class CognitoUserStore
    {
        private const int MinimumPasswordLength = 8;
        private const int TokenLifetimeSeconds = 3600;

        private class User
        {
            public string Username;
            public string Password;
            public string Sub;
            public Dictionary<string, string> Attributes = new Dictionary<string, string>();
            public bool Confirmed;
            public bool ResetRequired;
            public string ConfirmationCode;
            public string ResetCode;
            public string LastCode;
        }

        private static readonly object Sync = new object();
        private static readonly List<User> Users = new List<User>();
        private static readonly Dictionary<string, User> RefreshTokens = new Dictionary<string, User>();

        public static SignUpResponse SignUp(SignUpRequest request)
        {
            lock (Sync)
            {
                if (string.IsNullOrEmpty(request.Username))
                    throw new InvalidParameterException("1 validation error detected: Value at 'username' failed to satisfy constraint: Member must not be null");
                if (Users.Any(u => string.Equals(u.Username, request.Username, StringComparison.OrdinalIgnoreCase)))
                    throw new UsernameExistsException("User already exists");
                CheckPasswordPolicy(request.Password);

                var user = new User { Username = request.Username, Password = request.Password, Sub = Guid.NewGuid().ToString() };
                foreach (var attribute in request.UserAttributes ?? new List<AttributeType>())
                    user.Attributes[attribute.Name] = attribute.Value;
                user.ConfirmationCode = SendCode(user);
                Users.Add(user);
                return new SignUpResponse { UserConfirmed = false, UserSub = user.Sub, HttpStatusCode = System.Net.HttpStatusCode.OK };
            }
        }

        public static ConfirmSignUpResponse ConfirmSignUp(ConfirmSignUpRequest request)
        {
            lock (Sync)
            {
                var user = Find(request.Username) ?? throw new UserNotFoundException("Username/client id combination not found.");
                if (user.Confirmed)
                    throw new NotAuthorizedException("User cannot be confirmed. Current status is CONFIRMED");
                if (user.ConfirmationCode == null || user.ConfirmationCode != request.ConfirmationCode)
                    throw new CodeMismatchException("Invalid verification code provided, please try again.");
                user.Confirmed = true;
                user.ConfirmationCode = null;
                return new ConfirmSignUpResponse { HttpStatusCode = System.Net.HttpStatusCode.OK };
            }
        }

        public static ResendConfirmationCodeResponse ResendConfirmationCode(ResendConfirmationCodeRequest request)
        {
            lock (Sync)
            {
                var user = Find(request.Username) ?? throw new UserNotFoundException("Username/client id combination not found.");
                if (user.Confirmed)
                    throw new InvalidParameterException("User is already confirmed.");
                user.ConfirmationCode = SendCode(user);
                return new ResendConfirmationCodeResponse { HttpStatusCode = System.Net.HttpStatusCode.OK };
            }
        }

        public static AdminResetUserPasswordResponse AdminResetUserPassword(AdminResetUserPasswordRequest request)
        {
            lock (Sync)
            {
                var user = Find(request.Username) ?? throw new UserNotFoundException("User does not exist.");
                user.ResetRequired = true;
                user.ResetCode = SendCode(user);
                RevokeTokensOf(user);
                return new AdminResetUserPasswordResponse { HttpStatusCode = System.Net.HttpStatusCode.OK };
            }
        }

        public static ConfirmForgotPasswordResponse ConfirmForgotPassword(ConfirmForgotPasswordRequest request)
        {
            lock (Sync)
            {
                var user = Find(request.Username) ?? throw new UserNotFoundException("Username/client id combination not found.");
                if (user.ResetCode == null || user.ResetCode != request.ConfirmationCode)
                    throw new CodeMismatchException("Invalid verification code provided, please try again.");
                CheckPasswordPolicy(request.Password);
                user.Password = request.Password;
                user.ResetRequired = false;
                user.ResetCode = null;
                return new ConfirmForgotPasswordResponse { HttpStatusCode = System.Net.HttpStatusCode.OK };
            }
        }

        public static AdminInitiateAuthResponse AdminInitiateAuth(AdminInitiateAuthRequest request)
        {
            lock (Sync)
            {
                if (request.AuthFlow == null || request.AuthFlow.Value != AuthFlowType.ADMIN_USER_PASSWORD_AUTH.Value)
                    throw new InvalidParameterException("Unsupported auth flow: " + request.AuthFlow?.Value);
                var parameters = request.AuthParameters ?? new Dictionary<string, string>();
                parameters.TryGetValue("USERNAME", out var userName);
                parameters.TryGetValue("PASSWORD", out var password);

                var user = Find(userName);
                if (user == null || user.Password != password)
                    throw new NotAuthorizedException("Incorrect username or password.");
                if (user.ResetRequired)
                    throw new PasswordResetRequiredException("Password reset required for the user");
                if (!user.Confirmed)
                    throw new UserNotConfirmedException("User is not confirmed.");

                var result = NewTokens();
                result.RefreshToken = NewToken();
                RefreshTokens[result.RefreshToken] = user;
                return new AdminInitiateAuthResponse { AuthenticationResult = result, HttpStatusCode = System.Net.HttpStatusCode.OK };
            }
        }

        /// <summary>New access and id tokens for a refresh token the pool issued; as Cognito's
        /// REFRESH_TOKEN flow, no new refresh token is returned.</summary>
        public static AuthenticationResultType Refresh(string refreshToken)
        {
            lock (Sync)
            {
                if (refreshToken == null || !RefreshTokens.TryGetValue(refreshToken, out var user) || user.ResetRequired)
                    throw new NotAuthorizedException("Invalid Refresh Token");
                return NewTokens();
            }
        }

        public static string LastCodeSentTo(string usernameOrEmail)
        {
            lock (Sync)
                return Find(usernameOrEmail)?.LastCode;
        }

        /// <summary>By user name, else by the e-mail attribute (a pool with e-mail as alias).</summary>
        private static User Find(string usernameOrEmail)
        {
            if (string.IsNullOrEmpty(usernameOrEmail))
                return null;
            return Users.FirstOrDefault(u => string.Equals(u.Username, usernameOrEmail, StringComparison.OrdinalIgnoreCase))
                ?? Users.FirstOrDefault(u => u.Attributes.TryGetValue("email", out var email) && string.Equals(email, usernameOrEmail, StringComparison.OrdinalIgnoreCase));
        }

        private static void CheckPasswordPolicy(string password)
        {
            if (string.IsNullOrEmpty(password) || password.Length < MinimumPasswordLength)
                throw new InvalidPasswordException("Password did not conform with policy: Password not long enough");
        }

        private static void RevokeTokensOf(User user)
        {
            foreach (var token in RefreshTokens.Where(p => p.Value == user).Select(p => p.Key).ToList())
                RefreshTokens.Remove(token);
        }

        private static string SendCode(User user)
        {
            var bytes = new byte[4];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            user.LastCode = (BitConverter.ToUInt32(bytes, 0) % 1000000).ToString("D6");
            return user.LastCode;
        }

        private static AuthenticationResultType NewTokens()
        {
            return new AuthenticationResultType
            {
                AccessToken = NewToken(),
                IdToken = NewToken(),
                ExpiresIn = TokenLifetimeSeconds,
                TokenType = "Bearer"
            };
        }

        private static string NewToken()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
