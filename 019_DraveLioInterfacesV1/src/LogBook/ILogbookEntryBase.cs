/*
 * GetAPI asks for the object as T, any class type deriving from this interface.
 */
namespace DraveLio.Interfaces.V1.LogBook
{
    public interface ILogbookEntryBase
    {
        T GetAPI<T>()
            where T : class, ILogbookEntryBase;
    }
}
