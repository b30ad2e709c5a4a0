using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the images of a charge were changed.
    /// </summary>
    public class ChargeImageEventArgs : EventArgs
    {
    }
}
