/*
 * Event data holding a list of recorded commands and a percentage, both set once in the
 * constructor along with the local creation time; the list is the caller's own reference, not a
 * copy.
 */
using DraveLio.Interfaces.V1.ComUSB;
using System;
using System.Collections.Generic;

namespace DraveLio.H42UartSerialCom.Events
{
    /// <summary>
    /// Not Responsible Command Event Arg
    /// </summary>
    public class NotResponsibleCommandEventArgs : EventArgs
    {
        private List<IRecordCmd> _Command;

        public NotResponsibleCommandEventArgs(List<IRecordCmd> commands, float percentage)
        {
            Command = commands;
            Percentage = percentage;
            Datetime = DateTime.Now;
        }

        public DateTime? Datetime { get; private set; }
        public List<IRecordCmd> Command { get => _Command; private set => _Command = value; }
        public float Percentage { get; private set; }
    }
}
