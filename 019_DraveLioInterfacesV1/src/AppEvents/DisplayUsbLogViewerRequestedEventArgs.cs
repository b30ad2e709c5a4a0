using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the USB log viewer is to be opened.
    /// </summary>
    public class DisplayUsbLogViewerRequestedEventArgs : EventArgs
    {
    }
}
