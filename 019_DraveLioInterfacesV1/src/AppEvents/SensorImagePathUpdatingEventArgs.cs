using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the sensor images of a charge are updated.
    /// </summary>
    public class SensorImagePathUpdatingEventArgs : EventArgs
    {
        public SensorImagePathUpdatingEventArgs(IBrarerixCharge charge)
        {
            Charge = charge;
        }

        /// <summary>
        /// The charge whose sensor images are updated.
        /// </summary>
        public IBrarerixCharge Charge { get; private set; }
    }
}
