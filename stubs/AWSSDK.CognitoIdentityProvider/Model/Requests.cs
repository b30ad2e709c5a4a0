// Stands in for the request types of the AWS Cognito SDK (AWSSDK.CognitoIdentityProvider, not served):
// the requests and fields that the account service (part 003) sends.
using System.Collections.Generic;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider.Model
{
    public abstract class AmazonCognitoIdentityProviderRequest : AmazonWebServiceRequest
    {
    }

    public class AttributeType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class SignUpRequest : AmazonCognitoIdentityProviderRequest
    {
        public string ClientId { get; set; }
        public string SecretHash { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public List<AttributeType> UserAttributes { get; set; } = new List<AttributeType>();
    }

    public class ConfirmSignUpRequest : AmazonCognitoIdentityProviderRequest
    {
        public string ClientId { get; set; }
        public string SecretHash { get; set; }
        public string Username { get; set; }
        public string ConfirmationCode { get; set; }
    }

    public class ResendConfirmationCodeRequest : AmazonCognitoIdentityProviderRequest
    {
        public string ClientId { get; set; }
        public string SecretHash { get; set; }
        public string Username { get; set; }
    }

    public class AdminResetUserPasswordRequest : AmazonCognitoIdentityProviderRequest
    {
        public string UserPoolId { get; set; }
        public string Username { get; set; }
    }

    public class ConfirmForgotPasswordRequest : AmazonCognitoIdentityProviderRequest
    {
        public string ClientId { get; set; }
        public string SecretHash { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ConfirmationCode { get; set; }
    }

    public class AdminInitiateAuthRequest : AmazonCognitoIdentityProviderRequest
    {
        public string UserPoolId { get; set; }
        public string ClientId { get; set; }
        public AuthFlowType AuthFlow { get; set; }
        public Dictionary<string, string> AuthParameters { get; set; } = new Dictionary<string, string>();
    }
}
