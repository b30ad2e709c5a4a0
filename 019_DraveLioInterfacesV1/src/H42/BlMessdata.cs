/*
 * Holds sensor readings for one charge. BlMessdaten collects BlSensorData and BlE2SensorData
 * through their shared base class, and their numeric fields start at 32767.
 */
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.H42
{
    public abstract class BlSensorBase
    {
        public int SensorId { get; set; }
        public int MaterialId { get; set; } = 32767;

        public float Humidity { get; set; } = 32767;

        /// <summary>
        /// Returns true for MaterialId -1, -32768 or 32767. Because MaterialId starts at 32767, a
        /// sensor whose material was never set reports true.
        /// </summary>
        public bool IsDefaultValue()
        {
            return this.MaterialId == -1 || MaterialId == -32768 || MaterialId == 32767;
        }

    }

     
    public class BlSensorData : BlSensorBase
    {
        public float Temperature { get; set; } = 32767;
        public int FineTuningFactor { get; set; } = 32767;
    }


    public class BlE2SensorData : BlSensorBase
    {
        public float MeasurementValue { get; set; } = 32767;
    }

    public class BlMessdaten
    {
        public int ChargeIndex { get; set; }
        public List<BlSensorBase> ListSensorDaten { get; private set; } = new List<BlSensorBase>();

        public void AddSensorData(BlSensorBase sensorData)
        {
            ListSensorDaten.Add(sensorData);
        }
    }
}
