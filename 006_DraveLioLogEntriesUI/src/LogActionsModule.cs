/*
 * A Ninject module that also acts as its own plug-in. Load registers the log actions repository in
 * DialogIoc as a singleton, so every resolve shares one instance and its lazily loaded list. Of
 * the lifecycle hooks, Initialize only forwards to AfterInitialize, and SelfTest passes when the
 * container can resolve the repository.
 */
using DraveLio.Interfaces.V1.PlugIn;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.LogActions;
using Ninject.Modules;
using DraveLio.LogEntriesUI.Services;
using DraveLio.Interfaces.V1.LogBook;
using System.Collections.Generic;

namespace DraveLio.LogEntriesUI
{
    public class LogActionsModule : NinjectModule, IPlugin
    {        
        public override void Load()
        {
            DialogIoc.Instance
            .Bind<IDraveLioProLogActionsRepository>()
            .To<DraveLioProLogActionsRepository>().InSingletonScope();
        }

        /// <summary>
        /// The module is its own plug-in API.
        /// </summary>
        public T GetAPI<T>() where T : class, IPlugin
        {
            // The as cast returns null when the requested plug-in type is not one this module
            // implements.
            return this as T;
        }

        public void Initialize(ICoreBase cCore)
        {
            AfterInitialize();
        }

        /// <summary>
        /// Passes when the action store can be resolved from the container.
        /// </summary>
        public bool SelfTest(out ICollection<ILogbookEntryBase> cErrorList)
        {
            // The error list is always returned empty, so the result is reported only through the
            // return value.
            cErrorList = new List<ILogbookEntryBase>();
            return DialogIoc.Instance.TryGet<IDraveLioProLogActionsRepository>() != null;
        }

        public void AfterInitialize()
        {
        }

        public void AfterAllPlugInsLoaded()
        {
        }

        public void Uninitialize()
        {
        }
    }
}
