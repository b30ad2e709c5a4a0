/*
 * Reads file entries declared as AGsDatei. It loads the JSON object, checks that BrarerixType is
 * "GsDatei" and deserializes the text again as GsDatei with settings built around AGsDatei. Any
 * other tag throws. GsOtherMetaData.mapBrarerixCharge writes exactly this tag on every entry it
 * creates, which is what lets those entries be read back through this converter.
 */
namespace DraveLio.Repository.Converters {
    using System;

    using DraveLio.Repository.V1;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using DraveLio.Interfaces.V1.JSON;

    /// <summary>
    /// Reads AGsDatei entries by their BrarerixType; writing uses default serialization because
    /// CanWrite is false.
    /// </summary>
    public class BrarerixDateiConverter : JsonConverter {

        public override bool CanWrite { get { return false; } }

        public override bool CanConvert(Type objectType) {
            // Only the exact base type matches here; members already declared as GsDatei are read
            // without this converter.
            return objectType == typeof(AGsDatei);
        }

        private static JsonSerializerSettings SpecifiedSubclassConversion = new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsDatei)) };

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer) {

            if (reader.TokenType == JsonToken.Null) { return null; }

            var jsonObject = JObject.Load(reader);
            var brarerixType = jsonObject["BrarerixType"].Value<string>();

            // The comparison is exact and case-sensitive against the class name. For example, an
            // entry tagged "GsDatei" is rebuilt, while one tagged "Datei" throws.
            if (brarerixType == nameof(GsDatei)) {
                return JsonConvert.DeserializeObject<GsDatei>(jsonObject.ToString(), SpecifiedSubclassConversion);
            }

            throw new Exception();
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer) {
            throw new NotImplementedException();
        }
    }
}
