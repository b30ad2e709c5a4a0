/*
 * Groups sensor readings under one charge index; the list is created with the object, so it starts
 * empty rather than null.
 */
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.H42
{
  public class H42Messdaten
  {
    public int ChargeIndex { get; set; }

    public void AddSensorData(H42SensorData sensorData)
    {
      ListSensorDaten.Add(sensorData);
    }

    public List<H42SensorData> ListSensorDaten { get; private set; } = new List<H42SensorData>();
  }
}
