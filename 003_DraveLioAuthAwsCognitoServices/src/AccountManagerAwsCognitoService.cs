/*
 * Manages a user account against an AWS Cognito user pool and keeps the signed-in state for a
 * bound view. Sign-up, confirmation, resend and sign-in requests carry an HMAC secret hash from
 * CognitoHashCalculator, and all of them go through one shared Cognito client. A sign-in keeps its
 * refresh token in memory for RefreshAuthAsync, and sign-out clears it. The account is stored as
 * JSON in the configured file with its password encrypted, loaded lazily by CurrentUser and
 * reloaded after each save. PublishUserIsLogin sets the login flag, raises change notifications
 * for the derived display properties and then fires UserIsLogin.
 */
using Amazon;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;
using Amazon.Runtime;
using DraveLio.Interfaces.V1.Authentication;
using DraveLio.Interfaces.V1.Authentication.Events;
using DraveLio.Interfaces.V1.ViewModels;
using Newtonsoft.Json;
using System.IO;
using Account = DraveLio.Interfaces.V1.Authentication.Account;
using System;
using System.Threading.Tasks;

namespace DraveLio.Auth.AwsCognito.Services
{
    public class AccountManagerAwsCognitoService : BindableBase, IAccountManagerService
    {
		#region Field
        /// <summary>
        /// Supplies AccountFileNameAbsolut, the one file that SerializeAccount writes and
        /// DeserializeAccount reads.
        /// </summary>
        private readonly IAppConfigService _configService;
        /// <summary>
        /// Encrypts the password before it is written to the account file and decrypts it after
        /// reading, so the file holds the password only in encrypted form.
        /// </summary>
        private readonly IBrarerixKeyEncryptorService _keyEncryptorService;
        /// <summary>
        /// Built in the constructor; serves every direct Cognito call and is also handed to each
        /// CognitoUserPool and CognitoUser that InitUserRequest creates.
        /// </summary>
        private readonly AmazonCognitoIdentityProviderClient _cognitoIdenityProvider;

		#endregion Field

		#region Properties

		/// <summary>
		/// Cache for CurrentUser; SerializeAccount sets it back to null so the next read reloads
		/// the file.
		/// </summary>
		private Account m_currentUser;
		private string m_foreGroundColor;
		private string m_ImagePathLogIn;
		/// <summary>
		/// Written only through PublishUserIsLogin; IsUserLogIn also checks the current user's
		/// expiry before reporting it.
		/// </summary>
		private bool m_IsUserLogIn;
		private string m_LogInDescription;
		/// <summary>
		/// Refresh token of the last successful SignInWithEmailAndPasswordAsync on this instance;
		/// SignOutUserAsync clears it, and RefreshAuthAsync reads it without replacing it with the
		/// token it receives.
		/// </summary>
		private string m_refreshToken;

		/// <summary>
		/// The client id and secret feed every secret hash and, with the pool id, every
		/// CognitoUserPool and CognitoUser built here.
		/// </summary>
		private string _clientId = "YOUR_CLIENT_ID";
        private string _clientSecret = "YOUR_CLIENT_SECRET";
        private string _userPoolId = "YOUR_USER_POOL_ID";

        #endregion Properties

        #region Ctor

        public AccountManagerAwsCognitoService(IAppConfigService configService, IBrarerixKeyEncryptorService keyEncryptorService)
        { 
            // The client does not depend on the injected services, so it can be built before they
            // are stored.
            _cognitoIdenityProvider = CreateFromKeys();
            _configService = configService;
            _keyEncryptorService = keyEncryptorService;
        }

        #endregion Ctor

        #region IAccountManagerService Members

		/// <summary>
		/// Occurs when [user is login].
		/// </summary>
		public event EventHandler<UserLoginEventArgs> UserIsLogin;
        public Account CurrentUser
        {
            get
            {
                // The first read, or the first after a save, loads and decrypts the account file;
                // DeserializeAccount returns an empty Account rather than null when the file is
                // missing or unreadable.
                if (m_currentUser == null)
                {
                    m_currentUser = DeserializeAccount();
                }

                return m_currentUser;
            }
        }
        public string ForeGroundColor
        {
            get
            {
                if (IsUserLogIn)
                {
                    return "DarkGreen";
                }
                else
                {
                    return "Black";
                }
            }
            // The getter ignores the assigned value and derives the colour from IsUserLogIn;
            // assigning only raises the change notification for a bound view.
            private set
            {
                m_foreGroundColor = value;
                OnNotifyPropertyChanged(nameof(ForeGroundColor));
            }
        }

