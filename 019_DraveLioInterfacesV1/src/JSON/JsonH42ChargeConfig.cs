/*
 * JSON charge configuration for H42 that reports the EEPROM config type, returns its own display
 * name and compares by identifiers.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DraveLio.Interfaces.V1.JSON
{
    public class JsonH42ChargeConfig : AJsonChargeConfig
    {
        public virtual string displayName { get; set; }

        /// <summary>
        /// The type is computed, so it is left out of the JSON and is neither written nor read
        /// back.
        /// </summary>
        [JsonIgnore]
        public override EChargeConfigType ConfigType
        {
            get { return EChargeConfigType.EEPROM_CONFIG; }
        }


        public override bool Equals(object obj)
        {
            var jsonObj = (obj as JsonH42ChargeConfig);
            if(jsonObj == null)
            {
                return false;
            }
          
            // Both GUID and uuid must match, ignoring case; null or any other type is never equal.
            return string.Equals(this.GUID, jsonObj.GUID, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.uuid, jsonObj.uuid, StringComparison.OrdinalIgnoreCase);
        }

        public override string GetDisplayName()
        {
          return this.displayName;
        }
    }
}
