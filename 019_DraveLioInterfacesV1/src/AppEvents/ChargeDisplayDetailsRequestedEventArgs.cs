using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the details of the selected charge are to be shown.
    /// </summary>
    public class ChargeDisplayDetailsRequestedEventArgs : EventArgs
    {
    }
}
