namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    /// <summary>
    /// Base interface, simplifies plug in model by using interfaces reactivly inside a given dll project
    /// </summary>
    public interface IServiceBase
    {
        /// <summary>
        /// T is restricted to classes implementing IServiceBase, so no value types.
        /// </summary>
        T GetAPI<T>() where T : class, IServiceBase;
    }
}
