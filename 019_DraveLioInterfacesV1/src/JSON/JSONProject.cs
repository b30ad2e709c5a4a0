/*
 * JSON models for projects that share GUID, display name, creation date, selection and creation
 * flags, and a uuid. The EEPROM and serial USB project types add a modified value, an unserialized
 * totalCharge and an index, and each can parse a number out of its GUID. The log project adds
 * alarm time, start, duration, interval, limit, sensor ID and value-count fields.
 */
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;

namespace DraveLio.Interfaces.V1.JSON
{
    public abstract class AJSONProject
    {
        /// <summary>
        /// Order values 0 to 5 make Json.NET write these six shared properties in the order listed.
        /// </summary>
        [JsonProperty(Order = 0)]
        public virtual string GUID { get; set; }

        [JsonProperty(Order = 1)]
        public virtual string displayName { get; set; }

        [JsonProperty(Order = 2)]
        public virtual string creationDate { get; set; }

        [JsonProperty(Order = 3)]
        public virtual int isLastSelected { get; set; }

        [JsonProperty(Order = 4)]
        public virtual int isCreatedByDraveLio { get; set; }

        [JsonProperty(Order = 5)]
        public string uuid { get; set; }

    }

    public class JSONSDCardProject : AJSONProject
    {
    }

    public class JSONEEPROMProject : AJSONProject
    {
        /// <summary>
        /// JsonIgnore keeps totalCharge out of serialized output and deserialization, so it only
        /// ever holds values set at runtime.
        /// </summary>
        [JsonIgnore]
        public int totalCharge { get; set; }
        public int modified { get; set; }

        /// <summary>
        /// GUID and uuid are compared ignoring case, so "AB" matches "ab". Two null values count as
        /// equal, and the other fields play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            JSONEEPROMProject c = obj as JSONEEPROMProject;
            if (c == null)
                return false;

            return string.Equals(this.GUID, c.GUID, StringComparison.OrdinalIgnoreCase)
                && string.Equals(this.uuid, c.uuid, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Starts at -1 and is serialized like the other public properties.
        /// </summary>
        public int index { get; set; } = -1;

        /// <summary>
        /// Takes the first run of digits in GUID and parses it, so "proj12ab3" yields 12. A GUID
        /// with no digits gives an empty match, and Int32.Parse throws FormatException. A null GUID
        /// makes Regex.Match throw, and a digit run beyond Int32 range overflows.
        /// </summary>
        public int GetProjectIndexBaseOnGuid()
        {
            var value = Regex.Match(GUID, @"\d+").Value;
            return Int32.Parse(value);
        }
    }


    public abstract class AJsonSerialUsbProject : AJSONProject
    {
        /// <summary>
        /// As in JSONEEPROMProject, totalCharge is not serialized.
        /// </summary>
        [JsonIgnore]
        public int totalCharge { get; set; }
        public int modified { get; set; }

        public override bool Equals(object obj)
        {
            JsonBlueSeriesProject c = obj as JsonBlueSeriesProject;
            if (c == null)
                return false;

            return string.Equals(this.GUID, c.GUID, StringComparison.OrdinalIgnoreCase)
                && string.Equals(this.uuid, c.uuid, StringComparison.OrdinalIgnoreCase);
        }

        public int index { get; set; } = -1;
        /// <summary>
        /// Uses the same first-digit-run parsing, with the same failures on a missing, null or
        /// oversized number.
        /// </summary>
        public int GetProjectIndexBaseOnGuid()
        {
            var value = Regex.Match(GUID, @"\d+").Value;
            return Int32.Parse(value);
        }
    }

    public class JsonBlueSeriesProject : AJsonSerialUsbProject
    {

    }

    public class JSONLogProject : AJSONProject
    {
        public int alarmHr { get; set; }
        public int alarmMin { get; set; }
        public int alarmSec { get; set; }
        public string dateStart { get; set; }
        public string duration { get; set; }
        public string interval { get; set; }
        public int maxHumL { get; set; }
        public int maxHumR { get; set; }
        public int maxTempL { get; set; }
        public int maxTempR { get; set; }
        public int minHumL { get; set; }
        public int minHumR { get; set; }
        public int minTempL { get; set; }
        public int minTempR { get; set; }
        public string name { get; set; }
        public int senIdL { get; set; }
        public int senIdR { get; set; }
        public int valNum { get; set; }
        public int valNumRem { get; set; }
    }
}
