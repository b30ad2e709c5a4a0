namespace DraveLio.Model
{
    /// <summary>
    /// Sensor id (sensorIDL) written into a Blue-series charge configuration; the devices measure
    /// with their built-in sensor, id 3.
    /// </summary>
    public enum ETemperatureSensorTyp
    {
        Inbuilt = 3,
    }
}
