/*
 * Turns address JSON into one of three concrete classes chosen by the object's BrarerixType text:
 * GsClientAdress, GsBillingAdress or GsMeasurementSite. Once the tag has picked the class, the
 * loaded object is serialized back to text and deserialized again with settings built around
 * AGsCommonAdress. An unknown tag throws a plain Exception. Writing is never done here because
 * CanWrite is false.
 */
namespace DraveLio.Repository.Converters {
    using System;

    using DraveLio.Repository.V1;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using DraveLio.Interfaces.V1.JSON;

    public class BrarerixCommonAddressConverter : JsonConverter {

        public override bool CanWrite { get { return false; } }

        public override bool CanConvert(Type objectType) {
            // Exact type equality: only members declared as AGsCommonAdress use this converter,
            // while members already typed as a concrete address class do not.
            return objectType == typeof(AGsCommonAdress);
        }

        /// <summary>
        /// Shared settings for the second, concrete-typed pass. The serializer handed to ReadJson
        /// is not used for that pass.
        /// </summary>
        private static JsonSerializerSettings SpecifiedSubclassConversion = new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsCommonAdress)) };

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer) {

            if (reader.TokenType == JsonToken.Null) {
                return null;
            }

            var jsonObject = JObject.Load(reader);
            var brarerixType = jsonObject["BrarerixType"].Value<string>();

            // Each case label is a nameof, so renaming one of the three classes changes the tag it
            // accepts. Files written under the old name would then reach the default case and
            // throw.
            switch (brarerixType) {
                case nameof(GsClientAdress):
                    return JsonConvert.DeserializeObject<GsClientAdress>(jsonObject.ToString(), SpecifiedSubclassConversion);
                case nameof(GsBillingAdress):
                    return JsonConvert.DeserializeObject<GsBillingAdress>(jsonObject.ToString(), SpecifiedSubclassConversion);
                case nameof(GsMeasurementSite):
                    return JsonConvert.DeserializeObject<GsMeasurementSite>(jsonObject.ToString(), SpecifiedSubclassConversion); 
                default:
                    throw new Exception();
            }
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer) {
            throw new NotImplementedException();
        }
    }
}
