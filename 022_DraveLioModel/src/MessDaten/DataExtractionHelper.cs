using DraveLio.Interfaces.V1.JSON;
using DraveLio.Model.Sensors;
using DraveLio.Model.Utilities;

namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// Takes the compensation settings that the device wrote into a charge configuration over
    /// onto a sensor read from that charge.
    /// </summary>
    public static class DataExtractionHelper
    {
        /// <summary>
        /// The temperature compensation of the sensor's channel (manual value or automatic kind),
        /// for sensors that have one. Nothing changes without a configuration or without a
        /// compensation on that channel.
        /// </summary>
        public static void OnExtractTemperatureCompensation(AJsonChargeConfig jsonConfig, ASensor sensor)
        {
            if (jsonConfig == null || !(sensor is ASensorWithTempCompensation sensorWithCompensation))
                return;

            var compensation = ModelUtilities.GetTempCompensation(jsonConfig, sensor.SensorLocation);
            if (compensation != null)
                sensorWithCompensation.TemperatureCompensation = compensation;
        }

        /// <summary>
        /// The pressure compensation of an air-flow sensor: kindOfCompPressure 0 is manual with the
        /// value manCompPressure, 1 is automatic (the same codes ChargeConfData writes).
        /// </summary>
        public static void OnExtractSensorAirFlowProperties(AJsonChargeConfig jsonConfig, ASensor sensor)
        {
            if (jsonConfig == null || !(sensor is ISensorWithDruckKompensation sensorWithPressure))
                return;

            if (jsonConfig.kindOfCompPressure == 0)
            {
                sensorWithPressure.PressureCompensation = new ManualCompensationPressure { Value = jsonConfig.manCompPressure };
            }
            else if (jsonConfig.kindOfCompPressure == 1)
            {
                sensorWithPressure.PressureCompensation = new AutoCompensationPressure();
            }
        }
    }
}
