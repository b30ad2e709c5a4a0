/*
 * Lets Json.NET read a JSON array into a List<I> by creating each element as the concrete type T
 * and filling it from the element's properties. CanWrite is false, so Json.NET serializes values
 * with its default handling instead of calling WriteJson.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class JsonConverterInterfaceToImplemenationList<I, T> : JsonConverter where T : I
    {
        public override bool CanConvert(Type objectType)
        {
            // The match is against exactly typeof(I). Derived or list types do not match.
            return objectType == typeof(I);
        }
        public override bool CanRead
        {
            get { return true; }
        }
        public override bool CanWrite
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var list = new List<I>();
            foreach (var item in JArray.Load(reader))
            {
                JObject jo = item as JObject;
                // T needs a public parameterless constructor. Each array element is expected to be
                // a JSON object for CreateReader to run on.
                T p = (T)Activator.CreateInstance(typeof(T));
                serializer.Populate(jo.CreateReader(), p);
                list.Add(p);
            }
            return list;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
