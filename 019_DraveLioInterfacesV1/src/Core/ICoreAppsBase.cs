using System;

namespace DraveLio.Interfaces.V1.Core
{
    /// <summary>
    ///  This interface  given access to the private implemenations members and functions of a class inheriting from type ICoreAppsBase.
    /// Use this interface to get the system type information from the the class IDE system implementation and debug logics.
    /// </summary>
    public interface ICoreAppsBase
    {
        /// <summary>
        /// This method provide an access to the private class implementation of the inheriting class.
        /// </summary>
        /// <typeparam name="T">The class type of the inheriting api.e.g: CH17Data DataCoreAPI class</typeparam>
        T GetAPI<T>() where T : class, ICoreAppsBase;
    }

    /// <summary>
    /// Intended to enumerate all inheriting Collection application objects
    /// </summary> 
    public interface ICoreCollectionBase
    {
        /// <summary>
        /// This method provide an access to the private class implementation of the inheriting class.
        /// </summary>
        /// <typeparam name="T">The class type of the inheriting api.e.g: CMConfigLib SettingCoreAPI class</typeparam>
        T GetAPI<T>() where T : class, ICoreCollectionBase;
    }

    /// <summary>
    /// Intended to collect several library type element, The type enumerator is of 
    /// Type interface that extend ICoreCollection interface
    /// Note that: The Type interface is a mendatory field and is used as dictionnary key for this type enumeration
    /// </summary>
    /// <typeparam name="T">The local enumerator Type interface <see cref="ICoreCollectionBase"/></typeparam>
    public interface ICoreCollection<T> : ICoreCollectionBase
    {
        /// <summary>
        /// This method represent all valid index values in the collection 
        /// T element type is used as a key in this Collection,
        /// </summary>
        int? this[T element] { get; }

        /// <summary>
        /// Allow to determine if the specified T object is part of the collection
        /// </summary>
        /// <param name="element">Concrete class instance related to the ICoreCollection derived interface</param>
        /// <returns></returns> 
        bool Contains(T element);

        /// <summary>
        /// Allow to try adding the specifed T object to the collection
        /// Depends on the internal behavior T object can not or successfully be added
        /// </summary>
        /// <param name="element">Concrete class instance related to the ICoreCollection derived interface, in this cas T object type</param>
        /// <returns></returns>
        bool TryAdd(T element);

        /// <summary>
        /// Allow to specify a specific index in the collection and insert the the specified T object type
        /// </summary>
        /// <param name="index">Enumerator position to write or add</param>
        /// <param name="element">Concrete class instance related to the ICoreCollection</param>
        /// <returns>For both tr true</returns>
        bool TryAdd(int index, T element);

        /// <summary>
        /// Allow to try removing the specifed T object from the collection.
        /// </summary>
        /// <param name="element">See ICoreCollection<></param>
        /// <returns>See ICoreCollection<></returns>
        bool TryRemove(T element);
    }
}
