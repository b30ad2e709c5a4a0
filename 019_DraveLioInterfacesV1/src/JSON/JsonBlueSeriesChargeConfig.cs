using System;

using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Header of a charge read from a device of the Blue series.
    /// </summary>
    public class JsonBlueSeriesChargeConfig : AJsonChargeConfig
    {
        public string displayName { get; set; }

        [JsonIgnore]
        public override EChargeConfigType ConfigType
        {
            get { return EChargeConfigType.BL_BLUE_SERIES; }
        }

        public override string GetDisplayName()
        {
            return this.displayName;
        }
    }
}
