namespace DraveLio.Repository.V1 {
    /// <summary>
    /// Adds no members; mapModelObject creates it for ChargeCsvData models.
    /// </summary>
    public class GsChargeCsvData : AGsAbstractChargeData {

        public GsChargeCsvData() {
        }
    }
}
