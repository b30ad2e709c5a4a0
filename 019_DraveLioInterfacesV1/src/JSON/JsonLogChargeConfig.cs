using System;

using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Header of a charge recorded in log mode.
    /// </summary>
    public class JsonLogChargeConfig : AJsonChargeConfig
    {
        public string name { get; set; }

        [JsonIgnore]
        public override EChargeConfigType ConfigType
        {
            get { return EChargeConfigType.LOG_CONFIG; }
        }

        public override string GetDisplayName()
        {
            return this.name;
        }
    }
}
