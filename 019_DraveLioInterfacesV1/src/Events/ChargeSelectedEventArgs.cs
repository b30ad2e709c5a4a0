/*
 * Wraps the chosen IBrarerixCharge; the private setter leaves handlers read-only access to it.
 */
using DraveLio.Interfaces.V1.Model;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class ChargeSelectedEventArgs : EventArgs
    {
        public ChargeSelectedEventArgs(IBrarerixCharge charge)
        {
            Charge = charge;
        }

        public IBrarerixCharge Charge { get; private set; }
    }
}
