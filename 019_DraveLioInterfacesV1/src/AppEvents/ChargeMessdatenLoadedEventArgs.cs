using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the measurement data of a charge were loaded.
    /// </summary>
    public class ChargeMessdatenLoadedEventArgs : EventArgs
    {
    }
}
