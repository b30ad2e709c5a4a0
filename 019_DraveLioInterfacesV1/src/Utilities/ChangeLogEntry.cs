/*
 * Holds one change-log entry read from the XML elements Date, Description, Release and Title, and
 * exposes the date text parsed as a DateTime.
 */
using System;
using System.Xml.Serialization;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class ChangeLogEntry
    {
        public DateTime Date
        {
            get
            {
                DateTime dateTime = DateTime.Now;
                System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
                // Only text in exact day.month.four-digit-year form parses; any other text, or
                // null, yields DateTime.MinValue, because a failed parse overwrites the out value
                // set from DateTime.Now.
                DateTime.TryParseExact(this.DateString, "dd.MM.yyyy", invariantCulture, System.Globalization.DateTimeStyles.None, out dateTime);
                return dateTime;
            }
        }

        [XmlElement("Date")]
        public string DateString
        {
            get;
            set;
        }

        [XmlElement("Description")]
        public string Description
        {
            get;
            set;
        }

        [XmlElement("Release")]
        public string Release
        {
            get;
            set;
        }

        [XmlElement("Title")]
        public string Title
        {
            get;
            set;
        }
    }
}
