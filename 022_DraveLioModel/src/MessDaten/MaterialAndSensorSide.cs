using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// A material id found in the charge data and the channel side it was measured on.
    /// </summary>
    public class MaterialAndSensorSide
    {
        public int MaterialId { get; set; }

        public ESensorSide SensorSide { get; set; }
    }
}
