using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised to show the busy indicator.
    /// </summary>
    public class EnableRadBusyEventArgs : EventArgs
    {
    }
}
