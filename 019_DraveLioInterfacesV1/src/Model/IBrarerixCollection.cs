namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Base interface for BrarerixSensor and BrarerixCharge collection
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IBrarerixCollection<T>
    {
        /// <summary>
        /// This indexer selector shold work consistenlty on hashtables
        /// where the charge hash is unus
        /// </summary>
        /// <param name="index"></param>
        T this[int index] { get; }

        /// <summary>
        /// caller can use this method to verify whether an
        /// element is already in collection or not
        /// </summary>
        /// <param name="cElement"></param>
        /// <returns></returns>
        bool Contains(T cElement);

        /// <summary>
        /// Return the API that accepts T as parameter
        /// </summary>
        TAPI GetAPI<TAPI>()
                  where TAPI : class;

        /// <summary>
        /// caller can use this method to verify whether an
        /// element is already in colllection or not
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool TryAdd(T value);

        /// <summary>
        /// Try to identify an object in the given collection
        /// </summary>
        /// <param name="value">the value to be returned</param>
        /// <param name="index">the target index</param>
        /// <returns>true if success</returns>
        bool TryGetValue(int index, out T value);

        /// <summary>
        /// Removes the item at the index and returns it through value; returns true only on
        /// success.
        /// </summary>
        bool TryRemove(int index, out T value);
    }
}
