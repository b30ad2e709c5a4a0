/*
 * Holds an IBrarerixProject in an explicit field; the private setter keeps it fixed after
 * construction, so handlers can only read it.
 */
using DraveLio.Interfaces.V1.Model;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class ProjectSelectedEventArgs : EventArgs
    {
        private IBrarerixProject _charge;

        public ProjectSelectedEventArgs(IBrarerixProject charge)
        {
            Project = charge;
        }

        public IBrarerixProject Project
        {
            get { return _charge; }
            private set { _charge = value; }
        }
    }
}
