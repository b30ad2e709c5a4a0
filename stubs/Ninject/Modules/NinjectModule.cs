// Stand-in for Ninject.Modules.NinjectModule: the base of the program's modules; Load adds
// the bindings.
namespace Ninject.Modules
{
    public abstract class NinjectModule : INinjectModule
    {
        public StandardKernel Kernel { get; private set; }

        public virtual string Name => GetType().FullName;

        public void OnLoad(StandardKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public abstract void Load();
    }
}
