using DraveLio.Auth.AwsCognito.Services;
using DraveLio.Interfaces.V1.Authentication;
using DraveLio.Interfaces.V1.Ninjects;
using Ninject.Modules;

namespace DraveLio.Authentication
{
    /// <summary>
    /// Binds the account service on the user pool and the services it needs, each as one
    /// instance, so the cached account and the sign-in events are shared by all callers.
    /// </summary>
    public class AuthenticationModule : NinjectModule
    {
        public override void Load()
        {
            DialogIoc.Instance.Bind<IAppConfigService>().To<AppConfigService>().InSingletonScope();
            DialogIoc.Instance.Bind<IBrarerixKeyEncryptorService>().To<BrarerixKeyEncryptorService>().InSingletonScope();
            DialogIoc.Instance.Bind<IAccountManagerService>().To<AccountManagerAwsCognitoService>().InSingletonScope();
            DialogIoc.Instance.Bind<IAuthenticationService>().To<AuthenticationService>().InSingletonScope();
        }
    }
}
