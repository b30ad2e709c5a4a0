/*
 * One sensor reading of humidity and temperature; material id defaults to zero.
 */
namespace DraveLio.Interfaces.V1.H42
{
  public class H42SensorData
  {
    public int MaterialId { get; set; } = 0;
    public float Humidity { get; set; }
    public float Temperature { get; set; }
  }
}
