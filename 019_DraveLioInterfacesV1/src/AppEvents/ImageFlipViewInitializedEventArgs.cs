using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the image flip view was created.
    /// </summary>
    public class ImageFlipViewInitializedEventArgs : EventArgs
    {
    }
}
