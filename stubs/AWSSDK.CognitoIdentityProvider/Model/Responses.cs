// Stands in for the response types of the AWS Cognito SDK (AWSSDK.CognitoIdentityProvider, not served):
// the responses and fields that the account service (part 003) reads; HttpStatusCode comes from the real
// AWSSDK.Core AmazonWebServiceResponse.
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider.Model
{
    public class AuthenticationResultType
    {
        public string AccessToken { get; set; }
        public int ExpiresIn { get; set; }
        public string IdToken { get; set; }
        public string RefreshToken { get; set; }
        public string TokenType { get; set; }
    }

    public class SignUpResponse : AmazonWebServiceResponse
    {
        public bool UserConfirmed { get; set; }
        public string UserSub { get; set; }
    }

    public class ConfirmSignUpResponse : AmazonWebServiceResponse
    {
    }

    public class ResendConfirmationCodeResponse : AmazonWebServiceResponse
    {
    }

    public class AdminResetUserPasswordResponse : AmazonWebServiceResponse
    {
    }

    public class ConfirmForgotPasswordResponse : AmazonWebServiceResponse
    {
    }

    public class AdminInitiateAuthResponse : AmazonWebServiceResponse
    {
        public AuthenticationResultType AuthenticationResult { get; set; }
    }
}
