/*
 * Holds only a caller-supplied time, which is non-nullable, unlike several device args.
 */
using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    public class DraveLioStartupTerminated : EventArgs
    {
        public DraveLioStartupTerminated(DateTime dateTime)
        {
            Datetime = dateTime;
        }

        public DateTime Datetime { get; private set; }
    }
}
