/*
 * IProjectReport here is this class's own generic type parameter. Reading deserializes straight
 * into it, and writing serializes the value as it is.
 */
using Newtonsoft.Json;
using System;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class ProjectReportTypeConverter<IProjectReport> : Newtonsoft.Json.JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Returning true offers this converter for every type it is consulted on.
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize<IProjectReport>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
