using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when an image of a charge was selected.
    /// </summary>
    public class ChargeImageSelectedEVentArgs : EventArgs
    {
    }
}
