namespace DraveLio.Repository.V1 {
    using Converters;
    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Model.Sensors;
    using DraveLio.Model;
    using Newtonsoft.Json;

    /// <summary>
    /// Newtonsoft uses this converter wherever an AGsSensor is read or written, including as a
    /// property type.
    /// </summary>
    [JsonConverter(typeof(BrarerixSensorConverter))]
    public class AGsSensor {
        /// <summary>
        /// Type discriminator taken from a class name via nameof, so renaming that class changes
        /// the stored value.
        /// </summary>
        public string BrarerixType { get; set; }

        [JsonProperty(PropertyName = "Material")]
        public AGsMaterial Material { get; set; }

        [JsonProperty(PropertyName = "SensorLocation")]
        public virtual ESensorSide SensorLocation { get; set; }

        /// <summary>
        /// Runtime class name of the model sensor, recorded separately from BrarerixType.
        /// </summary>
        public string SensorType { get; set; }

        [JsonProperty(PropertyName = "YAxisLocation")]
        public virtual EYAxisLocation YAxisLocation { get; set; }

        /// <summary>
        /// Null gives null. Every sensor subclass becomes a GSBrarerixSensor.
        /// </summary>
        public static AGsSensor mapToModel(ASensor sensor) {
            if (sensor == null) {
                return null;
            }

            var result = new GSBrarerixSensor {
                BrarerixType = nameof(GSBrarerixSensor),
                SensorType = sensor.GetType()
                                   .Name,
                Material = AGsMaterial.mapFromModelObjectToDto(sensor.Material),
                SensorLocation = sensor.SensorLocation,
                YAxisLocation = sensor.YAxisLocation
            };
            return result;
        }

        /// <summary>
        /// Null gives null. Only BrarerixType or SensorType "SensorAirFlow" is rebuilt; any other
        /// value yields null.
        /// </summary>
        public static ASensor mapToModelReverse(AGsSensor sensorIn) {
            if (sensorIn == null) {
                return null;
            }

            ASensor result = null;
            if (sensorIn.BrarerixType == nameof(SensorAirFlow) || sensorIn.SensorType == nameof(SensorAirFlow)) {
                // Throws InvalidCastException if the mapped material is not an ABrarerixMaterial;
                // null passes through.
                result = new SensorAirFlow {
                    Material = (ABrarerixMaterial)AGsMaterial.mapFromDtoToModelObject(sensorIn.Material)
                };
            }

            return result;
        }
    }
}
