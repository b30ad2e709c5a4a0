using DraveLio.Model;
using DraveLio.Model.Sensors;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    /// <summary>
    /// The order-number picture of a probe, from the model's order pictures: one for wood
    /// (resistance) probes, one for construction-material probes. Other probes have none (null).
    /// </summary>
    public class BestellNummerService
    {
        public static BestellNummerService Instance { get; } = new BestellNummerService();

        public object FindBestellNummberBySondeTyp(ASensor sensor)
        {
            switch (sensor)
            {
                case SensorResistanceWood _:
                case SensorMoistureWood _:
                    return DraveLio.Model.Properties.Resources.bestell_bilder_holz_widerstand;
                case SensorResistanceStruct _:
                case SensorMoistureBuilding _:
                    return DraveLio.Model.Properties.Resources.bestell_bilder_bau_widerstand;
                default:
                    return null;
            }
        }
    }
}
