// Stand-in for Ninject.Parameters.IParameter: a value handed to one activation.
namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }

        object GetValue();
    }
}
