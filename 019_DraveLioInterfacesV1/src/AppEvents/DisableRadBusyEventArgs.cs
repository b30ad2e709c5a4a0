using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised to hide the busy indicator.
    /// </summary>
    public class DisableRadBusyEventArgs : EventArgs
    {
    }
}
