using System;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Repository.V1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace DraveLio.Repository.Converters
{
    /// <summary>
    /// The Brarerix measurement object converter.
    /// </summary>
    internal class BrarerixMessObjectConverter : JsonConverter
    {
        #region Fields

        /// <summary>
        /// The specified subclass conversion.
        /// </summary>
        private static readonly JsonSerializerSettings SpecifiedSubclassConversion =
            new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsMessObjectImage)) };

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets a value indicating whether can write.
        /// </summary>
        public override bool CanWrite => false;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The can convert.
        /// </summary>
        /// <param name="objectType">
        ///     The object type.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // This is an exact type match, not assignability, so only properties declared as the
            // abstract base are routed here. Concrete classes are read through their normal
            // contract.
            return (objectType == typeof(AGsMessObjectImage));
        }

        /// <summary>
        /// The read json.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="existingValue">
        /// The existing value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A null value is a valid property value and has to be handled before loading, because
            // JObject.Load expects an object.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Loading the object moves the reader past it, so the caller's serializer continues
            // after this record. A token that is not an object makes this call throw.
            var jObject = JObject.Load(reader);
            // The name must match a case exactly, including letter case. A JSON null here, or any
            // name not listed below, ends in the default branch.
            var brarerixType = jObject["BrarerixType"].Value<string>();
            switch (brarerixType)
            {
                case "GsMessObjectImage":
                    // The record is turned back into text and read by a separate call that uses
                    // this class's own settings. Converters and options on the calling serializer
                    // therefore do not apply inside the record; only the resolver built for this
                    // base type does.
                    return JsonConvert.DeserializeObject<GsMessObjectImage>(jObject.ToString(), SpecifiedSubclassConversion);
                default:
                    // An unknown type name stops the whole read rather than skipping this one
                    // record.
                    throw new Exception();
            }
        }

        /// <summary>
        /// The write json.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The serializer never reaches this method because CanWrite is false. Objects of these
            // types are then written with the normal contract.
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// The Brarerix image converter.
    /// </summary>
    public class BrarerixImageConverter : JsonConverter
    {
        #region Fields

        /// <summary>
        /// The specified subclass conversion.
        /// </summary>
        private static readonly JsonSerializerSettings SpecifiedSubclassConversion =
            new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsMessObjectImage)) };

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets a value indicating whether can write.
        /// </summary>
        public override bool CanWrite => false;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The can convert.
        /// </summary>
        /// <param name="objectType">
        ///     The object type.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // This converter uses the same base type and the same rule as the measurement-object
            // converter. If both are in one serializer's converter list, the first one listed is
            // used.
            return (objectType == typeof(AGsMessObjectImage));
        }

        /// <summary>
        /// The read json.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="existingValue">
        /// The existing value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var jObject = JObject.Load(reader);
            var brarerixType = jObject["BrarerixType"].Value<string>();
            switch (brarerixType)
            {
                case "GsMessObjectImage":
                    // Keep this list in step with the measurement-object converter. A type added
                    // to only one of them would be read differently depending on which converter
                    // is registered.
                    return JsonConvert.DeserializeObject<GsMessObjectImage>(jObject.ToString(), SpecifiedSubclassConversion);
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The write json.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// The Brarerix project converter.
    /// </summary>
    public class BrarerixProjectConverter : JsonConverter
    {
        #region Fields

        /// <summary>
        /// The specified subclass conversion.
        /// </summary>
        private static readonly JsonSerializerSettings SpecifiedSubclassConversion =
            new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsProject)) };

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets a value indicating whether can write.
        /// </summary>
        public override bool CanWrite => false;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The can convert.
        /// </summary>
        /// <param name="objectType">
        ///     The object type.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(AGsProject));
        }

        /// <summary>
        /// The read json.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="existingValue">
        /// The existing value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var jObject = JObject.Load(reader);
            // The type field picks one of four project classes, and the saved value must match the
            // case text exactly.
            var brarerixType = jObject["BrarerixType"].Value<string>();
            switch (brarerixType)
            {
                case "GsEEPromProject":
                    // Each case names its concrete class directly, so a new project kind needs a
                    // new case here as well as its class.
                    return JsonConvert.DeserializeObject<GsEEPromProject>(jObject.ToString(), SpecifiedSubclassConversion);
                case "GsLogProject":
                    return JsonConvert.DeserializeObject<GsLogProject>(jObject.ToString(), SpecifiedSubclassConversion);
                case "GsSdCardProject":
                    return JsonConvert.DeserializeObject<GsSdCardProject>(jObject.ToString(), SpecifiedSubclassConversion);                    
                case "GsGraphProject":
                    return JsonConvert.DeserializeObject<GsGraphProject>(jObject.ToString(), SpecifiedSubclassConversion);
                default:
                    // A record of a project kind not listed here fails the read instead of falling
                    // back to the base type.
                    throw new Exception();
            }
        }

        /// <summary>
        /// The write json.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// The Brarerix material converter.
    /// </summary>
    public class BrarerixMaterialConverter : JsonConverter
    {
        #region Fields

        /// <summary>
        /// The specified subclass conversion.
        /// </summary>
        private static readonly JsonSerializerSettings SpecifiedSubclassConversion =
            new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsMaterial)) };

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets a value indicating whether can write.
        /// </summary>
        public override bool CanWrite => false;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The can convert.
        /// </summary>
        /// <param name="objectType">
        ///     The object type.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // Only the abstract material type is routed here. A record naming anything other than
            // GsMaterial throws.
            return (objectType == typeof(AGsMaterial));
        }

        /// <summary>
        /// The read json.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="existingValue">
        /// The existing value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var jObject = JObject.Load(reader);
            var brarerixType = jObject["BrarerixType"].Value<string>();
            switch (brarerixType)
            {
                case "GsMaterial":
                    return JsonConvert.DeserializeObject<GsMaterial>(jObject.ToString(), SpecifiedSubclassConversion);
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The write json.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// The Brarerix sensor converter.
    /// </summary>
    internal class BrarerixSensorConverter : JsonConverter
    {
        #region Fields

        /// <summary>
        /// The specified subclass conversion.
        /// </summary>
        private static readonly JsonSerializerSettings SpecifiedSubclassConversion =
            new JsonSerializerSettings { ContractResolver = new BaseSpecifiedConcreteClassConverter(typeof(AGsSensor)) };

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets a value indicating whether can write.
        /// </summary>
        public override bool CanWrite => false;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The can convert.
        /// </summary>
        /// <param name="objectType">
        ///     The object type.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // This is an exact match on the abstract sensor type only.
            return (objectType == typeof(AGsSensor));
        }

        /// <summary>
        /// The read json.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="existingValue">
        /// The existing value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var jObject = JObject.Load(reader);
            var brarerixType = jObject["BrarerixType"].Value<string>();
            switch (brarerixType)
            {
                // This name is spelled with a capital S in "GS", unlike the other type names, and
                // the saved value must use the same spelling.
                case "GSBrarerixSensor":
                    return JsonConvert.DeserializeObject<GSBrarerixSensor>(jObject.ToString(), SpecifiedSubclassConversion);
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The write json.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="serializer">
        /// The serializer.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
