/*
 * Four enumeration values naming fields: DateCreation, Guid, Name, Autor.
 */
namespace DraveLio.Model
{
    public enum CompareField
    {
        DateCreation,
        Guid,
        Name,
        Autor,
    }
}
