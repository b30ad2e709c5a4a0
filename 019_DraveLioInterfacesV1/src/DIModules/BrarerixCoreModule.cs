using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using Ninject.Modules;

namespace DraveLio.Interfaces.V1.DIModules
{
    /// <summary>
    /// Binds the services whose classes stand in this library; the start loads it with the
    /// other modules. Services implemented in higher parts are bound by their own modules or
    /// by the start.
    /// </summary>
    public class BrarerixCoreModule : NinjectModule
    {
        public override void Load()
        {
            DialogIoc.Instance.Bind<IGlobalApplicationService>().To<GlobalApplicationService>().InSingletonScope();
        }
    }
}
