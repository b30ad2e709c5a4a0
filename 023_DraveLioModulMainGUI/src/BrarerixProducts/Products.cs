using System.Xml.Serialization;

namespace DraveLio.Modul.MainGUI.BrarerixProducts
{
    /// <summary>
    /// The modules of the program, as listed in BrarerixProducts.xml; the splash screen shows one
    /// progress step for each.
    /// </summary>
    [XmlRoot("Products")]
    public class Products
    {
        [XmlElement("Product")]
        public Product[] BrarerixProducts { get; set; }
    }

    public class Product
    {
        [XmlAttribute]
        public string AssemblyName { get; set; }

        [XmlAttribute]
        public string Extension { get; set; }
    }
}
