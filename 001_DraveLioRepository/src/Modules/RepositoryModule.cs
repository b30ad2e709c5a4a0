/*
 * Ninject module that binds IBrarerixAppSerializerService to a single shared
 * BrarerixAppSerializerV1 in the DialogIoc container.
 */
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Repository.Model;
using Ninject.Modules;

namespace DraveLio.Repository.Modules
{
    public class RepositoryModule:NinjectModule
    {
        public override void Load() {
            DialogIoc.Instance.Bind<IBrarerixAppSerializerService>().To<BrarerixAppSerializerV1>().InSingletonScope();
        }
    }
}
