using System;

using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Header of a charge stored in the device EEPROM.
    /// </summary>
    public class JsonEEPROMChargeConfig : AJsonChargeConfig
    {
        public string displayName { get; set; }

        /// <summary>
        /// GUID of the project the charge belongs to in the device EEPROM.
        /// </summary>
        public string pGUID { get; set; }

        /// <summary>
        /// Index of the first measurement of the charge in the device memory.
        /// </summary>
        public int indexMeasValue { get; set; }

        /// <summary>
        /// Index of the project in the device.
        /// </summary>
        public int prIdx { get; set; }

        /// <summary>
        /// Index of the charge in its project.
        /// </summary>
        public int cIdx { get; set; }

        [JsonIgnore]
        public override EChargeConfigType ConfigType
        {
            get { return EChargeConfigType.EEPROM_CONFIG; }
        }

        public override string GetDisplayName()
        {
            return this.displayName;
        }
    }
}