        public string ImagePathLogIn
        {
            get
            {
                string userIsNotLogIn = @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/account-login-64.png";
                string userIsLogIn = @"pack://application:,,,/DraveLio.Core.Resources;component/Resources/user-is-login-64.png";

                // Follows IsUserLogIn, as the colour and the description do.
                if (IsUserLogIn)
                {
                    return userIsLogIn;
                }
                else
                {
                    return userIsNotLogIn;
                }
            }
            private set
            {
                m_ImagePathLogIn = value;
                OnNotifyPropertyChanged(nameof(ImagePathLogIn));
            }
        }

        public bool IsUserLogIn
        {
            get
            {
                // Null means no current user and counts as logged out; otherwise the published
                // sign-in counts while the session has not expired.
                var isExpired = CurrentUser?.IsExpired();
                if (isExpired == null)
                {
                    return false;
                }

                // For example, after PublishUserIsLogin(true) with an account whose IsExpired()
                // returns true, this yields false, so the colour is Black and the login image is
                // shown.
                return m_IsUserLogIn && !isExpired.Value;
            }
            private set
            {
                m_IsUserLogIn = value;
                OnNotifyPropertyChanged(nameof(IsUserLogIn));
            }
        }

        public string LogInDescription
        {
            get
            {
                if (IsUserLogIn)
                {
                    // Inserts the stored account's UserName into the resource text.
                    return string.Format(Core.Resources.Resources.TextLogInAsDescription, CurrentUser.UserName);
                }
                else
                {
                    return Core.Resources.Resources.TextAuthServerAnmeldenRegistrieren;
                }
            }
            private set
            {
                m_LogInDescription = value;
                OnNotifyPropertyChanged(nameof(LogInDescription));
            }
        }

        public async Task<System.Net.HttpStatusCode> ConfirmForgotPasswordAsync(string userName,
                                                                                 string newPassword,
                                                                                 string confirmationCode)
        {
            var confirmPasswordRequest = new ConfirmForgotPasswordRequest
            {
                Username = userName,
                Password = newPassword,
                ConfirmationCode = confirmationCode,
                ClientId = _clientId,
                SecretHash = CognitoHashCalculator.GetSecretHash(userName, _clientId, _clientSecret)
            };

            var confirmPasswordResult = await _cognitoIdenityProvider.ConfirmForgotPasswordAsync(confirmPasswordRequest);
            // Every status other than OK is reported as ExpectationFailed, so callers see only two
            // outcomes; ConfirmSignUpAsync instead passes Cognito's status through unchanged.
            if (confirmPasswordResult.HttpStatusCode == System.Net.HttpStatusCode.OK)
            {
                return System.Net.HttpStatusCode.OK;
            }
            else
            {
                return System.Net.HttpStatusCode.ExpectationFailed;
            }
        }

        public async Task<System.Net.HttpStatusCode> ConfirmSignUpAsync(string userName,
                                                                         string confirmationCode)
        {
            var confirmSignUpRequest = new ConfirmSignUpRequest
            {
                Username = userName,
                ClientId = _clientId,
                SecretHash = CognitoHashCalculator.GetSecretHash(userName, _clientId, _clientSecret),
                ConfirmationCode = confirmationCode,
            };

            var confirmUpSignResult = await _cognitoIdenityProvider.ConfirmSignUpAsync(confirmSignUpRequest);
            return confirmUpSignResult.HttpStatusCode;
        }

        public Account DeserializeAccount()
        {
            try
            {
                // A missing file is the normal state before the first save and yields an empty
                // Account instead of an error.
                if (!File.Exists(_configService.AccountFileNameAbsolut))
                {
                    return new Account();
                }

                Account account = JsonConvert.DeserializeObject<Account>(File.ReadAllText(_configService.AccountFileNameAbsolut));
                // SerializeAccount stored the password encrypted, so it is decrypted here before
                // the account is cached.
                account.Password = _keyEncryptorService.DecryptData(account.Password);
                return account;
            }
            catch (Exception ex)
            {
                // Any failure while reading, parsing or decrypting is logged and falls through to
                // an empty Account, so CurrentUser still gets a non-null value.
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("", ex, "");
            }

            return new Account();

        }

