using System;

namespace DraveLio.UIs.Interfaces.Events
{
    /// <summary>
    /// Raised by the charge report service when a raster measurement report starts.
    /// </summary>
    public class RasterMessungStartedEventArgs : EventArgs
    {
    }
}
