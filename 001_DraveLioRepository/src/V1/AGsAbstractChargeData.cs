/*
 * Serialized base for charge data carrying a type tag and two sensors. mapModelObject picks the
 * concrete Gs class from the model's runtime type and fills in both sensors through
 * AGsSensor.mapToModel.
 */
namespace DraveLio.Repository.V1 {
    using DraveLio.Model.MessDaten;
    using DraveLio.Repository.V1;

    using Newtonsoft.Json;

    public abstract class AGsAbstractChargeData {

        public string BrarerixType { get; set; }
        
        /// <summary>
        /// The JSON keys differ from the property names. Renaming the C# property keeps the file
        /// format, but changing PropertyName stops existing files from filling it.
        /// </summary>
        [JsonProperty(PropertyName = "SensorLeftScreenPrimary")]
        public AGsSensor SensorFirstMessKanal { get; set; }

        [JsonProperty(PropertyName = "SensorRightScreenPrimary")]
        public AGsSensor SensorSecondMessKanal { get; set; }

        /// <summary>
        /// Null or any unmatched model type returns null. Only the three listed types produce an
        /// object, and each gets its own class name as BrarerixType.
        /// </summary>
        public static AGsAbstractChargeData mapModelObject(AbstractChargeData chargeData) {
            AGsAbstractChargeData result = null;

            if(chargeData is ChargeCsvData) {
                result = new GsChargeCsvData();
                result.BrarerixType = nameof(GsChargeCsvData);
            } else if (chargeData is ChargeGridData) {
                result = new GsChargeGridData();
                result.BrarerixType = nameof(GsChargeGridData);
            }else if (chargeData is ChargeConfData) {
                result = new GsChargeConfData();
                result.BrarerixType = nameof(GsChargeConfData);
            }

            if (result != null) {
                result.SensorFirstMessKanal = AGsSensor.mapToModel(chargeData.SensorFirstMessKanal);
                result.SensorSecondMessKanal = AGsSensor.mapToModel(chargeData.SensorSecondMessKanal);
            }

            return result;
        }

        public static AbstractChargeData mapObjectToDto(AGsAbstractChargeData chargeData) {
            return null;
        }
    }
}
