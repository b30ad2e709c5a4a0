using System;

using Newtonsoft.Json;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Header of a charge recorded as a graph by the program.
    /// </summary>
    public class JsonGraphChargeConfig : AJsonChargeConfig
    {
        public string displayName { get; set; }

        [JsonIgnore]
        public override EChargeConfigType ConfigType
        {
            get { return EChargeConfigType.GRAPH_CONFIG; }
        }

        public override string GetDisplayName()
        {
            return this.displayName;
        }
    }
}
