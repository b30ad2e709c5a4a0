/*
 * Reads three XML exports from fixed paths into OlItem and OlDealer objects, using a forward-only
 * XmlReader that only looks at start elements and their attributes. readOlItemsXml also keeps its
 * items in the instance list OL_ITEMS, which readOlDealersXml scans to attach devices to each
 * dealer. So on a given instance, the items must be read before the dealers. UPDATE holds the
 * Update attribute of the root element of whichever file was read last.
 */
using DraveLio.Core.V1;
using System;
using System.Collections.Generic;
using System.Xml;

namespace DraveLio.Interfaces.V1.OLO
{
    public class XmlParser
    {
        /// <summary>
        /// XmlReader.Create throws if the file at one of these fixed paths cannot be opened.
        /// </summary>
        private string OLO_FILE_PATH = "C:\\OLO\\OL_Export.xml";
        private string OL_DEALERS_FILE_PATH = "P:\\OLO\\OL_Dealers.xml";
        private string GD_LOGS_FILE_PATH = "P:\\OLO\\GD_Logs.xml";

        /// <summary>
        /// Each reader overwrites this with its root element's Update attribute, or null if the
        /// attribute is absent.
        /// </summary>
        public string UPDATE;
        /// <summary>
        /// Accumulates across calls: reading the items twice stores each transaction twice, which
        /// would give dealers duplicate devices.
        /// </summary>
        private List<OlItem> OL_ITEMS = new List<OlItem>();
        public XmlParser()
        {

        }

        public List<OlItem> readOlItemsXml()
        {
            List<OlItem> listOlItems = new List<OlItem>();
            OlItem olItem;

            XmlReader xmlReader = XmlReader.Create(OLO_FILE_PATH);

            // Only Element nodes are handled, and self-closing elements count too; text and end
            // tags are skipped.
            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xmlReader.Name == "OLO")
                        {
                            UPDATE = xmlReader.GetAttribute("Update");
                        }
                        else if (xmlReader.Name == "Transaction")
                        {
                            // A missing attribute comes back as null and is passed on unchanged;
                            // the last argument marks where the item came from.
                            olItem = new OlItem(xmlReader.GetAttribute("BelegDatum"),
                                xmlReader.GetAttribute("Time"),
                                xmlReader.GetAttribute("KdNr"),
                                xmlReader.GetAttribute("ArtNr"),
                                xmlReader.GetAttribute("SnNr"),
                                xmlReader.GetAttribute("ReNr"),
                                xmlReader.GetAttribute("Vorgang"),
                                xmlReader.GetAttribute("ObjNr"),
                                xmlReader.GetAttribute("Amount"),
                                xmlReader.GetAttribute("Status"),
                                "OfficeLine");
                            OL_ITEMS.Add(olItem);
                            listOlItems.Add(olItem);
                        }
                        break;
                }
            }
            xmlReader.Close();
            return listOlItems;
        }

        /// <summary>
        /// Same loop over Log elements under a GDLog root, but these items are not added to
        /// OL_ITEMS, so they never become dealer devices.
        /// </summary>
        public List<OlItem> readGDLogsXml()
        {
            List<OlItem> listOlItems1 = new List<OlItem>();
            OlItem olItem;

            XmlReader xmlReader = XmlReader.Create(GD_LOGS_FILE_PATH);

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xmlReader.Name == "GDLog")
                        {
                            UPDATE = xmlReader.GetAttribute("Update");
                        }
                        else if (xmlReader.Name == "Log")
                        {
                            olItem = new OlItem(xmlReader.GetAttribute("BelegDatum"),
                                xmlReader.GetAttribute("Time"),
                                xmlReader.GetAttribute("KdNr"),
                                xmlReader.GetAttribute("ArtNr"),
                                xmlReader.GetAttribute("SnNr"),
                                xmlReader.GetAttribute("ReNr"),
                                xmlReader.GetAttribute("Vorgang"),
                                xmlReader.GetAttribute("ObjNr"),
                                xmlReader.GetAttribute("Amount"),
                                xmlReader.GetAttribute("Status"),
                                "DraveLioLogs");
                            listOlItems1.Add(olItem);
                        }
                        break;
                }
            }
            xmlReader.Close();

            return listOlItems1;
        }

        public List<OlDealer> readOlDealersXml()
        {
            List<OlDealer> listOlDealers = new List<OlDealer>();
            OlDealer dealer = null;

            XmlReader xmlReader = XmlReader.Create(OL_DEALERS_FILE_PATH);

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xmlReader.Name == "OLDealers")
                        {
                            UPDATE = xmlReader.GetAttribute("Update");
                        }
                        else if (xmlReader.Name == "Dealer")
                        {
                            // A dealer is complete only when the next Dealer element starts, so
                            // the previous one is stored here and the final one after the loop.
                            if (dealer != null)
                                listOlDealers.Add(dealer);

                            dealer = new OlDealer(xmlReader.GetAttribute("Update"),
                                 xmlReader.GetAttribute("KdNr"),
                                 xmlReader.GetAttribute("Group"),
                                 xmlReader.GetAttribute("Name"),
                                 xmlReader.GetAttribute("Address"),
                                 xmlReader.GetAttribute("Mail"),
                                 xmlReader.GetAttribute("Phone"),
                                 xmlReader.GetAttribute("Fax"),
                                 xmlReader.GetAttribute("Www"));

                            // Attaches as devices the transactions that carry this dealer's KdNr
                            // and article 70001001; if OL_ITEMS is still empty, the dealer gets no
                            // devices.
                            foreach (OlItem olItem in OL_ITEMS)
                            {
                                if (olItem.KdNr.Equals(dealer.KdNr) && olItem.ArtNr == "70001001")
                                {
                                    dealer.addDevice(new OlDevice(olItem.Time, olItem.SnNr, olItem.ReNr));
                                }
                            }
                        }
                        break;
                }
            }
            // Stores the last dealer; if the file contains no Dealer element, the list stays
            // empty.
            if (dealer != null)
                listOlDealers.Add(dealer);
            xmlReader.Close();

            return listOlDealers;
        }
    }
}
