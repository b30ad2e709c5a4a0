using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised to close all open toast notifications before a new one is shown.
    /// </summary>
    public class CloseAllToastNotificationsRequestedEventArgs : EventArgs
    {
    }
}
