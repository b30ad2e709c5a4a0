using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the main project view is to be enabled again.
    /// </summary>
    public class EnableMainProjectViewRequestedEventArgs : EventArgs
    {
    }
}
