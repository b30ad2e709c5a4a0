/*
 * GetAPI asks for the object as T, any class type deriving from this interface.
 */
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.PlugIn
{
    public interface ICoreBase
    {
        T GetAPI<T>()
            where T : class, ICoreBase;
    }
}