        public void PublishUserIsLogin(bool isLogIn)
        {
            // The flag is set first so the derived getters already read the new state when their
            // notifications fire; the event is raised last, after the view's properties are
            // refreshed.
            IsUserLogIn = isLogIn;
            LogInDescription = "update";            //Muss gesetzt werden, wegen View
            ForeGroundColor = "update";             //Muss gesetzt werden, wegen View
            ImagePathLogIn = @"update";             //Muss gesetzt werden, wegen View

            UserIsLogin?.Invoke(this, new UserLoginEventArgs(isLogIn));
        }

        public async Task<AuthToken> RefreshAuthAsync(string userName)
        {
            // The refresh flow needs a session holding the refresh token of the last sign-in;
            // authRequest carries the REFRESH_TOKEN flow type and nothing more.
            var (user, authRequest) = InitUserRequest(userName);
            // A fresh CognitoUser has no session, so one is built holding only the refresh token;
            // the id and access tokens stay null and the one-hour expiry is a local value for this
            // session object.
            user.SessionTokens = new CognitoUserSession(null, null, m_refreshToken, DateTime.Now, DateTime.Now.AddHours(1));
            var authResponse = await user.StartWithRefreshTokenAuthAsync(authRequest);
            // Only access token, refresh token, expiry and type are copied; TokenId, EmailAddress,
            // UserName and PassWord stay at their defaults here.
            var result = new AuthToken
            {
                AccessToken = authResponse.AuthenticationResult.AccessToken,
                RefreshToken = authResponse.AuthenticationResult.RefreshToken,
                ExpiresIn = authResponse.AuthenticationResult.ExpiresIn,
                TokenType = authResponse.AuthenticationResult.TokenType
            };
            return result;
        }

        public async Task<ResendCodeResult> ResendConfirmationCodeAsync(string emailAddress)
        {
            var resendConfirmationCodeRequest = new ResendConfirmationCodeRequest()
            {
                ClientId = _clientId,
                SecretHash = CognitoHashCalculator.GetSecretHash(emailAddress, _clientId, _clientSecret),
                Username = emailAddress
            };

            var resentConfirmationResult
                = await _cognitoIdenityProvider.ResendConfirmationCodeAsync(resendConfirmationCodeRequest);

            return new ResendCodeResult
            {
                HttpStatusCode = resentConfirmationResult.HttpStatusCode
            };
        }

        public async Task<System.Net.HttpStatusCode> SendPasswordResetEmailAsync(string emailAddress)
        {
            // This admin call names the user by pool id, so it sends no client id or secret hash
            // and depends on the credentials the client was built with.
            var resetPasswordRequest = new AdminResetUserPasswordRequest
            {
                Username = emailAddress,
                UserPoolId = this._userPoolId,
            };

            var result = await this._cognitoIdenityProvider.AdminResetUserPasswordAsync(resetPasswordRequest);

            return result.HttpStatusCode;
        }

        public void SerializeAccount(Account account)
        {
            if (account != null)
            {
                string fileName = _configService.AccountFileNameAbsolut;
                var path = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Encrypts in place, so after this call the caller's Account object holds the
                // encrypted password too.
                account.Password = _keyEncryptorService.EncryptData(account.Password);
                string jsonString = JsonConvert.SerializeObject(account);
                File.WriteAllText(fileName, jsonString);

                //Reset currentUser (nachladen aus Datei bei nächster Nutzung)
                m_currentUser = null;
            }
        }

