/*
 * Maps a project's user settings (caption, name, other metadata and three addresses) between the
 * model and its serialized form. Both directions always return a new object, so a null input
 * yields an empty one instead of null. Addresses pass through the shared AGsCommonAdress mappers
 * and are then narrowed with `as` casts, so a mapper result of a different class becomes null
 * instead of throwing. Other metadata goes through GsOtherMetaData's overloaded mapBrarerixCharge.
 */
namespace DraveLio.Repository.V1 {
    using DraveLio.Model;

    public class GsProjectUserSetting {
        
        public GsBillingAdress BillingAdress { get; set; }

        public string Caption { get; set; }

        public GsClientAdress ClientAdress { get; set; }
        public GsMeasurementSite MeasurementSite { get; set; }
        public string Name { get; set; }

        public GsOtherMetaData OtherData { get; set; }

        public static GsProjectUserSetting mapBrarerixCharge(ProjectUserSetting input) {
            var result = new GsProjectUserSetting();

            if (input != null) {
                result.Caption = input.Caption;
                result.Name = input.Name;
                result.OtherData = GsOtherMetaData.mapBrarerixCharge(input.OtherData);
                // For example, if mapModelObject returns something other than a GsBillingAdress,
                // the `as` cast stores null here and no error is raised.
                result.BillingAdress = AGsCommonAdress.mapModelObject(input.BillingAdress) as GsBillingAdress;
                result.ClientAdress = AGsCommonAdress.mapModelObject(input.ClientAdress) as GsClientAdress;
                result.MeasurementSite = AGsCommonAdress.mapModelObject(input.MeasureSite) as GsMeasurementSite;
            }
            return result;
        }

        /// <summary>
        /// Reverse direction. Like the forward method, it never returns null.
        /// </summary>
        public static ProjectUserSetting mapBrarerixChargeReverse(GsProjectUserSetting input) {
            var result = new ProjectUserSetting();

            if (input != null) {
                result.Caption = input.Caption;
                result.Name = input.Name;
                // Because input.OtherData is a GsOtherMetaData, this call binds to the
                // DTO-to-model overload and yields an OtherMetaData.
                result.OtherData = GsOtherMetaData.mapBrarerixCharge(input.OtherData);
                result.BillingAdress = AGsCommonAdress.mapModelObjectReverse(input.BillingAdress) as BillingAdress;
                result.ClientAdress = AGsCommonAdress.mapModelObjectReverse(input.ClientAdress) as ClientAdress;
                result.MeasureSite = AGsCommonAdress.mapModelObjectReverse(input.MeasurementSite) as MeasurementSite;
            }

            return result;
        }
    }
}
