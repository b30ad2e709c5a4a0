using System.Collections.Generic;
using System.Xml.Serialization;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// Root of the global configuration XML: &lt;BrarerixAppConfigListe&gt; with one
    /// &lt;AppConfig Id="…" Property="…"/&gt; per entry.
    /// </summary>
    [XmlRoot("BrarerixAppConfigListe")]
    public class BrarerixAppConfigListe
    {
        [XmlElement("AppConfig")]
        public List<BrarerixAppConfig> ListAppConfigParam { get; set; } = new List<BrarerixAppConfig>();
    }
}
