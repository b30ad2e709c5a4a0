using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the display mode of the charge details changed.
    /// </summary>
    public class ChargesDetailsDisplayModeChangedEventArgs : EventArgs
    {
    }
}
