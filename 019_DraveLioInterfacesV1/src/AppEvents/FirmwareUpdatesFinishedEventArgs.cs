using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the firmware updates have finished.
    /// </summary>
    public class FirmwareUpdatesFinishedEventArgs : EventArgs
    {
    }
}
