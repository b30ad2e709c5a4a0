/*
 * Carries one IBrarerixCharge; the constructor sets it, and handlers can only read it.
 */
using DraveLio.Interfaces.V1.Model;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class ChargeAddedToReportEventArgs : EventArgs
    {
        public ChargeAddedToReportEventArgs(IBrarerixCharge charge)
        {
            Charge = charge;
        }

        public IBrarerixCharge Charge { get; private set; }
    }
}
