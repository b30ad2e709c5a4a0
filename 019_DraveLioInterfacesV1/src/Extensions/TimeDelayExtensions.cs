/*
 * Waits for a command's ACK flag by polling IsCmdACKReceived every 20 ms until it is set or a
 * timeout passes. Neither method reports which happened, so callers read the flag afterwards.
 */
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Validations;

using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Extensions
{
    public static class TimeDelayExtensions
    {
        /// <summary>
        /// Blocks the calling thread. A timeout of zero or less returns at once without reading the
        /// flag, and a null recordCmd throws on the first check.
        /// </summary>
        public static void WaitUntilCommandReceived(this IRecordCmd recordCmd, int timeoutMs = 1500)
        {
            var stopwatch = Stopwatch.StartNew();
            while (stopwatch.ElapsedMilliseconds < timeoutMs)
            {
                if (recordCmd.IsCmdACKReceived)
                {
                    break;
                }
                // With the 1500 ms default, this gives roughly 75 polls at most.
                Thread.Sleep(TimeSpan.FromMilliseconds(20));
            }
        }

        /// <summary>
        /// Awaits Task.Delay between polls so the thread is free while waiting; elapsed time is
        /// measured from DateTime.UtcNow.
        /// </summary>
        public static async Task WaitForCommandAckAsync(this IRecordCmd command, int timeoutMilliseconds = 2500)
        {
            Guards.AgainstNull(command);
            if (command.IsCmdACKReceived) return;
            var startTime = DateTime.UtcNow;
            while (!command.IsCmdACKReceived)
            {
                // The wait can overrun the timeout by up to one delay; with a timeout of zero or
                // less, it stops after the first unacknowledged check.
                if ((DateTime.UtcNow - startTime).TotalMilliseconds >= timeoutMilliseconds)
                    break;
                await Task.Delay(TimeSpan.FromMilliseconds(20));
            }
        }
    }
}
