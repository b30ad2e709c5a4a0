/*
 * Rebuilds device JSON as GsDevice, provided its BrarerixType text equals "GsDevice". The loaded
 * object is written back to text and parsed a second time as GsDevice with settings built around
 * AGsBrarerixDevice. Any other tag raises a plain Exception. Because CanWrite is false, device
 * objects are written by Json.NET's default serialization, and WriteJson is never reached.
 */
namespace DraveLio.Repository.Converters {
    using System;

    using DraveLio.Repository.V1;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using DraveLio.Interfaces.V1.JSON;

    /// <summary>
    /// Reads AGsBrarerixDevice by BrarerixType; only exact base-type properties route here.
    /// </summary>
    public class BrarerixDeviceConverter : JsonConverter {

        public override bool CanWrite { get { return false; } }

        public override bool CanConvert(Type objectType) {
            return objectType == typeof(AGsBrarerixDevice);
        }

        /// <summary>
        /// Static settings shared across calls and used only for the inner, concrete-typed
        /// deserialization.
        /// </summary>
        private static JsonSerializerSettings SpecifiedSubclassConversion = new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsBrarerixDevice)) };

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer) {

            if (reader.TokenType == JsonToken.Null) {
                return null;
            }

            var jsonObject = JObject.Load(reader);
            var brarerixType = jsonObject["BrarerixType"].Value<string>();

            if (brarerixType == nameof(GsDevice)) {
                // The text round trip means the inner pass sees only these settings, not those of
                // the caller's serializer.
                return JsonConvert.DeserializeObject<GsDevice>(jsonObject.ToString(), SpecifiedSubclassConversion);
            }
            throw new Exception();
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer) {
            throw new NotImplementedException();
        }
    }
}
