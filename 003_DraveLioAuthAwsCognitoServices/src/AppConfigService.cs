using DraveLio.Interfaces.V1.Authentication;
using System;
using System.IO;

namespace DraveLio.Auth.AwsCognito.Services
{
    /// <summary>
    /// The account file lies in the user's DraveLio data folder, beside the LogBook folder.
    /// </summary>
    public class AppConfigService : IAppConfigService
    {
        public string AccountFileNameAbsolut { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DraveLio", "Account", "Account.json");
    }
}
