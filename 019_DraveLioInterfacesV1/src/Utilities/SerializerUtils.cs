/*
 * Converts objects to and from JSON and XML using Json.NET, JavaScriptSerializer and the
 * DataContract serializers, and reads the JSON configuration header at the top of measurement
 * files. The main path starts at GetRelatedConfigJsonData, which passes through
 * ExtractJsonConfigMetaData. That method uses GetIndexAtWhichTheFileHeaderBeginn to collect the
 * header text. ExtractJsonConfigData then trims and cleans that text and deserializes it into the
 * subtype chosen by the configuration type, with DeserializeJson repairing the header format
 * first. For .mes and .prj files that lack a uuid, a new one is written back into the file. Grid
 * sizes and special material ids are then made consistent, and MarkMeasurementDataType uses the
 * result to set a charge's measurement mode.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// Many members are extension methods on DataTable, string or object, so they can be called as
    /// instance methods on those types.
    /// </summary>
    public static class SerializerUtils
    {
        // One shared Random: instances made in quick succession share their clock seed and give
        // equal ids.
        private static readonly Random s_random = new Random();

        /// <summary>
        /// Random is not thread-safe, so every draw takes the lock. The id is the decimal text of a
        /// non-negative int, not a GUID, and two calls can return the same value.
        /// </summary>
        private static string NextRandomUuid()
        {
            lock (s_random)
            {
                return s_random.Next().ToString();
            }
        }


        /// <summary>
        /// Rows are compared by value on every column except the first, using Equals on each item.
        /// An empty table returns false.
        /// </summary>
        public static bool ContainDataRowInDataTable(this DataTable table, DataRow row)
        {
            foreach (DataRow r in table.Rows)
            {
                // The first column is skipped, so two rows that differ only there count as equal.
                var i1 = r.ItemArray.Skip(1);
                var i2 = row.ItemArray.Skip(1);
                if (i1.SequenceEqual(i2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The text is repaired first. The settings then mark every deserialization error as
        /// handled, so a bad member is skipped instead of stopping the whole read.
        /// </summary>
        public static T DeserializeJson<T>(string jsonContent)
        {
            jsonContent = CheckAndCorrectFormattedJsonHeader(jsonContent);
            var settings = GetJsonSettings();
            var objnew = JsonConvert.DeserializeObject<T>(jsonContent, settings);
            return objnew;
        }

        /// <summary>
        /// Unlike DeserializeJson, this uses JavaScriptSerializer directly: the header is not
        /// repaired and errors are not swallowed.
        /// </summary>
        public static T DeserializeJsonData<T>(string strPayLoadData)
        {
            JavaScriptSerializer jser = new JavaScriptSerializer();
            return jser.Deserialize<T>(strPayLoadData);
        }
        public static object DeserializeJsonData(Type typeOfObject,string strPayLoadData)
        {
            JavaScriptSerializer jser = new JavaScriptSerializer();
            return jser.Deserialize(strPayLoadData, typeOfObject);
        }

        /// <summary>
        /// The XML text is encoded as UTF-8 into a memory stream and read back with a
        /// DataContractSerializer for T.
        /// </summary>
        public static T DeserializeObjectXmlFormat<T>(string xmlContent)
        {
            using (Stream stream = new MemoryStream())
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xmlContent);
                stream.Write(data, 0, data.Length);
                // The stream must be rewound after writing; otherwise ReadObject would start
                // reading at the end.
                stream.Position = 0;
                DataContractSerializerSettings d = new DataContractSerializerSettings();
                // Unknown elements are not kept in the object's extension data.
                d.IgnoreExtensionDataObject = true;
                DataContractSerializer deserializer = new DataContractSerializer(typeof(T),
                    d);
                return (T)deserializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Same steps as the generic overload, for a type known only at runtime.
        /// </summary>
        public static object DeserializeObjectXmlFormat(Type typeOfObject,string xmlContent)
        {
            using (Stream stream = new MemoryStream())
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xmlContent);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                DataContractSerializerSettings d = new DataContractSerializerSettings();
                d.IgnoreExtensionDataObject = true;

                DataContractSerializer deserializer = new DataContractSerializer(typeOfObject,
                    d);
                object objNew = deserializer.ReadObject(stream);
                return objNew;
            }
        }

        /// <summary>
        /// An instance is created only to get its runtime type, so T needs a public parameterless
        /// constructor or Activator throws. The text is encoded as UTF-16, which the JSON reader
        /// accepts.
        /// </summary>
        public static T DeserializeToJsonString<T>(this string sjson)
        {
            T objnew = default(T);
            Type middleType = typeof(T);
            objnew = (T)Activator.CreateInstance(middleType);
            var js = new DataContractJsonSerializer(objnew.GetType());
            using (MemoryStream ms = new MemoryStream(System.Text.UnicodeEncoding.Unicode.GetBytes(sjson)))
            {
                objnew = (T)js.ReadObject(ms);
            }
            return objnew;
        }

        /// <summary>
        /// Same as DeserializeToJsonString, except the text is encoded as UTF-8.
        /// </summary>
        public static T DeserializeToJsonStringUTF8<T>(this string sjson)
        {
            T objnew = default(T);
            Type middleType = typeof(T);
            objnew = (T)Activator.CreateInstance(middleType);
            var js = new DataContractJsonSerializer(objnew.GetType());
            using (MemoryStream ms = new MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(sjson)))
            {
                objnew = (T)js.ReadObject(ms);
            }
            return objnew;
        }

        /// <summary>
        /// Deserialisiert den Json Header abhängig vom Konfigurationstyp.
        /// </summary>
        /// <param name="typeOfJson"></param>
        /// <param name="jsonPayload"></param>
        /// <returns></returns>
        public static AJsonChargeConfig ExtractJsonConfigData(EChargeConfigType typeOfJson, string jsonPayload)
        {
            AJsonChargeConfig jsonObject = null;
            // The text is cut to its first "{...}" only when it has more than one of each brace.
            jsonPayload = GetJsonDataFromStartAndClosingTag(jsonPayload);
            jsonPayload = RemoveNullString(jsonPayload);
            // The configuration type chooses the concrete subtype; any value not listed falls back
            // to the SD card configuration.
            switch (typeOfJson)
            {
                case EChargeConfigType.SDCARD_CONFIG:
                    {
                        jsonObject = DeserializeJson<JsonSDCardChargeConfig>(jsonPayload);
                        break;
                    }
                case EChargeConfigType.EEPROM_CONFIG:
                    {
                        jsonObject = DeserializeJson<JsonEEPROMChargeConfig>(jsonPayload);
                        break;
                    }
                case EChargeConfigType.LOG_CONFIG:
                    {
                        jsonObject = DeserializeJson<JsonLogChargeConfig>(jsonPayload);
                        break;
                    }
                case EChargeConfigType.GRAPH_CONFIG:
                    {
                        jsonObject = DeserializeJson<JsonGraphChargeConfig>(jsonPayload);
                        break;
                    }
                case EChargeConfigType.BL_BLUE_SERIES:
                    {
                        jsonObject = DeserializeJson<JsonBlueSeriesChargeConfig>(jsonPayload);
                        break;
                    }
                default:
                    {
                        jsonObject = DeserializeJson<JsonSDCardChargeConfig>(jsonPayload);
                        break;
                    }
            }
            // Only grid measurements keep their row and column counts; all other modes have them
            // set to 0.
            if (jsonObject != null && jsonObject.mode != (int)EMeasMode.MESSUNG_GRID)
            {
                jsonObject.columns = 0;
                jsonObject.rows = 0;
            }
            return jsonObject;
        }
        /// <summary>
        /// Überprüfung ob der gegebene Pfad ungültige Zeichen enthält
        /// </summary>
        /// <param name="pGUID"></param>
        /// <returns>
        /// </returns>
        public static bool FilePathHasInvalidChars(string pGUID)
        {
            // Null or empty paths count as having no invalid characters.
            return (!string.IsNullOrEmpty(pGUID) && pGUID.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0);
        }
        /// <summary>
        /// Liefert den absoluten Pfadnamen, der für die XML MetaDaten File zu dieser Ladung nötig ist.
        /// </summary>
        /// <param name="jsonChargeConfig"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public static string GetChargeMetaDataFileNameAbsolut(AJsonChargeConfig jsonChargeConfig, IBrarerixProject project)
        {
            // The whole name, extension included, is upper-cased; for example "ab12.xml" becomes
            // "AB12.XML". The name comes from the GUID property.
            string chargeMetaDataFileName = jsonChargeConfig.GUID + ".xml";
            chargeMetaDataFileName = chargeMetaDataFileName.ToUpper();
            return Path.Combine(project.GetProjectXmlMetaDataDirectoryAbsolut(), chargeMetaDataFileName);
        }
        /// <summary>
        /// Liest die Datei zeilenweise, bis das erste "{" bis "}" Vorkommen gefunden ist,
        /// und meldet den Zeilenindex zurück, an dem der Header endet.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static int GetIndexAtWhichTheFileHeaderBeginn(string filename)
        {
            string val;
            return GetIndexAtWhichTheFileHeaderBeginn(filename, out val);
        }
        public static int GetIndexAtWhichTheFileHeaderBeginn(string filename, out string strConfHeader)
        {
            // A missing file returns -1 with an empty header.
            int index = 0;
            if (!File.Exists(filename))
            {
                strConfHeader = "";
                return -1;
            }
            // The whole file is read once in advance for the fallback below, and then read again
            // line by line.
            List<string> data = System.IO.File.ReadAllText(filename).Split('\n').ToList();
            //Es gibt auch alte Json Header ohne Trennzeichen
            strConfHeader = "";
            string strReadLine = "";
            bool leaveReadLine = false;
            using (StreamReader sr = new StreamReader(filename))
            {
                while ((strReadLine = sr.ReadLine()) != null)
                {
                    strConfHeader += strReadLine;
                    if (strConfHeader.Contains("{") && strConfHeader.Contains("}"))
                    {
                        sr.Close();
                        leaveReadLine = true;
                        break;
                    }
                    index++;
                }
            }
            // The fallback runs when no line completed a braced header. It takes the first line,
            // cuts it at the last comma and adds "}", and the result is 1. For example
            // "mode:2,rows:3,1.5" becomes "mode:2,rows:3}".
            if (!leaveReadLine && data.Count > 0)
            {
                try
                {
                    index = 1;
                    strConfHeader = data[0];
                    int lastIndex2 = strConfHeader.LastIndexOf(",");
                    if (lastIndex2 > 0)
                    {
                        strConfHeader = strConfHeader.Substring(0, lastIndex2);
                        strConfHeader = strConfHeader + "}";
                    }
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("JsonBadFileFormatted(33X)", e);
                }
            }
            // Everything after the first "}" is dropped. If there is no "}", IndexOf gives -1 and
            // the header becomes empty, for example when the fallback found no comma.
            int lastIndex = strConfHeader.IndexOf("}");
            strConfHeader = strConfHeader.Substring(0, lastIndex + 1);
            strConfHeader = strConfHeader.Trim();
            return index;
        }

        /// <summary>
        /// Only text with more than one "{" and more than one "}" is trimmed, to the span from the
        /// first "{" to the first "}": "{a}{b}" gives "{a}". Text with a single pair is returned
        /// unchanged.
        /// </summary>
        public static string GetJsonDataFromStartAndClosingTag(string inJsonObject)
        {
            int startTag = inJsonObject.Count(f => f == '{');//StartTag
            int closingTag = inJsonObject.Count(f => f == '}');//EndTag
            if (startTag > 1 && closingTag > 1)
            {
                var index = inJsonObject.IndexOf("{");
                var end = inJsonObject.IndexOf("}");
                if (index >= 0 && end > index)
                {
                    return inJsonObject.Substring(index, end - index + 1);
                }
            }
            return inJsonObject;
        }
        /// <summary>
        /// Liefert die Metadaten abhängig von der Charge auf Filelevel
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="typeOfJson"></param>
        /// <returns></returns>
        public static AJsonChargeConfig GetRelatedConfigJsonData(string filename, EChargeConfigType typeOfJson)
        {
            // A null or empty name, or a missing file, gives null without reading anything.
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }
            if (!File.Exists(filename))
            {
                return null;
            }
            AJsonChargeConfig chargeConfig = null;
            // The header line index that the call returns is not used here.
            ExtractJsonConfigMetaData(filename, typeOfJson, ref chargeConfig);
            return chargeConfig;
        }
        /// <summary>
        /// Überprüfung auf Mindestlänge des Dateinamens
        /// </summary>
        /// <returns></returns>
        public static bool IsInvalidFileNameLength(string projectFileName)
        {
            if (string.IsNullOrEmpty(projectFileName))
            {
                return true;
            }
            // Only the name without folder or extension is measured: "a.prj" is too short,
            // "ab.prj" is accepted.
            string filename = Path.GetFileNameWithoutExtension(projectFileName);
            if (string.IsNullOrEmpty(filename))
            {
                return true;
            }
            return (filename.Length < 2);
        }

        /// <summary>
        /// Prüft ob eine Material-Id ein spezielles Material (0 oder Int16.MinValue) kennzeichnet
        /// </summary>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public static bool IsSpecialBrarerixMateial(int materialId)
        {
            // Int16.MinValue is -32768; ExtractJsonConfigMetaData maps both values to it.
            return materialId == 0 || materialId == Int16.MinValue;
        }

        /// <summary>
        /// Uses Json.NET's default settings, not the lenient ones from GetJsonSettings.
        /// </summary>
        public static string JsonSerializer<T>(T dataObject)
        {
            return JsonConvert.SerializeObject(dataObject);
        }

        /// <summary>
        /// JavaScriptSerializer returns an object, which is cast to T.
        /// </summary>
        public static T JsonToObject<T>(this string json)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            return (T)js.Deserialize(json, typeof(T));
        }
        /// <summary>
        /// Narrow down the type of Charge.
        /// If Measurement was done LogMode then chargeItem.MessModus = MESSUNG_LOG
        /// else if Measurement was done LIST or GRID mode  then chargeItem.MessModus = MESSUNG_GRID or MESSUNG_LIST
        ///    
        /// </summary>
        /// <param name="chargeConfigType"></param>
        /// <param name="chargeItem"></param>
        /// <param name="fileNameAbsolut"></param>
        public static void MarkMeasurementDataType(EChargeConfigType chargeConfigType, IBrarerixCharge chargeItem,
            string fileNameAbsolut)
        {
            // If the file is missing, the charge is left unchanged.
            if (File.Exists(fileNameAbsolut))
            {

                // Reading the header can also rewrite the file when its uuid is missing.
                var relatedConfig = GetRelatedConfigJsonData(fileNameAbsolut, chargeConfigType);
                bool isLogMode = false;
                bool isListMode = false;
                bool isGridMode = false;
                // Widget-unit measurements are treated as list mode. If the header cannot be read
                // or has another mode, no flag is set and MessModus keeps its value.
                if (relatedConfig != null && relatedConfig.mode == (int)EMeasMode.MESSUNG_LOG)
                {
                    isLogMode = true;
                }
                else if (relatedConfig != null && (relatedConfig.mode == (int)EMeasMode.MESSUNG_LIST || relatedConfig.mode == (int)EMeasMode.MESSUNG_WIDGET_UNITS))
                {
                    isListMode = true;
                }
                else if (relatedConfig != null && relatedConfig.mode == (int)EMeasMode.MESSUNG_GRID)
                {
                    isGridMode = true;
                }
                //LogMode hat Priority vor Listmode hat Priority vor GridMode
                if (isLogMode)
                {
                    chargeItem.MessModus = EMeasMode.MESSUNG_LOG;
                }
                else if (isListMode)
                {
                    chargeItem.MessModus = EMeasMode.MESSUNG_LIST;
                }
                else if (isGridMode)
                {
                    chargeItem.MessModus = EMeasMode.MESSUNG_GRID;
                }
            }
        }
        /// <summary>
        /// Extrahiert den Konfigurationsheader ("{" ... "}") einer Datei ohne die nachfolgenden Daten.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string ReadJsonFileConfigContent(string filename)
        {
            string beginJson = "{";
            string endJson = "}";
            string jsonTxt = File.ReadAllText(filename);
            // Adding the length and then decrementing cancels out, so the start is the first "{".
            // The end moves one past the first "}", so both braces are included: "{a}rest" gives
            // "{a}". The file must contain "{" before "}", or Substring throws.
            int indexBegin = jsonTxt.IndexOf(beginJson) + beginJson.Length;
            int indexEnd = jsonTxt.IndexOf(endJson);
            indexBegin--;
            indexEnd++;
            return jsonTxt.Substring(indexBegin, indexEnd - indexBegin);
        }
        /// <summary>
        /// Nullstrings dürfen im Contentstring nicht vorkommen, 
        /// daher werden sie vor der Deserialisierung entfernt.
        /// </summary>
        /// <param name="jsonPayload"></param>
        /// <returns></returns>
        public static string RemoveNullString(string jsonPayload)
        {
            if (!string.IsNullOrEmpty(jsonPayload))
            {
                // The verbatim string is the two characters backslash and zero as they appear in
                // the text, not the NUL character.
                jsonPayload = jsonPayload.Replace(@"\0", string.Empty);
            }
            return jsonPayload;
        }

        public static bool SerializeAndSaveObjectToJson<T>(string fileNameAbsolut, T jsonConfig)
        {
            // The object is written with Json.NET's default settings. Any existing file is removed
            // before the new text is written, and the method returns true once the write is done.
            string serializerContent = JsonConvert.SerializeObject(jsonConfig);
            if (!string.IsNullOrEmpty(serializerContent))
            {
                if (File.Exists(fileNameAbsolut))
                {
                    File.Delete(fileNameAbsolut);
                }
                File.WriteAllText(fileNameAbsolut, serializerContent);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Format a DataContract Reference
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectToSerialize"></param>
        /// <param name="filename"></param>
        /// <param name="isNameSpace"></param>
        public static void SerializeToXmlObject<T>(T objectToSerialize, string filename, bool isNameSpace = true)
        {
            // When isNameSpace is false, the XML writer is created without namespace support.
            using (StringWriter stringWriter = new System.IO.StringWriter())
            using (var writer = new System.Xml.XmlTextWriter(stringWriter)
            {
                Formatting = System.Xml.Formatting.Indented
                ,
                Namespaces = isNameSpace
            })
            {
                new DataContractSerializer(typeof(T)).WriteObject(writer, objectToSerialize);
                string content = stringWriter.GetStringBuilder().ToString();
                // A null or empty file name still serializes the object, but nothing is written.
                if (filename != null && "" != filename)
                {
                    File.WriteAllText(filename, content);
                }
            }
        }
        /// <summary>
        /// Serialisiert ein DataContract Objekt als eingerücktes XML.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static string SerializeXmlObject<T>(T objectToSerialize)
        {
            using (StringWriter stringWriter = new System.IO.StringWriter())
            using (var writer = new System.Xml.XmlTextWriter(stringWriter)
            {
                Formatting = System.Xml.Formatting.Indented
            })
            {
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(T));
                try
                {
                    // Errors are logged and then passed to the caller.
                    dataContractSerializer.WriteObject(writer, objectToSerialize);
                    return stringWriter.GetStringBuilder().ToString();
                }
                catch (Exception exc)
                {
                    BrarerixLogger.LogBook.LogEntry("SerializeXmlObject(1)", exc);
                    throw exc;
                }
            }
        }

        public static string ToJSON(this object obj)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(obj);
        }

        /// <summary>
        /// RecursionLimit sets how deep nested objects may go during serialization.
        /// </summary>
        public static string ToJSON(this object instance, int recursionDepth)
        {
            var oSerializer = new JavaScriptSerializer();
            oSerializer.RecursionLimit = recursionDepth;
            return oSerializer.Serialize(instance);
        }

        public static string ToJsonString<T>(this T data)
        {
            // The serializer is built for the static type T, not the runtime type of data.
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, data);
                // The bytes that DataContractJsonSerializer writes are UTF-8 and are decoded as
                // UTF-8.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// The table must have a "columnIndex" column. Rows are numbered from 1 in their current
        /// order: three rows get 1, 2 and 3.
        /// </summary>
        public static void UpdateDataRowIndex(this DataTable table)
        {
            int counter = 0;
            foreach (DataRow row in table.Rows)
            {
                row["columnIndex"] = ++counter;
            }
        }
        /// <summary>
        /// Aktualisiert die Projektuuid nachträglich
        /// </summary>
        /// <param name="projectFileName"></param>
        /// <param name="jsonProject"></param>
        public static void UpdateMissingUUIDProperties(string projectFileName, AJSONProject jsonProject)
        {
            // A null project is ignored.
            if (jsonProject == null)
            {
                return;
            }
            try
            {
                string extension = Path.GetExtension(projectFileName);
                // Only .prj files with an empty uuid are updated; the extension is compared in
                // lower case, so ".PRJ" also matches.
                if (string.IsNullOrEmpty(jsonProject.uuid) && extension.ToLower().Equals(".prj"))
                {
                    jsonProject.uuid = NextRandomUuid();
                    var serializedJson = SerializerUtils.JsonSerializer(jsonProject);
                    // The whole file is replaced by the serialized project alone, so anything
                    // after the JSON in the old file is lost. The new text is written beside the
                    // file first, so a failed write leaves the file as it was.
                    File.WriteAllText(projectFileName + ".tmp", serializedJson);
                    // File.Replace needs an existing target, so a missing file gets the temporary
                    // file moved into its place instead.
                    if (File.Exists(projectFileName))
                    {
                        File.Replace(projectFileName + ".tmp", projectFileName, null);
                    }
                    else
                    {
                        File.Move(projectFileName + ".tmp", projectFileName);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, including a failed write or replace, is only logged.
                BrarerixLogger.LogBook.LogEntry("UpdateMissingUUIDProperties(Toobar101)", exc);
            }

        }

        /// <summary>
        /// Repairs header text so Json.NET can read it: all newlines and every "} " are removed,
        /// and missing braces are added. For example "\"mode\":1,\"rows\":2,1.5" gets "{" in front,
        /// is cut at its last comma and gets "}" appended, giving "{\"mode\":1,\"rows\":2}".
        /// </summary>
        private static string CheckAndCorrectFormattedJsonHeader(string jsonContent)
        {
            if (string.IsNullOrEmpty(jsonContent))
            {
                // Null or empty input becomes the empty string.
                return "";
            }
            if (jsonContent.Contains("\n"))
            {
                jsonContent = jsonContent.Replace("\n", "");
            }
            if (jsonContent.Contains("} "))
            {
                jsonContent = jsonContent.Replace("} ", "}");
            }
            if (!jsonContent.Contains("{"))
            {
                jsonContent = "{" + jsonContent;
            }
            if (!jsonContent.Contains("}"))
            {
                int lastIndex = jsonContent.LastIndexOf(",");
                if (lastIndex > 0 && lastIndex < jsonContent.Length)
                {
                    jsonContent = jsonContent.Substring(0, lastIndex);
                }
                jsonContent += "}";
            }
            return jsonContent;
        }
        /// <summary>
        /// Liest den Json Header einer Datei als Metadaten einer Ladung ein.
        /// 
        /// Fehlt bei MES- oder PRJ-Dateien die uuid, wird sie ergänzt und die Datei neu geschrieben.
        /// Spezielle Material-Ids werden auf Int16.MinValue gesetzt.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="typeOfJson"></param>
        /// <param name="chargeConfig"></param>
        /// <returns></returns>
        private static int ExtractJsonConfigMetaData(string filename, EChargeConfigType typeOfJson, ref AJsonChargeConfig chargeConfig)
        {
            // Returns the header line index; GetRelatedConfigJsonData does not use it.
            int index = GetIndexAtWhichTheFileHeaderBeginn(filename, out string strHeader);
            // An empty header leaves chargeConfig as the caller passed it.
            if (!string.IsNullOrEmpty(strHeader))
            {
                chargeConfig = ExtractJsonConfigData(typeOfJson, strHeader);
                if (chargeConfig == null)
                {
                    return index;
                }
                try
                {
                    string extension = Path.GetExtension(filename);
                    // Only .mes and .prj files are rewritten with a new uuid; the extension check
                    // ignores case.
                    bool isCompatibleToBeConvertedExtension = (extension.ToLower().Equals(".mes") || extension.ToLower().Equals(".prj"));
                    if ((chargeConfig != null && string.IsNullOrEmpty(chargeConfig.uuid)) && isCompatibleToBeConvertedExtension)
                    {
                        //Add missing Guid to the system
                        chargeConfig.uuid = NextRandomUuid();
                        string serializedJson = SerializerUtils.JsonSerializer(chargeConfig);
                        if (File.Exists(filename) && isCompatibleToBeConvertedExtension)
                        {
                            // Only the header is replaced; the data after it is kept. The new text
                            // is written beside the file first, so a failed write leaves the file as
                            // it was.
                            string fileContent = File.ReadAllText(filename);
                            int headerEnd = fileContent.IndexOf("}");
                            int firstLineEnd = fileContent.IndexOf('\n');
                            // The kept data is everything after the first "}" if the file has
                            // braces. Otherwise it starts at the first newline, which is included,
                            // or is empty. For example "{...}\n1;2;3" is written back as the new
                            // header followed by "\n1;2;3".
                            string remainder = (fileContent.Contains("{") && headerEnd >= 0) ? fileContent.Substring(headerEnd + 1) : (firstLineEnd >= 0 ? fileContent.Substring(firstLineEnd) : "");
                            File.WriteAllText(filename + ".tmp", serializedJson + remainder);
                            File.Replace(filename + ".tmp", filename, null);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A failure while adding the uuid is logged, and the steps below still run on
                    // the configuration that was read.
                    BrarerixLogger.LogBook.LogEntry("HelperGetJsonHeaderTyp(33X)", exc);
                }
                // Only grid mode keeps its row and column counts.
                if (chargeConfig.mode != (int)EMeasMode.MESSUNG_GRID)
                {
                    chargeConfig.columns = 0;
                    chargeConfig.rows = 0;
                }
                // Ids 0 and Int16.MinValue are both stored as Int16.MinValue, so later code only
                // needs to check for one marker value.
                chargeConfig.matIDL0 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDL0) ? Int16.MinValue : chargeConfig.matIDL0;
                chargeConfig.matIDL1 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDL1) ? Int16.MinValue : chargeConfig.matIDL1;
                chargeConfig.matIDL2 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDL2) ? Int16.MinValue : chargeConfig.matIDL2;
                chargeConfig.matIDL3 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDL3) ? Int16.MinValue : chargeConfig.matIDL3;
                chargeConfig.matIDL4 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDL4) ? Int16.MinValue : chargeConfig.matIDL4;

                chargeConfig.matIDR0 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDR0) ? Int16.MinValue : chargeConfig.matIDR0;
                chargeConfig.matIDR1 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDR1) ? Int16.MinValue : chargeConfig.matIDR1;
                chargeConfig.matIDR2 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDR2) ? Int16.MinValue : chargeConfig.matIDR2;
                chargeConfig.matIDR3 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDR3) ? Int16.MinValue : chargeConfig.matIDR3;
                chargeConfig.matIDR4 = SerializerUtils.IsSpecialBrarerixMateial(chargeConfig.matIDR4) ? Int16.MinValue : chargeConfig.matIDR4;
            }
            return index;

        }

        /// <summary>
        /// The result starts at the first "{" and stops just before the first "}": "x{a}" gives
        /// "{a". Text without that order of braces is returned unchanged.
        /// </summary>
        private static string GetExtractedJsonImageConfig(string jsonExisting)
        {
            if (string.IsNullOrEmpty(jsonExisting))
            {
                return jsonExisting;
            }
            int start = jsonExisting.IndexOf("{");
            int end = jsonExisting.IndexOf("}");
            if ((start < end) && (start >= 0) && (end >= 0))
            {
                // The second Substring argument is a length, so it is taken from start to the
                // first "}".
                jsonExisting = jsonExisting.Substring(start, end - start);
            }
            return jsonExisting;
        }
  
        /// <summary>
        /// Every deserialization error is marked as handled, so Json.NET skips the failing member
        /// and goes on instead of throwing. Dates are read through IsoDateTimeConverter.
        /// </summary>
        private static JsonSerializerSettings GetJsonSettings()
        {
            var errors = new List<string>();
            return new JsonSerializerSettings()
            {
                Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
            {
                errors.Add(args.ErrorContext.Error.Message);
                args.ErrorContext.Handled = true;
            },
                Converters = { new IsoDateTimeConverter() }
            };
        }
    }
}
