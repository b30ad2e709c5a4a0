/*
 * GetAPI asks for the object as T, any class type deriving from this interface.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public interface ICoreProjectItemBase
    {
        T GetAPI<T>()
            where T : class, ICoreProjectItemBase;
    }
}
