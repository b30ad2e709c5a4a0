/*
 * Carries the ESystemMeasurement passed in and the local time at construction; both have private
 * setters and stay fixed.
 */
using DraveLio.Interfaces.V1.Enums;

using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class UnitSystemChangedEventArgs : EventArgs
    {
        public UnitSystemChangedEventArgs(ESystemMeasurement unitSystem)
        {
            DateTime = System.DateTime.Now;
            UnitSystem = unitSystem;
        }

        public System.DateTime DateTime { get; private set; }

        public ESystemMeasurement UnitSystem { get; private set; }
    }
}
