// Stands in for the OneDrive SDK client (Microsoft.OneDrive.Sdk, not served) as the OneDrive model (parts 015 and
// 019) calls it: IOneDriveClient with Drive.Root, Drive.Items[id], ItemWithPath, Children, Content and the item
// requests (get with expand, create, add child, upload, download, delete). The drive is a local folder
// (OneDriveClient.LocalDriveFolder); the base URL the code names is kept but never called.
using System;
using System.IO;
using Microsoft.Graph;
using Microsoft.OneDrive.Sdk.Authentication;

namespace Microsoft.OneDrive.Sdk
{
    public interface IOneDriveClient
    {
        DriveRequestBuilder Drive { get; }
    }

    public class OneDriveClient : IOneDriveClient
    {
        /// <summary>The folder that holds the drive of the clients created after it is set.</summary>
        public static string LocalDriveFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OneDriveStandIn");

        public OneDriveClient(IAuthenticationProvider authenticationProvider)
            : this("https://api.onedrive.com/v1.0", authenticationProvider)
        {
        }

        public OneDriveClient(string baseUrl, IAuthenticationProvider authenticationProvider)
        {
            BaseUrl = baseUrl;
            AuthenticationProvider = authenticationProvider;
            Drive = new DriveRequestBuilder(new LocalDrive(LocalDriveFolder, this));
        }

        public DriveRequestBuilder Drive { get; }
        public string BaseUrl { get; }
        public IAuthenticationProvider AuthenticationProvider { get; }

        /// <summary>Requests go through only while the provider is signed in.</summary>
        internal void EnsureSignedIn()
        {
            var provider = AuthenticationProvider as LocalAuthenticationProvider;
            if (provider == null || !provider.IsAuthenticated)
                throw new ServiceException(new Error { Code = "authenticationFailure", Message = "The user is not signed in." });
        }
    }
}
