// Stand-in for Ninject.ModuleLoadExtensions: kernel.Load<TModule>() creates the module and
// loads it.
using Ninject.Modules;

namespace Ninject
{
    public static class ModuleLoadExtensions
    {
        public static void Load<TModule>(this StandardKernel kernel) where TModule : INinjectModule, new()
        {
            kernel.Load(new TModule());
        }
    }
}
