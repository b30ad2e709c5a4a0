// Part of the simulated H42 behind the FTD2XX_NET stand-in: one stored measurement of a channel.
namespace FTD2XX_NET.Simulated
{
    public sealed class SimulatedH42Measurement
    {
        public SimulatedH42Measurement(double humidity, double temperature, int materialId)
        {
            Humidity = humidity;
            Temperature = temperature;
            MaterialId = materialId;
        }

        /// <summary>Moisture in percent, sent in tenths.</summary>
        public double Humidity { get; }

        /// <summary>Temperature in °C, sent in tenths.</summary>
        public double Temperature { get; }

        /// <summary>Material id; 32767 marks an empty slot.</summary>
        public int MaterialId { get; }
    }
}
