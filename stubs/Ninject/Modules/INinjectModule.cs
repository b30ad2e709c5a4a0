// Stand-in for Ninject.Modules.INinjectModule: a set of bindings loaded into a kernel.
namespace Ninject.Modules
{
    public interface INinjectModule
    {
        string Name { get; }

        void OnLoad(StandardKernel kernel);
    }
}
