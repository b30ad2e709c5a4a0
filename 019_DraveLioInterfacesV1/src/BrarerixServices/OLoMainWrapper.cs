/*
 * XmlSerializer writes this as a DraveLioLogs element with an Update attribute and one Log child
 * per OloLogEntryDto.
 */
using Newtonsoft.Json.Linq;

using System.Collections.Generic;
using System.Xml.Serialization;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    [XmlRoot("DraveLioLogs")]
    public class OLoMainWrapper
    {
        [XmlElement("Log")]
        public List<OloLogEntryDto> Items
        {
            get { return m_items; }
            set
            {
                m_items = value;
            }
        }

        [XmlAttribute("Update")]
        public string Update { get; set; }

        /// <summary>
        /// Starts as an empty list, so items can be added without a null check.
        /// </summary>
        private List<OloLogEntryDto> m_items = new List<OloLogEntryDto>();
    }
}
