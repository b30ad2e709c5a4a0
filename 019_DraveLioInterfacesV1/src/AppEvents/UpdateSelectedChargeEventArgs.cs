using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the details of the selected charge are updated.
    /// </summary>
    public class UpdateSelectedChargeEventArgs : EventArgs
    {
        public UpdateSelectedChargeEventArgs(IBrarerixCharge selectedCharge)
        {
            SelectedCharge = selectedCharge;
        }

        /// <summary>
        /// The charge whose details are updated.
        /// </summary>
        public IBrarerixCharge SelectedCharge { get; private set; }
    }
}
