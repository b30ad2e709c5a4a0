using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the metadata of the selected charge has to be saved again.
    /// </summary>
    public class UpdateChargeMetaDataEventArgs : EventArgs
    {
    }
}
