/*
 * Holds fixed OneDrive connection settings for business and consumer accounts as readonly instance
 * fields, plus the OAuth scopes to request.
 */
namespace DraveLio.Communication.OneDriveCom
{
    public class OneDriveAccount
    {

        /// <summary>
        /// Both base URL fields hold the same value, so choosing business or consumer does not
        /// change the API endpoint.
        /// </summary>
        public readonly string oneDriveForBusinessBaseUrl = "https://api.onedrive.com/v1.0";
        public readonly string oneDriveConsumerBaseUrl = "https://api.onedrive.com/v1.0";

        public readonly string oneDriveForBusinessClientId = "YOUR_ONEDRIVE_FOR_BUSINESS_CLIENT_ID";
        public readonly string oneDriveForBusinessReturnUrl = "https://login.live.com/oauth20_desktop.srf";
        
        public readonly string oneDriveConsumerClientId = "YOUR_ONEDRIVE_CONSUMER_CLIENT_ID";
        public readonly string oneDriveConsumerReturnUrl = "https://login.live.com/oauth20_desktop.srf";
        
        public readonly string[] scopes = new string[] { "onedrive.readwrite", "wl.signin" };

    }
}
