// Stands in for the AWS Cognito SDK client (AWSSDK.CognitoIdentityProvider, not served): the calls the account
// service (part 003) makes, answered by the in-memory user pool (CognitoUserStore) instead of AWS.
using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider
{
    public interface IAmazonCognitoIdentityProvider : IDisposable
    {
        Task<SignUpResponse> SignUpAsync(SignUpRequest request, CancellationToken cancellationToken = default);
        Task<ConfirmSignUpResponse> ConfirmSignUpAsync(ConfirmSignUpRequest request, CancellationToken cancellationToken = default);
        Task<ResendConfirmationCodeResponse> ResendConfirmationCodeAsync(ResendConfirmationCodeRequest request, CancellationToken cancellationToken = default);
        Task<AdminResetUserPasswordResponse> AdminResetUserPasswordAsync(AdminResetUserPasswordRequest request, CancellationToken cancellationToken = default);
        Task<ConfirmForgotPasswordResponse> ConfirmForgotPasswordAsync(ConfirmForgotPasswordRequest request, CancellationToken cancellationToken = default);
        Task<AdminInitiateAuthResponse> AdminInitiateAuthAsync(AdminInitiateAuthRequest request, CancellationToken cancellationToken = default);
    }

    public class AmazonCognitoIdentityProviderClient : IAmazonCognitoIdentityProvider
    {
        public AmazonCognitoIdentityProviderClient(AWSCredentials credentials, RegionEndpoint region)
        {
            Credentials = credentials;
            Region = region;
        }

        public AWSCredentials Credentials { get; }

        public RegionEndpoint Region { get; }

        /// <summary>Stand-in for the user's mailbox: the last code the pool "sent" to a user (by user
        /// name or e-mail), or null.</summary>
        public static string LastCodeSentTo(string usernameOrEmail) => CognitoUserStore.LastCodeSentTo(usernameOrEmail);

        public Task<SignUpResponse> SignUpAsync(SignUpRequest request, CancellationToken cancellationToken = default)
            => Task.Run(() => CognitoUserStore.SignUp(request), cancellationToken);

        public Task<ConfirmSignUpResponse> ConfirmSignUpAsync(ConfirmSignUpRequest request, CancellationToken cancellationToken = default)
            => Task.Run(() => CognitoUserStore.ConfirmSignUp(request), cancellationToken);

        public Task<ResendConfirmationCodeResponse> ResendConfirmationCodeAsync(ResendConfirmationCodeRequest request, CancellationToken cancellationToken = default)
            => Task.Run(() => CognitoUserStore.ResendConfirmationCode(request), cancellationToken);

        public Task<AdminResetUserPasswordResponse> AdminResetUserPasswordAsync(AdminResetUserPasswordRequest request, CancellationToken cancellationToken = default)
            => Task.Run(() => CognitoUserStore.AdminResetUserPassword(request), cancellationToken);

        public Task<ConfirmForgotPasswordResponse> ConfirmForgotPasswordAsync(ConfirmForgotPasswordRequest request, CancellationToken cancellationToken = default)
            => Task.Run(() => CognitoUserStore.ConfirmForgotPassword(request), cancellationToken);

        public Task<AdminInitiateAuthResponse> AdminInitiateAuthAsync(AdminInitiateAuthRequest request, CancellationToken cancellationToken = default)
            => Task.Run(() => CognitoUserStore.AdminInitiateAuth(request), cancellationToken);

        public void Dispose()
        {
        }
    }
}
