/*
 * Event data for the NotResponsibleCommand case, holding a list of IRecordCmd commands, a
 * percentage value and the local creation time. The list is stored by reference, so handlers see
 * the caller's own list rather than a copy.
 */
using DraveLio.Interfaces.V1.ComUSB;
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.H42.Events
{
    public class NotResponsibleCommandEventArgs :EventArgs
    {
        public NotResponsibleCommandEventArgs(List<IRecordCmd> commands, float percentage)
        {
            this.Command = commands;
            this.Percentage = percentage;
            Datetime = DateTime.Now;
        }

        List<IRecordCmd> _Command;
        public List<IRecordCmd> Command
        {
            get { return _Command; }
            private set { _Command = value; }
        }

        public DateTime? Datetime { get; private set; }

        public float Percentage { get; private set; }
    }
}
