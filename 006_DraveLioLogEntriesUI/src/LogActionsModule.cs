using DraveLio.Interfaces.V1.Ninject;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.LogActions;
using Ninject.Modules;
using DraveLio.LogEntriesUI.Services;

namespace DraveLio.LogEntriesUI
{
    /// <summary>
    /// Plugin module registering the archived user-action store.
    /// </summary>
    public class LogActionsModule : NinjectModule, IPlugin
    {        
        public override void Load()
        {
            // Singleton, so the archive files are read at most once per container.
            DialogIoc.Instance
            .Bind<IDraveLioProLogActionsRepository>()
            .To<DraveLioProLogActionsRepository>().InSingletonScope();
        }
    }
}
