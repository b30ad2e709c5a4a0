using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the tab items of a charge were created.
    /// </summary>
    public class ChargeTabControlsItemInitializedEventArgs : EventArgs
    {
    }
}
