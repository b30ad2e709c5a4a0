using System;
using System.IO;
using System.Xml.Serialization;

namespace DraveLio.Modul.MainGUI.BrarerixProducts
{
    /// <summary>
    /// Reads the product list from BrarerixProducts.xml beside the program.
    /// </summary>
    public class BrarerixProductSerializer
    {
        public const string ProductsFileName = "BrarerixProducts.xml";

        public Products Deserialize()
        {
            return Deserialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProductsFileName));
        }

        public Products Deserialize(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (Products)new XmlSerializer(typeof(Products)).Deserialize(stream);
        }
    }
}
