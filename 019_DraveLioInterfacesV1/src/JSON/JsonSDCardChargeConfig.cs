using System;

using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Header of a charge measured into the SD card of the device.
    /// </summary>
    public class JsonSDCardChargeConfig : AJsonChargeConfig
    {
        public string displayName { get; set; }

        [JsonIgnore]
        public override EChargeConfigType ConfigType
        {
            get { return EChargeConfigType.SDCARD_CONFIG; }
        }

        public override string GetDisplayName()
        {
            return this.displayName;
        }
    }
}
