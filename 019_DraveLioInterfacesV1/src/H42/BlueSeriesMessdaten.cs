/*
 * Models one measurement record: a charge index plus a growing list of sensor readings. Each
 * reading carries humidity and a material id; one subtype adds a temperature and the other adds
 * nothing.
 */
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.H42
{
    public abstract class ABlueSeriesSensorData
    {
        public float Humidity { get; set; }
        public int MaterialId { get; set; }
    }

    public class B3SensorData:ABlueSeriesSensorData
    {
    }

    public class BlueDeviceSensorData:ABlueSeriesSensorData
    {
        public float Temperature { get; set; }
    }
   
    public class BlueSeriesMessdaten
    {
        public int                              ChargeIndex { get; set; }
        /// <summary>
        /// Initialized inline, so AddSensorData never meets a null list.
        /// </summary>
        public List<ABlueSeriesSensorData>      ListSensorDaten { get; private set; } = new List<ABlueSeriesSensorData>();
        public void AddSensorData(ABlueSeriesSensorData sensorData)
        {
            ListSensorDaten.Add(sensorData);
        }
    }
}
