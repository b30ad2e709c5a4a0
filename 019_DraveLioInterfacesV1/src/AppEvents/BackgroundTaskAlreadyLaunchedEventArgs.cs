using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when an action is refused because a background task is still running.
    /// </summary>
    public class BackgroundTaskAlreadyLaunchedEventArgs : EventArgs
    {
    }
}
