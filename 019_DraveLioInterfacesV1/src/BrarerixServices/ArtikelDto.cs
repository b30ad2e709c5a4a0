/*
 * Defines an article DTO that holds a number and its list of internal versions, plus a helper that
 * serializes any object to an XML string. The helper writes through a StringWriter subclass that
 * reports UTF-8 as its encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public class ArtikelDto
    {
        public string Nummer { get; set; }
        public List<InterneVersionDto> InterneVersions { get; set; } = new List<InterneVersionDto>();
    }

    public class BrarerixServiceHelper
    {
        public static string SerializeObject<T>(T toSerialize)
        {
            // Uses the runtime type rather than T, so a derived object is written with all its
            // members; a null argument fails here.
            XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
            XmlSerializerNamespaces emptyNamepsaces = new XmlSerializerNamespaces();
            // An empty prefix-to-namespace pair keeps the xsi and xsd namespace declarations off
            // the root element.
            emptyNamepsaces.Add(String.Empty, String.Empty);

            // The writer's Encoding sets the encoding named in the XML declaration, so the output
            // says utf-8 instead of a plain StringWriter's utf-16.
            using (StringWriter textWriter = new Utf8StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize, emptyNamepsaces);
                return textWriter.ToString();
            }
        }


    }

    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
