using System.Collections.Generic;
using System.Xml.Serialization;

namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Root of a change-log XML file (CH17ChangeLogEntries_XX.xml, DraveLioChangeLogEntries_XX.xml):
    /// one ChangeLogEntry element per release note.
    /// </summary>
    [XmlRoot("ChangeLogEntries")]
    public class ChangeLogEntries
    {
        [XmlElement("ChangeLogEntry")]
        public List<ChangeLogEntry> LogEntries
        {
            get;
            set;
        }
    }
}
