/*
 * Event data for a selected IMessReihe. The caller supplies the timestamp, and both properties can
 * only be set inside the class.
 */
using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.Reports
{
    public class MessReiheSelectedEventArgs : EventArgs
    {
        public MessReiheSelectedEventArgs(DateTime dateTime, IMessReihe messReihe)
        {
            Datetime = dateTime;
            MessReihe = messReihe;
        }

        public DateTime? Datetime { get; private set; }

        public IMessReihe MessReihe { get; private set; }
    }
}
