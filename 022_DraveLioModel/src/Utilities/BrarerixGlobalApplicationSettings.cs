/*
 * Deserializes an XML string into a list of BrarerixAppConfig entries and lets callers look one up
 * by Id. The constructor stores the string and parses it at once. The list property parses the
 * stored string again whenever the cached list is empty. Both fields are static, so all instances
 * share them, and the XML of the most recently constructed instance replaces the earlier XML for
 * every instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// Brarerix device global configuratio
    /// </summary>
    [DataContract(
     Name = "BrarerixGlobalApplicationSettings", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Utilities"
        )]
    public class BrarerixGlobalApplicationSettings
    {
        public BrarerixGlobalApplicationSettings(string strEmbeddedXmlResource)
        {
            m_xmlDatenConfig = strEmbeddedXmlResource;
            m_listconfig = _LoadXmlDataSavedResources();
        }
        /// <summary>
        /// Retrieve the Configuration Data class as list
        /// </summary>
        public List<BrarerixAppConfig> ListBrarerixConfig
        {
            get
            {
                // An empty cached list triggers a fresh parse of the stored XML, so XML whose root
                // holds no entries is parsed again on every read.
                if (m_listconfig.Count == 0)
                {
                    m_listconfig = _LoadXmlDataSavedResources();
                }
                return m_listconfig;
            }
        }
        public BrarerixAppConfig GetResourceByKeyName(string strKey)
        {
            BrarerixAppConfig resDic = null;
            // Scans in list order with case-sensitive string Equals. The first entry whose Id
            // matches wins, and null is returned when none matches, so callers must check the
            // result.
            foreach (var item in ListBrarerixConfig)
            {
                if (item.Id.Equals(strKey))
                {
                    resDic = item;
                    break;
                }
            }
            return resDic;
        }

        #region Private implementation

        private List<BrarerixAppConfig> _LoadXmlDataSavedResources()
        {

            // A null, empty or whitespace-only string yields null rather than an empty list.
            if (string.IsNullOrEmpty(m_xmlDatenConfig) || string.IsNullOrWhiteSpace(m_xmlDatenConfig))
            {
                return null;
            }

            // The XML must deserialize as a BrarerixAppConfigListe root. Malformed XML throws
            // InvalidOperationException to the caller.
            XmlReader xreader = XmlReader.Create(new StringReader(m_xmlDatenConfig));
            XmlSerializer xser = new XmlSerializer(typeof(BrarerixAppConfigListe));
            BrarerixAppConfigListe xparam = (BrarerixAppConfigListe)xser.Deserialize(xreader);
            return xparam.ListAppConfigParam;
        }

        #endregion Private implementation

        #region Data
        /// <summary>
        /// Non persistent data
        /// </summary>
        private static List<BrarerixAppConfig> m_listconfig = new List<BrarerixAppConfig>();
        private static string m_xmlDatenConfig = "";

        #endregion Data
    }

    
}
