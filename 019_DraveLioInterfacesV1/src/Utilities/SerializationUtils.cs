/*
 * Converts between objects and XML text and reads the application settings file.
 * DataContractSerializeObject and Deserialize form a pair built on DataContractSerializer, and
 * ReadBrarerixAppObject reads a file through that Deserialize. DeserializeFromXml uses
 * XmlSerializer instead. ParseXmlFile pulls single tags by name through GetXmlTagInnerText and
 * ParseBoolValue into a VMAppSettings, and SearchForDraveLioFilesAddBreakLineFeed appends a
 * trailing newline to data files under a folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DraveLio.Interfaces.V1.Enums;


namespace DraveLio.Interfaces.V1.Utilities
{
    public class SerializationUtils
    {
        #region Xml

        public static string DataContractSerializeObject<T>(T objectToSerialize)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter) { Formatting = Formatting.Indented })
                {
                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(xmlTextWriter, objectToSerialize);

                    return stringWriter.GetStringBuilder().ToString();
                }
            }
        }


        public static T Deserialize<T>(string xml)
        {
            using (Stream stream = new MemoryStream())
            {
                // The text is encoded as UTF-8 and the stream is rewound to position 0 so that
                // ReadObject starts at the first byte; without the rewind the reader would start
                // at the end of the written data.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                var deserializer = new DataContractSerializer(typeof(T));
                return (T)deserializer.ReadObject(stream);
            }
        }

        public static T DeserializeFromXml<T>(string xml)
        {
            XmlSerializerFactory factory = new XmlSerializerFactory();
            T result;
            XmlSerializer serializer = factory.CreateSerializer(typeof(T));
            using (StringReader strReader = new StringReader(xml))
            {
                // CheckCharacters = false lets the reader accept characters that are not valid in
                // XML instead of throwing on them.
                XmlReaderSettings setting = new XmlReaderSettings { CheckCharacters = false };
                using (var xmlReader = XmlReader.Create(strReader, setting))
                {
                    result = (T)serializer.Deserialize(xmlReader);
                }
            }
            return result;
        }

        #endregion


        public static VMAppSettings ParseXmlFile(string dialogFileName)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // A null XmlResolver keeps Load from fetching external entities or DTDs that the file
            // refers to.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(dialogFileName);

            VMAppSettings vms = new VMAppSettings();

            /***** HANDLE APP LANGUAGE START *************/
            bool isLanguageTagFound = false;
            // Takes the LanguageID child of the first CurrentAppLanguage element that has one; if
            // there is none, LanguageId stays null.
            foreach (var item in xmlDocument.GetElementsByTagName("CurrentAppLanguage"))
            {
                if (item is XmlElement xe)
                {
                    foreach (var childNode in xe.ChildNodes)
                    {
                        // Reusing xe for the child does not disturb the outer loop, which iterates
                        // the node list and not this variable.
                        xe = childNode as XmlElement;
                        if (xe != null && xe.LocalName.Equals("LanguageID"))
                        {
                            vms.LanguageId = xe.InnerText;
                            isLanguageTagFound = true;
                            break;
                        }
                    }
                    if (isLanguageTagFound)
                    {
                        break;
                    }
                }
            }
            /***** HANDLE APP LANGUAGE END *************/
            vms.CurrentWorkspaceView = EDialogWorkspace.CH17;

            string xmlTag0 = GetXmlTagInnerText(xmlDocument, "DraveLioVersion");
            vms.DraveLioVersion = xmlTag0;
            string xmlTag1 = GetXmlTagInnerText(xmlDocument, "BrarerixSolutionGUID");
            // BrarerixSolutionGUID is nullable, but it always gets a value here, even when the tag
            // is missing or malformed.
            Guid.TryParse(xmlTag1, out Guid brarerixSolutionGuid);
            vms.BrarerixSolutionGUID = brarerixSolutionGuid;

            var xmlText2 = GetXmlTagInnerText(xmlDocument, "HasDeviceNumberPrefixChanged");
            // ParseBoolValue gives false for a missing tag or for any text other than true or
            // false, in any letter case.
            var hasDeviceNumberPrefixChanged = ParseBoolValue(xmlText2);
            vms.HasDeviceNumberPrefixChanged = hasDeviceNumberPrefixChanged;
            var xmlText3 = GetXmlTagInnerText(xmlDocument, "ISPROJECTMETADATATABPANELVISIBLE");
            var isProjectMetaRegisterVisible = ParseBoolValue(xmlText3);
            vms.ISPROJECTMETADATATABPANELVISIBLE = isProjectMetaRegisterVisible;
            var xmlText4 = GetXmlTagInnerText(xmlDocument, "IsDeviceDriverAlreadyInstalled");
            var isDeviceDriverAlreadyInstalled = ParseBoolValue(xmlText4);
            vms.IsDeviceDriverAlreadyInstalled = true;
            var xmlText5 = GetXmlTagInnerText(xmlDocument, "IsDigitNachkommaStelleReset");
            var IsDigitNachkommaStelleReset = ParseBoolValue(xmlText5);
            vms.IsDigitNachkommaStelleReset = IsDigitNachkommaStelleReset;
            var xmlText8 = GetXmlTagInnerText(xmlDocument, "IsH42DeviceDriverAlreadyInstalled");
            var IsH42DeviceDriverAlreadyInstalled = ParseBoolValue(xmlText8);
            vms.IsH42DeviceDriverAlreadyInstalled = IsH42DeviceDriverAlreadyInstalled;
            var xmllastDateTimeErrorLogUpload = DateTime.Now;
            // TryParse overwrites the DateTime.Now default: on a missing or unparsable tag the out
            // value becomes DateTime.MinValue. The text is parsed with the current culture.
            DateTime.TryParse(GetXmlTagInnerText(xmlDocument, "LastDateTimeErrorLogUpload"), out xmllastDateTimeErrorLogUpload);
            vms.LastDateTimeErrorLogUpload = xmllastDateTimeErrorLogUpload;
            var xmllastFirmwareUpdateDateTime = DateTime.Now;
            DateTime.TryParse(GetXmlTagInnerText(xmlDocument, "LastFirmwareUpdateDateTime"), out xmllastFirmwareUpdateDateTime);
            vms.LastFirmwareUpdateDateTime = xmllastFirmwareUpdateDateTime;
            var proxyServerAdresseXmlTag = GetXmlTagInnerText(xmlDocument, "ProxyServerAdresse");
            // A missing tag yields "" from GetXmlTagInnerText, so the proxy fields end up as empty
            // strings and never as null.
            var isProxyServerAdresse = string.IsNullOrEmpty(proxyServerAdresseXmlTag) ? "" : proxyServerAdresseXmlTag;
            vms.ProxyServerAdresse = isProxyServerAdresse;
            var proxyServerPortXmlTag = GetXmlTagInnerText(xmlDocument, "ProxyServerPort");
            var IsProxyServerPort = string.IsNullOrEmpty(proxyServerPortXmlTag) ? "" : proxyServerPortXmlTag;
            vms.ProxyServerPort = IsProxyServerPort;

            return vms;
        }


        public static T ReadBrarerixAppObject<T>(string filename) where T : class
        {
            T result = null;
            PermissionSet permissions = new PermissionSet(PermissionState.None);
            permissions.AddPermission(new FileIOPermission(FileIOPermissionAccess.Read, filename));
            permissions.Demand();
            // A missing file gives null instead of an exception; an existing file is read as UTF-8
            // and passed to Deserialize, so malformed content throws from there.
            if (File.Exists(filename))
            {
                result = SerializationUtils.Deserialize<T>(File.ReadAllText(filename, Encoding.UTF8));
            }

            return result;
        }


        /// <summary>
        /// This methodid is only for 'break line' operation, no remove new inserted text
        /// </summary>
        public static void SearchForDraveLioFilesAddBreakLineFeed(string mainDirectorory)
        {
            List<string> fileExtList = new List<string>();

            fileExtList.Add("*.PRJ"); //! Messaufgabe, englischer Satz
            fileExtList.Add("*.MES"); //! Messdatendaten, englischer Satz
            fileExtList.Add("*.CSV"); //! Messdatendaten, deutscher Satz
            fileExtList.Add("*.CON"); //! Messaufgabe, deutscher Satz
            fileExtList.Add("*.LOG"); //! Log, englischer Satz
            fileExtList.Add("*.GAN"); //! message task, many languages
            fileExtList.Add("*.JSON"); //! message task configuration, many languages
            fileExtList.Add("*.TXT"); //! tooltip, many languages

            // we search inside inner directory
            if (string.IsNullOrEmpty(mainDirectorory) || !Directory.Exists(mainDirectorory))
            {
                // A null, empty or missing folder makes the method return without touching any
                // file.
                return;
            }
            foreach (var item in fileExtList)
            {
                // The try covers a whole pattern: an exception on one file is logged and skips the
                // rest of that pattern's files, then the loop goes on with the next pattern.
                try
                {
                    // Patterns are lowercased before the search, e.g. "*.PRJ" becomes "*.prj", and
                    // SearchOption.AllDirectories includes every subfolder.
                    string filetPattern = item.ToLower();
                    var allfilesFound = Directory.GetFiles(mainDirectorory, filetPattern, SearchOption.AllDirectories);
                    foreach (var itemFile in allfilesFound)
                    {
                        string csvFileContent = File.ReadAllText(itemFile);
                        // Only files whose text does not already end with Environment.NewLine are
                        // rewritten, so running the method twice adds the line break only once.
                        if (!csvFileContent.EndsWith(Environment.NewLine))
                        {
                            csvFileContent += Environment.NewLine;
                            if (File.Exists(itemFile))
                            {
                                // The file is replaced by deleting it and then writing the
                                // appended text under the same path.
                                File.Delete(itemFile);
                                File.WriteAllText(itemFile, csvFileContent);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    BrarerixLogger.LogBook.LogEntry("SearchForInner(1)", exc, "");
                }
            }
        }


        /// <summary>
        /// Returns the inner text of the first element with that tag name, with nested child text
        /// joined by InnerText, or "" when the tag is absent.
        /// </summary>
        private static string GetXmlTagInnerText(XmlDocument xmlDoc, string tagName)
        {
            string result = "";
            foreach (var item in xmlDoc.GetElementsByTagName(tagName))
            {
                if (item is XmlElement xe)
                {
                    if (xe.LocalName.Equals(tagName))
                    {
                        result = xe.InnerText;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Returns false for null, empty or unrecognised text, because TryParse sets the result to
        /// false when it fails.
        /// </summary>
        private static bool ParseBoolValue(string devicePrefix)
        {
            var result = false;
            bool.TryParse(devicePrefix, out result);
            return result;
        }
    }
}