        public async Task<AuthToken> SignInWithEmailAndPasswordAsync(string emailAddress, string password)
        {
			// ADMIN_USER_PASSWORD_AUTH sends user name and password directly through the admin
			// API, together with the pool id, client id and secret hash.
			AdminInitiateAuthRequest signInRequest = new AdminInitiateAuthRequest()
			{
				UserPoolId = _userPoolId,
				ClientId = _clientId,
				AuthFlow = AuthFlowType.ADMIN_USER_PASSWORD_AUTH,
			};

			// The hash is the Base64 of HMAC-SHA256 over the address followed by the client id,
			// keyed with the client secret; the same address must then be passed as USERNAME.
			string secretHash = CognitoHashCalculator.GetSecretHash(emailAddress, _clientId, _clientSecret);

			signInRequest.AuthParameters.Add("SECRET_HASH", secretHash);
			signInRequest.AuthParameters.Add("USERNAME", emailAddress);
			signInRequest.AuthParameters.Add("PASSWORD", password);

			AdminInitiateAuthResponse signInResponse = await this._cognitoIdenityProvider.AdminInitiateAuthAsync(signInRequest);

			var result = new AuthToken
			{
				EmailAddress = emailAddress,
				PassWord = password,
				UserName = emailAddress,
				TokenId = signInResponse.AuthenticationResult.IdToken,
				AccessToken = signInResponse.AuthenticationResult.AccessToken,
				RefreshToken = signInResponse.AuthenticationResult.RefreshToken,
				ExpiresIn = signInResponse.AuthenticationResult.ExpiresIn,
				TokenType = signInResponse.AuthenticationResult.TokenType
			};
			// Kept so a later RefreshAuthAsync on this instance can renew the access token without
			// the password.
			m_refreshToken = result.RefreshToken;

			return result;
		}

        public async Task SignOutUserAsync()
        {
            // Only the user object is needed here; the refresh request built alongside it is
            // discarded.
            var (user, _) = InitUserRequest(CurrentUser.UserName);
            user.SignOut();
            m_refreshToken = null;

            // Writing an empty Account overwrites the stored credentials and resets the cache, so
            // the display properties reload the empty account when PublishUserIsLogin(false)
            // notifies the view.
            await Task.Run(() => SerializeAccount(new Account()));

            PublishUserIsLogin(false);
        }

        public async Task<SignUpResult> SignUpUserAsync(string emailAddress, string password, string userName, string firstName = "", string lastName = "")
        {
            var signUpRequest = new SignUpRequest
            {
                ClientId = _clientId,
                SecretHash = CognitoHashCalculator.GetSecretHash(userName, _clientId, _clientSecret),
                Password = password,
                Username = userName
            };

            // All three attributes are added even when first and last name keep their empty
            // defaults.
            var emailAttribute = new AttributeType { Name = "email", Value = emailAddress };
            signUpRequest.UserAttributes.Add(emailAttribute);

            var givenNameAttribute = new AttributeType { Name = "name", Value = firstName };
            signUpRequest.UserAttributes.Add(givenNameAttribute);

            var familyNameAttribute = new AttributeType { Name = "family_name", Value = lastName };
            signUpRequest.UserAttributes.Add(familyNameAttribute);

            var signUpRespons = await this._cognitoIdenityProvider.SignUpAsync(signUpRequest);

            // UserConfirmed false means the account still has to be confirmed through
            // ConfirmSignUpAsync with the code Cognito sends.
            return new SignUpResult
            {
                UserConfirmed = signUpRespons.UserConfirmed,
                UserSub = signUpRespons.UserSub
            };
        }
        #endregion IAccountManagerService Members

        private AmazonCognitoIdentityProviderClient CreateFromKeys()
        {
            // Fixed basic credentials and the eu-central-1 region; every pool and user built in
            // InitUserRequest reaches Cognito through this same client.
            return new AmazonCognitoIdentityProviderClient(new BasicAWSCredentials("YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_ACCESS_KEY"), RegionEndpoint.EUCentral1);
        }

        private Tuple<CognitoUser, InitiateRefreshTokenAuthRequest> InitUserRequest(string userName)
        {
            // A new pool and user are built on every call and carry no session, so callers such as
            // RefreshAuthAsync must set SessionTokens themselves.
            var provider = new CognitoUserPool(_userPoolId, _clientId, _cognitoIdenityProvider, _clientSecret);
            var user = new CognitoUser(userName, _clientId, provider, _cognitoIdenityProvider, _clientSecret);

            var authRequest = new InitiateRefreshTokenAuthRequest
            {
                AuthFlowType = AuthFlowType.REFRESH_TOKEN
            };
            return Tuple.Create(user, authRequest);
        }
    }
}
