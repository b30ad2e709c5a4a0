/*
 * Converts sensor models to and from a JSON-serializable transfer shape that uses Newtonsoft
 * attributes. mapToModel copies a sensor's type id, material and locations, and stores type names
 * as strings. mapToModelReverse reads those strings back to choose the concrete sensor class.
 */
using DraveLio.Interfaces.V1.Enums;
using Newtonsoft.Json;

namespace DraveLio.Model.JSONTODEVICE
{
    public class GsSensorDto
    {
        /// <summary>
        /// mapToModel sets this to the name of this DTO class, not the sensor's class.
        /// </summary>
        public string BrarerixType { get; set; }

        [JsonProperty(PropertyName = "Material")]
        public Model.ABrarerixMaterial Material { get; set; }

        [JsonProperty(PropertyName = "SensorLocation")]
        public virtual ESensorSide SensorLocation { get; set; }

        /// <summary>
        /// Holds the runtime class name of the source sensor, for example SensorAirFlow, which lets
        /// the reverse mapping recognise it.
        /// </summary>
        public string SensorType { get; set; }
        public ESondeTyp SensorTypId { get; set; }

        [JsonProperty(PropertyName = "YAxisLocation")]
        public virtual EYAxisLocation YAxisLocation { get; set; }

        public static GsSensorDto mapToModel(ASensor sensor)
        {
            if (sensor == null)
                return null;
            return new GsSensorDto()
            {
                BrarerixType = typeof(GsSensorDto).Name,
                SensorType = sensor.GetType().Name,
                SensorTypId = sensor.SensorTypId,
                Material = sensor.Material,
                SensorLocation = sensor.SensorLocation,
                YAxisLocation = sensor.YAxisLocation
            };
        }

        public static ASensor mapToModelReverse(GsSensorDto sensorIn)
        {
            if (sensorIn == null)
                return null;
            ASensor outModel = null;
            // A sensor is built only when BrarerixType or SensorType equals the SensorAirFlow class
            // name; any other value yields null.
            if (sensorIn.BrarerixType == (typeof(DraveLio.Model.Sensors.SensorAirFlow)).Name || sensorIn.SensorType == (typeof(DraveLio.Model.Sensors.SensorAirFlow)).Name)
            {
                outModel = new DraveLio.Model.Sensors.SensorAirFlow();
                // Only Material is copied back; the DTO's location and type-id values are not
                // applied.
                outModel.Material = sensorIn.Material;
            }
            return outModel;
        }
    }
}
