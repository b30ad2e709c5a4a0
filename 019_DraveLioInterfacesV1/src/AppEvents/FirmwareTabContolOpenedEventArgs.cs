using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the firmware tab is opened.
    /// </summary>
    public class FirmwareTabContolOpenedEventArgs : EventArgs
    {
    }
}
