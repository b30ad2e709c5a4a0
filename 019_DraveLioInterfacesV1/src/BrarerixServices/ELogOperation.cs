/*
 * Log operation kinds: Update 0, the default, Upgrade 1, Query 2.
 */
namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public enum ELogOperation
    {
        Update,
        Upgrade,
        Query
    }
}
