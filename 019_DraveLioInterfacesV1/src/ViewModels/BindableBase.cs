using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DraveLio.Interfaces.V1.ViewModels
{
    /// <summary>
    /// Base of the view models and model objects: raises PropertyChanged when a property is set
    /// to another value. It holds no state of its own, so derived data contracts serialize as
    /// before; it is marked serializable rather than a data contract, so JSON writes every public
    /// member of a derived class that is not a data contract.
    /// </summary>
    [Serializable]
    public abstract class BindableBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged; returns false, and raises nothing, when
        /// the value is equal to the stored one.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            OnNotifyPropertyChanged(propertyName);
            return true;
        }

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
