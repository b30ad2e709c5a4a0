// Part of the simulated H42 behind the FTD2XX_NET stand-in: one channel (charge) of the meter with
// its stored measurements.
using System.Collections.Generic;

namespace FTD2XX_NET.Simulated
{
    public sealed class SimulatedH42Channel
    {
        public SimulatedH42Channel(int number, bool isValid, params SimulatedH42Measurement[] measurements)
        {
            Number = number;
            IsValid = isValid;
            Measurements = new List<SimulatedH42Measurement>(measurements);
        }

        /// <summary>Channel number, counted from 1.</summary>
        public int Number { get; }

        /// <summary>False for a channel that holds no charge.</summary>
        public bool IsValid { get; set; }

        public List<SimulatedH42Measurement> Measurements { get; }
    }
}
