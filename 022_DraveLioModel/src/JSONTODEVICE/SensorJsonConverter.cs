/*
 * Turns JSON sensor objects into concrete IBrarerixSensor instances and back. Reading lets the
 * factory pick the concrete class from the numeric SensorTypId and SensorLocation fields, then
 * fills the remaining properties from the same JSON; writing serializes a GsSensorDto mapped from
 * the sensor.
 */
using DraveLio.Interfaces.V1.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;
using DraveLio.Model.Sensors;

namespace DraveLio.Model.JSONTODEVICE
{
    public class SensorJsonConverter : JsonConverter
    {
        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only the interface type itself, not classes implementing it.
            return objectType == typeof(IBrarerixSensor);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            //Sonsoren als Sonde mit Props und state un proctype lesen und bereitstellen                      
            JObject jsonObject = JObject.Load(reader);

            IBrarerixSensor brarerixSensor = null;                      

            // Both fields are read as integers and cast straight to the enums; C# accepts an
            // integer with no matching enum member.
            var sensorSide = (DraveLio.Interfaces.V1.Enums.ESensorSide) jsonObject["SensorLocation"].Value<int>();
            var sensorType = (DraveLio.Interfaces.V1.Enums.ESondeTyp) jsonObject["SensorTypId"].Value<int>();

            //Fabrik
            ConverterESondeTypeToSensorObject myFabric = new ConverterESondeTypeToSensorObject();
            brarerixSensor = myFabric.ConverterSensor(sensorType, sensorSide);

            //Json-Daten der Sonde einspeisen
            serializer.Populate(jsonObject.CreateReader(), brarerixSensor);

            return brarerixSensor;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            //Sonsoren als Sonde mit Props und state un proctype schreiben
            GsSensorDto jsonObject = GsSensorDto.mapToModel(value as ASensor);

            //Send object to Sserializer -->  { "name" : "value" }
            serializer.Serialize(writer, jsonObject);
        }
    }
}
