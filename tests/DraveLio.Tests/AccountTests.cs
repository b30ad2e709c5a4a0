using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using DraveLio.Auth.AwsCognito.Services;
using DraveLio.Authentication;
using DraveLio.Interfaces.V1.Authentication;
using DraveLio.Interfaces.V1.Ninjects;
using Xunit;

namespace DraveLio.Tests
{
    [Collection("hsvc")]
    public class AccountTests
    {
        static AccountTests()
        {
            DialogIoc.Instance.LoadModule<AuthenticationModule>();
        }

        private class TempConfig : IAppConfigService
        {
            public string AccountFileNameAbsolut { get; } = Path.Combine(Path.GetTempPath(), "hsvc-" + Guid.NewGuid().ToString("N"), "Account.json");
        }

        private static AccountManagerAwsCognitoService NewService()
        {
            var config = new TempConfig();
            return new AccountManagerAwsCognitoService(config, new BrarerixKeyEncryptorService(config));
        }

        private static async Task<string> SignUpAndConfirmAsync(IAccountManagerService service, string password)
        {
            var email = Guid.NewGuid().ToString("N") + "@example.test";
            var signUp = await service.SignUpUserAsync(email, password, email, "Erika", "Muster");
            Assert.False(signUp.UserConfirmed);
            var code = AmazonCognitoIdentityProviderClient.LastCodeSentTo(email);
            Assert.Equal(HttpStatusCode.OK, await service.ConfirmSignUpAsync(email, code));
            return email;
        }

        [Fact]
        public async Task SignUpConfirmSignInAndSignOut()
        {
            Assert.IsType<AccountManagerAwsCognitoService>(DialogIoc.Instance.Resolve<IAccountManagerService>());
            var service = NewService();
            var email = await SignUpAndConfirmAsync(service, "Passw0rd!");
            service.SerializeAccount(new Account { UserName = email, Password = "Passw0rd!" });
            bool? isLogIn = null;
            service.UserIsLogin += (s, e) => isLogIn = e.IsLogIn;

            await new AuthenticationService(service).LoginUserAsync();
            Assert.True(isLogIn);

            await service.SignOutUserAsync();
            Assert.False(isLogIn);
            Assert.Null(service.CurrentUser.UserName);
        }

        [Fact]
        public async Task SignedInUser_ShowsAsLoggedIn_UntilSignOutOrExpiry()
        {
            var service = NewService();
            var email = await SignUpAndConfirmAsync(service, "Passw0rd!");
            service.SerializeAccount(new Account { UserName = email, Password = "Passw0rd!", ExpirationDate = DateTime.Now.AddHours(1) });

            await new AuthenticationService(service).LoginUserAsync();
            Assert.True(service.IsUserLogIn);
            Assert.EndsWith("user-is-login-64.png", service.ImagePathLogIn);

            service.SerializeAccount(new Account { UserName = email, Password = "Passw0rd!", ExpirationDate = DateTime.Now.AddHours(-1) });
            Assert.False(service.IsUserLogIn);

            await service.SignOutUserAsync();
            Assert.False(service.IsUserLogIn);
            Assert.EndsWith("account-login-64.png", service.ImagePathLogIn);
        }

        [Fact]
        public async Task SignInWithAWrongPassword_Fails()
        {
            var service = NewService();
            var email = await SignUpAndConfirmAsync(service, "Passw0rd!");

            await Assert.ThrowsAsync<NotAuthorizedException>(() => service.SignInWithEmailAndPasswordAsync(email, "wrong-password"));
            Assert.NotNull((await service.SignInWithEmailAndPasswordAsync(email, "Passw0rd!")).AccessToken);
        }

        [Fact]
        public async Task SignedInUser_GetsNewTokensByRefresh()
        {
            var service = NewService();
            var email = await SignUpAndConfirmAsync(service, "Passw0rd!");
            var signIn = await service.SignInWithEmailAndPasswordAsync(email, "Passw0rd!");

            var refreshed = await service.RefreshAuthAsync(email);

            Assert.NotNull(refreshed.AccessToken);
            Assert.NotEqual(signIn.AccessToken, refreshed.AccessToken);
        }

        [Fact]
        public void AccountFile_KeepsThePasswordEncryptedAndReadsItBack()
        {
            var config = new TempConfig();
            var service = new AccountManagerAwsCognitoService(config, new BrarerixKeyEncryptorService(config));

            service.SerializeAccount(new Account { UserName = "user@example.test", Password = "Geheim-123" });

            Assert.DoesNotContain("Geheim-123", File.ReadAllText(config.AccountFileNameAbsolut));
            Assert.Equal("Geheim-123", service.CurrentUser.Password);
        }
    }
}
