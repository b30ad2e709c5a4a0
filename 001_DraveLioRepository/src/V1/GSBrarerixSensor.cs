namespace DraveLio.Repository.V1 {
    using DraveLio.Model;

    public class GSBrarerixSensor : AGsSensor {

        /// <summary>
        /// Equals the class name, as nameof(GSBrarerixSensor) elsewhere does.
        /// </summary>
        public const string ObjectTypeName = nameof(GSBrarerixSensor);

        public GSBrarerixSensor() {

        }
    }
}
