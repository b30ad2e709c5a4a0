/*
 * JSON project record for H42 that compares equal by GUID and uuid, ignoring case, and can get a
 * number from its GUID.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace DraveLio.Interfaces.V1.JSON
{
    public class JsonH42Project : AJSONProject
    {
        /// <summary>
        /// Kept out of the JSON, so it is never written or read back.
        /// </summary>
        [JsonIgnore]
        public int totalCharge { get; set; }

        public int modified { get; set; }
        public int index { get; set; } = -1;

        public override bool Equals(object obj)
        {
            JsonH42Project jsonObj = obj as JsonH42Project;
            if (jsonObj == null)
            {
                return false;
            }

            return string.Equals(this.GUID, jsonObj.GUID, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.uuid, jsonObj.uuid, StringComparison.OrdinalIgnoreCase);
        }


        public int GetProjectIndexBaseOnGuid()
        {
            // Takes the first run of digits in the GUID, so "P12x" gives 12; if there are no
            // digits, int.Parse gets an empty string and throws.
            var indexStr = Regex.Match(this.GUID, @"\d+").Value;
            return int.Parse(indexStr);
        }
    }
}
