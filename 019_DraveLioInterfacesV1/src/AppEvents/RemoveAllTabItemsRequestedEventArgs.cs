using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when all configuration tab items are to be removed.
    /// </summary>
    public class RemoveAllTabItemsRequestedEventArgs : EventArgs
    {
    }
}
