/*
 * Reads charge JSON by its type tag. ReadJson loads the whole object, reads its BrarerixType text
 * and, only when that text equals "GsCharge", deserializes the same JSON a second time as GsCharge
 * using settings built around AGsCharge. Any other tag throws. CanWrite is false, so Json.NET does
 * not call WriteJson and writes charges with its default serialization.
 */
namespace DraveLio.Repository.Converters {
    using System;

    using DraveLio.Repository.V1;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using DraveLio.Interfaces.V1.JSON;

    internal class BrarerixChargeConverter : JsonConverter {

        public override bool CanWrite { get { return false; } }
        public override bool CanConvert(Type objectType) {
            // IsAssignableFrom accepts AGsCharge and every subclass, so properties typed as a
            // concrete charge class are routed here too, not only those typed as the base.
            return typeof(AGsCharge).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Static and shared by every ReadJson call. The inner pass uses these settings rather than
        /// the serializer passed into ReadJson.
        /// </summary>
        private static JsonSerializerSettings SpecifiedSubclassConversion = new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsCharge)) };

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer) {

            if (reader.TokenType == JsonToken.Null) {
                return null;
            }

            var jsonObject = JObject.Load(reader);
            if (jsonObject == null) {
                return null;
            }

            // The tag must match the class name exactly, case included. For example, "GsCharge"
            // passes and "gscharge" reaches the throw below.
            var brarerixTyp = jsonObject["BrarerixType"].Value<string>();
            if (brarerixTyp == nameof(GsCharge)) {
                return JsonConvert.DeserializeObject<GsCharge>(jsonObject.ToString(), SpecifiedSubclassConversion);
            }

            throw new Exception();
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer) {
            throw new NotImplementedException();
        }
    }
}
