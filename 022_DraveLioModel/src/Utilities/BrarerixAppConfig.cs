using System.Xml.Serialization;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// One key/value entry of the global application configuration (e.g. brarerixWebSite).
    /// </summary>
    public class BrarerixAppConfig
    {
        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlAttribute("Property")]
        public string Property { get; set; }
    }
}
