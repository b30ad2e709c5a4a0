// Stands in for the service exceptions of the AWS Cognito SDK (AWSSDK.CognitoIdentityProvider, not served):
// the errors the sign-in stand-in raises, with Cognito's error codes and HTTP status 400.
using System.Net;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider
{
    public class AmazonCognitoIdentityProviderException : AmazonServiceException
    {
        public AmazonCognitoIdentityProviderException(string message, string errorCode)
            : base(message, ErrorType.Sender, errorCode, null, HttpStatusCode.BadRequest)
        {
        }
    }
}

namespace Amazon.CognitoIdentityProvider.Model
{
    public class NotAuthorizedException : AmazonCognitoIdentityProviderException
    {
        public NotAuthorizedException(string message) : base(message, "NotAuthorizedException") { }
    }

    public class UserNotFoundException : AmazonCognitoIdentityProviderException
    {
        public UserNotFoundException(string message) : base(message, "UserNotFoundException") { }
    }

    public class UsernameExistsException : AmazonCognitoIdentityProviderException
    {
        public UsernameExistsException(string message) : base(message, "UsernameExistsException") { }
    }

    public class UserNotConfirmedException : AmazonCognitoIdentityProviderException
    {
        public UserNotConfirmedException(string message) : base(message, "UserNotConfirmedException") { }
    }

    public class CodeMismatchException : AmazonCognitoIdentityProviderException
    {
        public CodeMismatchException(string message) : base(message, "CodeMismatchException") { }
    }

    public class InvalidPasswordException : AmazonCognitoIdentityProviderException
    {
        public InvalidPasswordException(string message) : base(message, "InvalidPasswordException") { }
    }

    public class InvalidParameterException : AmazonCognitoIdentityProviderException
    {
        public InvalidParameterException(string message) : base(message, "InvalidParameterException") { }
    }

    public class PasswordResetRequiredException : AmazonCognitoIdentityProviderException
    {
        public PasswordResetRequiredException(string message) : base(message, "PasswordResetRequiredException") { }
    }
}
