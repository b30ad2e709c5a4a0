// Stands in for Amazon.CognitoIdentityProvider.AuthFlowType of the AWS Cognito SDK (AWSSDK.CognitoIdentityProvider,
// not served): the flow names the account service (part 003) uses.
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider
{
    public class AuthFlowType : ConstantClass
    {
        public static readonly AuthFlowType ADMIN_USER_PASSWORD_AUTH = new AuthFlowType("ADMIN_USER_PASSWORD_AUTH");
        public static readonly AuthFlowType REFRESH_TOKEN = new AuthFlowType("REFRESH_TOKEN");

        public AuthFlowType(string value) : base(value)
        {
        }

        public static implicit operator AuthFlowType(string value)
        {
            return FindValue<AuthFlowType>(value);
        }
    }
}
