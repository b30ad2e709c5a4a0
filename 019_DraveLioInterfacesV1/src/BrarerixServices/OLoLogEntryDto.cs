using System.Xml.Serialization;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    /// <summary>
    /// Internal model for encapsulating the LogEntry from DraveLio application to send to the cloud
    /// </summary>
    public class OloLogEntryDto
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, so keep this one.
        /// </summary>
        public OloLogEntryDto()
        {
        }

        /// <summary>
        /// cluod call quantity
        /// </summary>
        [XmlAttribute("Amount")]
        public string Amount { get; set; }

        /// <summary>
        /// cluod call dtoNo
        /// </summary>
        [XmlAttribute("ArtNr")]
        public string ArtNr { get; set; }

        /// <summary>
        /// cluod call time
        /// </summary>
        [XmlAttribute("BelegDatum")]
        public string BelegDatum { get; set; }

        /// <summary>
        /// cluod call customerNumber
        /// </summary>
        [XmlAttribute("KdNr")]
        public string KdNr { get; set; }

        /// <summary>
        /// cluod call objektNo
        /// </summary>
        [XmlAttribute("ObjNr")]
        public string ObjNr { get; set; }

        /// <summary>
        /// cluod call operation type
        /// </summary>
        [XmlAttribute("Operation")]
        public string Operation { get; set; }

        /// <summary>
        /// cluod call reNr
        /// </summary>
        [XmlAttribute("ReNr")]
        public string ReNr { get; set; }

        /// <summary>
        /// cluod call serialNr
        /// </summary>
        [XmlAttribute("SnNr")]
        public string SnNr { get; set; }

        /// <summary>
        /// cluod call status
        /// </summary>
        [XmlAttribute("Status")]
        public string Status { get; set; }

        /// <summary>
        /// cluod call currentTime
        /// </summary>
        [XmlAttribute("Time")]
        public string TimeStamp { get; set; }

        /// <summary>
        /// cluod call process
        /// </summary>
        /// <remarks> optional </remarks>
        [XmlAttribute("Vorgang")]
        public string Vorgang { get; set; }
    }
}
