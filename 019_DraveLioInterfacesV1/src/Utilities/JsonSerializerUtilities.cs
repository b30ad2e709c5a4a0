using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Web.Script.Serialization;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.JSON;
using System.Text;
using DraveLio.Interfaces.V1.Utilities;
using System.Linq;
using DraveLio.Interfaces.V1.Enums;
using Newtonsoft.Json;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.BrarerixServices;

namespace DraveLio.Interfaces.V1.Utilities {
    /// <summary>
	/// Description of JsonSerializerUtilities.
	/// </summary>
	public static class JsonSerializerUtilities {
        // One shared Random: instances made in quick succession share their clock seed and give
        // equal ids.
        private static readonly Random s_random = new Random();

        private static string NextRandomUuid()
        {
            lock (s_random)
            {
                return s_random.Next().ToString();
            }
        }

        #region project

        /// <summary>
        /// Gets the charge meta data file name absolute.
        /// </summary>
        /// <param name="reposityPath">The reposity path.</param>
        /// <param name="jsonChargeConfig">The json charge configuration.</param>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public static string GetChargeMetaDataFileNameAbsolut(RepositoryPath reposityPath, AJsonChargeConfig jsonChargeConfig, IProject project) {
            // The GUID plus ".xml" is upper-cased as a whole, e.g. GUID "ab12" gives "AB12.XML",
            // placed in the project's metadata directory.
            var xmlFileName = jsonChargeConfig.GUID + ".xml";
            xmlFileName = xmlFileName.ToUpper();

            string chargeMetaDataFileName =  System.IO.Path.Combine(project.GetCurrentProjectMetaDataDirectoryAbsolut(reposityPath), xmlFileName);
            return chargeMetaDataFileName;
        }

        #endregion
        #region serializers

        /// <summary>
        /// Jsons the serialize.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public static string ToJSON(this object obj) {
            // Uses JavaScriptSerializer with its default recursion limit; the overload below takes
            // an explicit limit.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(obj);
        }

        /// <summary>
        /// helper method for "fine" object serialization to json
        /// </summary>
        /// <param name="data">object to serialize</param>
        /// <returns>json string</returns>
        public static string ToJsonString<T>(this T data) {
            // The serializer is built for the static type T, not the runtime type of data, so T
            // decides which members are written.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

            using (MemoryStream ms = new MemoryStream()) {
                serializer.WriteObject(ms, data);
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }


        /// <summary>
        /// Jsons the deserialize.
        /// </summary>
        /// <param name="jsonContent">Content of the json.</param>
        /// <returns></returns>
        public static T JSONDeserialize<T>(string jsonContent) {
            // The header is repaired first, so text with line breaks or missing braces can still
            // parse.
            jsonContent = CheckAndCorrectFormattedJsonHeader(jsonContent);
            List<string> errors = new List<string>();

            // Each member error is marked handled, so a bad value is skipped and deserialization
            // goes on instead of throwing. Dates are read through IsoDateTimeConverter.
            JsonSerializerSettings settings = new JsonSerializerSettings {
                Error = (sender, args) => {
                    errors.Add(args.ErrorContext.Error.Message);
                    args.ErrorContext.Handled = true;
                },
                Converters = { new Newtonsoft.Json.Converters.IsoDateTimeConverter() }
            };
            var classData = JsonConvert.DeserializeObject<T>(jsonContent, settings);
            return classData;
        }

        /// <summary>
		/// < /*version < 1.8.9*/>
		/// </summary> projectFileName
        /// extension fpr json projetcts or mes charges :from < version 1.8.9
		/// datafile have no UUID proerpty it was added in further version of this app
		/// </summary> jsonProject
        public static void UpdateMissingUUIDProperties(string projectFileName, AJSONProject jsonProject) {
            // A null project is ignored. The file is rewritten only when uuid is empty and the
            // extension is .prj, in any letter case.
            if (jsonProject == null) {
                return;
            }
            try {
                var fileExential = Path.GetExtension(projectFileName);
                if (string.IsNullOrEmpty(jsonProject.uuid) && fileExential.ToLower().Equals(".prj")) {
                    // The new uuid is a non-negative random int written as decimal text.
                    jsonProject.uuid = NextRandomUuid();
                    var temp = JsonSerializerUtilities.SerializeJsonData<AJSONProject>(jsonProject);
                    // The file is replaced whole by the serialized project object. The new text is
                    // written beside the file first, so a failed write leaves the file as it was.
                    File.WriteAllText(projectFileName + ".tmp", temp);
                    if (File.Exists(projectFileName)) {
                        File.Replace(projectFileName + ".tmp", projectFileName, null);
                    } else {
                        File.Move(projectFileName + ".tmp", projectFileName);
                    }

                }
            } catch (Exception exc) {
                // Any failure here, including IO errors, is logged and not rethrown.
                AppDataContext.LogBook.LogEntry("UpdateMissingUUIDProperties(Toobar101)", exc, "");
            }
        }


        /// <summary>
        /// checks the and correct formatted JSON header.
        /// </summary>
        /// <param name="jsonContent">Content of the json.</param>
        /// <returns></returns>
        private static string CheckAndCorrectFormattedJsonHeader(string jsonContent) {
            // Null or empty input becomes "". All line breaks are removed, even inside string
            // values. "} " becomes "}". A "{" is added when none exists. With no "}", the text is
            // cut at its last comma and "}" is appended; e.g. "a":1,"b": becomes {"a":1}.
            if (string.IsNullOrEmpty(jsonContent)) {
                return "";
            }
            if (jsonContent.Contains("\n")) jsonContent = jsonContent.Replace("\n", "");
            if (jsonContent.Contains("} ")) jsonContent = jsonContent.Replace("} ", "}");
            if (jsonContent.IndexOf("{", System.StringComparison.Ordinal) == -1) {
                jsonContent = "{" + jsonContent;
            }
            if (jsonContent.IndexOf("}", System.StringComparison.Ordinal) == -1) {
                var pos = jsonContent.LastIndexOf(",");
                if ((pos > 0) && (pos < jsonContent.Length)) {
                    jsonContent = jsonContent.Substring(0, pos);
                }
                jsonContent = jsonContent + "}";
            }
            return jsonContent;
        }


        /// <summary>
        /// Determines whether [is invalid file name length] [the specified project file name].
        /// </summary>
        /// <param name="projectFileName">Name of the project file.</param>
        /// <returns></returns>
        public static bool IsInvalidFileNameLength(string projectFileName) {
            // Only the name without extension counts. Null, empty and one-character names are
            // invalid; e.g. "a.prj" is invalid and "ab.prj" is valid.
            var fileName = Path.GetFileNameWithoutExtension(projectFileName);
            if (string.IsNullOrEmpty(fileName)) {
                return true;
            }
            return fileName.Length < 2;
        }
        /// <summary>
        /// Serializes the json data.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataObject">The data object.</param>
        /// <returns></returns>
        public static string SerializeJsonData<T>(T dataObject) {
            // Written with Newtonsoft.Json default settings; DeserializeJsonData below reads with
            // JavaScriptSerializer, a different library.
            string strMessageData = JsonConvert.SerializeObject(dataObject);
            return strMessageData;
        }
        /// <summary>
        /// Deserializes the json data.
        /// </summary>
        /// <param name="strPayLoadData">The string pay load data.</param>
        /// <returns>responseData</returns>
        public static T DeserializeJsonData<T>(string strPayLoadData) {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            T responseData = serializer.Deserialize<T>(strPayLoadData);
            return responseData;
        }

        /// <summary>
        /// Deserializes the object XML format.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlContent">Content of the XML.</param>
        /// <returns></returns>
        public static T DeserializeObjectXmlFormat<T>(string xmlContent) {
            // The content is encoded as UTF-8 into a stream that must be rewound before ReadObject
            // reads it.
            using (Stream stream = new MemoryStream()) {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xmlContent);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                // Unknown elements are not kept as extension data, so writing the object again
                // drops them.
                var settings = new DataContractSerializerSettings { IgnoreExtensionDataObject = true };

                var serializer = new DataContractSerializer(typeof(T), settings);
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Jsons the content.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sjson">The sjson.</param>
        /// <returns></returns>
        public static T DeserializeToJsonString<T>(this String sjson) {
            // T needs a public parameterless constructor. The created instance is used only for
            // its runtime type.
            T obj = (T)Activator.CreateInstance(typeof(T));

            // The text is passed as UTF-16 bytes; DeserializeToJsonStringUTF8 differs only in
            // using UTF-8.
            using (MemoryStream ms = new MemoryStream(
                               System.Text.Encoding.Unicode.GetBytes(sjson))) {
                var serializer = new DataContractJsonSerializer(obj.GetType());
                return (T)serializer.ReadObject((ms));
            }
        }

        /// <summary>
        /// Jsons the data serialize & write file.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sjson">The sjson.</param>
        /// <returns></returns>
        public static T DeserializeToJsonStringUTF8<T>(this String sjson) {
            T obj = (T)Activator.CreateInstance(typeof(T));
            using (MemoryStream ms = new MemoryStream(
                               System.Text.Encoding.UTF8.GetBytes(sjson))) {
                var serializer = new DataContractJsonSerializer(obj.GetType());

                var temp = (T)serializer.ReadObject((ms));
                return temp;
            }
        }

        /// <summary>
        /// Serializes the XML object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <returns></returns>
        public static string SerializeXmlObject<T>(T objectToSerialize) {
            using (StringWriter sww = new StringWriter()) {
                using (XmlTextWriter writer = new XmlTextWriter(sww) { Formatting = System.Xml.Formatting.Indented }) {
                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(writer, objectToSerialize);
                    return sww.GetStringBuilder().ToString();
                }
            }
        }
        /// <summary>
        /// Files the path has invalid chars.
        /// </summary>
        /// <param name="pGUID">The p GUID.</param>
        /// <returns></returns>
        public static bool FilePathHasInvalidChars(string pGUID) {
            // Null or empty counts as having no invalid characters.
            return (!string.IsNullOrEmpty(pGUID) && pGUID.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0);
        }
        /// <summary>
        /// Serializes to XML object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <param name="filename">The filename.</param>
        public static void SerializeToXmlObject<T>(T objectToSerialize, string filename) {
            using (StringWriter sww = new StringWriter()) {
                using (XmlTextWriter writer = new XmlTextWriter(sww) { Formatting = System.Xml.Formatting.Indented }) {
                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(writer, objectToSerialize);
                    var result = sww.GetStringBuilder().ToString();
                    // When filename is null or empty the XML is still built, but nothing is
                    // written.
                    if (filename != null && filename != "") File.WriteAllText(filename, result);
                }
            }
        }

        /// <summary>
        /// Converts Json string to Object
        /// </summary>
        public static T JsonToObject<T>(this string json) {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return (T)serializer.Deserialize(json, typeof(T));
        }

        /// <summary>
        /// Converts object to Json string
        /// </summary>
        public static string ToJSON(this object instance, int recursionDepth) {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Serialize throws when the object graph nests deeper than recursionDepth.
            serializer.RecursionLimit = recursionDepth;
            return serializer.Serialize(instance);
        }

        /// <summary>
        /// Gets the related configuration json data.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="typeOfJson">The type of json.</param>
        /// <returns></returns>
        public static AJsonChargeConfig GetRelatedConfigJsonData(string filename, EChargeConfigType typeOfJson) {
            // Returns null for an empty name or a missing file. It also returns null when the file
            // header is empty.
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }
            if (!File.Exists(filename))
            {
                return null;
            }
            AJsonChargeConfig chargeConfig = null;
            ExtractJsonConfigMetaData(filename, typeOfJson, ref chargeConfig);
            return chargeConfig;
        }

        /// <summary>
        /// configuration json must be the first file entry
        /// </summary>
        /// <param name="filename">filename</param>
        /// <param name="typeOfJson">type of chargeConfig</param>
        /// <param name="chargeConfig">chargeConfig</param>
        /// <returns>index at which the file header record beginn</returns>
        private static int ExtractJsonConfigMetaData(string filename, EChargeConfigType typeOfJson, ref AJsonChargeConfig chargeConfig) {
            int pos;
            string strConfHeader;
            // pos comes from the registered IBrarerixApplicationChargeExtractor. The header is
            // parsed only when its text is non-empty.
            pos = GetIndexAtWhichTheFileHeaderBeginn(filename, out strConfHeader);
            if (!string.IsNullOrEmpty(strConfHeader)) {
                chargeConfig = ExtractJsonConfigData(typeOfJson, strConfHeader);
                try {
                    var fileExential = Path.GetExtension(filename);
                    // A missing uuid is filled in only for .mes and .prj files, matched in any
                    // case. Errors are logged, and the cleanup below still runs.
                    var isProjectOrMesFile = fileExential.ToLower().Equals(".mes") || fileExential.ToLower().Equals(".prj");
                    if (chargeConfig != null && string.IsNullOrEmpty(chargeConfig.uuid) && isProjectOrMesFile) {
                        chargeConfig.uuid = NextRandomUuid();
                        var temp = JsonSerializerUtilities.SerializeJsonData<AJsonChargeConfig>(chargeConfig);
                        if (File.Exists(filename) && isProjectOrMesFile) {
                            // Only the header is replaced; the data after it is kept. The new text
                            // is written beside the file first, so a failed write leaves the file as
                            // it was.
                            string fileContent = File.ReadAllText(filename);
                            int headerEnd = fileContent.IndexOf("}");
                            int firstLineEnd = fileContent.IndexOf('\n');
                            string remainder = (fileContent.Contains("{") && headerEnd >= 0) ? fileContent.Substring(headerEnd + 1) : (firstLineEnd >= 0 ? fileContent.Substring(firstLineEnd) : "");
                            File.WriteAllText(filename + ".tmp", temp + remainder);
                            File.Replace(filename + ".tmp", filename, null);
                        }
                    }
                } catch (Exception exc) {
                    AppDataContext.LogBook.LogEntry("HelperGetJsonHeaderTyp(33X)", exc, "");
                }
                if (chargeConfig == null) {
                    return pos;
                }
                // Rows and columns only apply in grid mode, so every other mode gets 0 for both.
                if (chargeConfig.mode != (int)EMeasMode.MESSUNG_GRID) {
                    chargeConfig.columns = 0;
                    chargeConfig.rows = 0;
                }

                // Both 0 and short.MinValue mark a special material, so both are folded into
                // short.MinValue and later code checks one value. E.g. 0 becomes -32768, 12 stays
                // 12.
                chargeConfig.matIDL0 = IsSpecialBrarerixMateial(chargeConfig.matIDL0) ? short.MinValue : chargeConfig.matIDL0;
                chargeConfig.matIDL1 = IsSpecialBrarerixMateial(chargeConfig.matIDL1) ? short.MinValue : chargeConfig.matIDL1;
                chargeConfig.matIDL2 = IsSpecialBrarerixMateial(chargeConfig.matIDL2) ? short.MinValue : chargeConfig.matIDL2;
                chargeConfig.matIDL3 = IsSpecialBrarerixMateial(chargeConfig.matIDL3) ? short.MinValue : chargeConfig.matIDL3;
                chargeConfig.matIDL4 = IsSpecialBrarerixMateial(chargeConfig.matIDL4) ? short.MinValue : chargeConfig.matIDL4;

                chargeConfig.matIDR0 = IsSpecialBrarerixMateial(chargeConfig.matIDR0) ? short.MinValue : chargeConfig.matIDR0;
                chargeConfig.matIDR1 = IsSpecialBrarerixMateial(chargeConfig.matIDR1) ? short.MinValue : chargeConfig.matIDR1;
                chargeConfig.matIDR2 = IsSpecialBrarerixMateial(chargeConfig.matIDR2) ? short.MinValue : chargeConfig.matIDR2;
                chargeConfig.matIDR3 = IsSpecialBrarerixMateial(chargeConfig.matIDR3) ? short.MinValue : chargeConfig.matIDR3;
                chargeConfig.matIDR4 = IsSpecialBrarerixMateial(chargeConfig.matIDR4) ? short.MinValue : chargeConfig.matIDR4;
            }
            return pos;
        }

        /// <summary>
        /// Extracts the json configuration data.
        /// </summary>
        /// <param name="typeOfJson">The type of json.</param>
        /// <param name="strConfHeader">The string configuration header.</param>
        /// <returns></returns>
        public static AJsonChargeConfig ExtractJsonConfigData(EChargeConfigType typeOfJson, string strConfHeader) {
            AJsonChargeConfig chargeConfig = null;
            // The header is trimmed to its first JSON object before it is parsed.
            strConfHeader = JsonSerializerUtilities.GetJsonDataFromStartAndClosingTag(strConfHeader);

            if (typeOfJson == EChargeConfigType.LOG_CONFIG) {
                chargeConfig = JsonSerializerUtilities.JSONDeserialize<JsonLogChargeConfig>(strConfHeader);
            }

            // GRAPH, SDCARD, EEPROM and H42 each map to their own config class. Any type not named
            // in this chain falls back to the SD card layout.
            else if (typeOfJson == EChargeConfigType.GRAPH_CONFIG) {
                chargeConfig = JsonSerializerUtilities.JSONDeserialize<JsonGraphChargeConfig>(strConfHeader);
            }
            else if (typeOfJson == EChargeConfigType.SDCARD_CONFIG) {
                chargeConfig = JsonSerializerUtilities.JSONDeserialize<JsonSDCardChargeConfig>(strConfHeader);
            }
            else if (typeOfJson == EChargeConfigType.EEPROM_CONFIG) {
                chargeConfig = JsonSerializerUtilities.JSONDeserialize<JsonEEPROMChargeConfig>(strConfHeader);
            }
            else if (typeOfJson == EChargeConfigType.H42_CONFIG) {
                chargeConfig = JsonSerializerUtilities.JSONDeserialize<JsonH42ChargeConfig>(strConfHeader);
            }else {
                chargeConfig = JsonSerializerUtilities.JSONDeserialize<JsonSDCardChargeConfig>(strConfHeader);
            }
            // Same grid-only rule as the caller; a null result is returned unchanged.
            if (chargeConfig != null && chargeConfig.mode != (int)EMeasMode.MESSUNG_GRID) {
                chargeConfig.columns = 0;
                chargeConfig.rows = 0;
            }

            return chargeConfig;
        }

        /// <summary>
        /// Determines whether [is special brarerix material] [the specified material identifier].
        /// </summary>
        /// <param name="materialId">The material identifier.</param>
        /// <returns></returns>
        public static bool IsSpecialBrarerixMateial(int materialId) {
            bool isMaterialSpecial = false;
            // Exactly two values count as special: 0 and -32768.
            isMaterialSpecial = (materialId == 0) || (materialId == short.MinValue);
            return isMaterialSpecial;
        }

        /// <summary>
        /// Marks the type of the measurement data.
        /// </summary>
        /// <param name="typeOfJson">The type of json.</param>
        /// <param name="chargeItem">The charge item.</param>
        /// <param name="fileNameAbsolut">The filename.</param>
        /// <returns></returns>
        public static void MarkMeasurementDataType(EChargeConfigType typeOfJson, IBrarerixCharge chargeItem,
            string fileNameAbsolut) {
            // MessModus stays unchanged when the file is missing, the config is null, or the mode
            // is not LOG, LIST, GRAPH or GRID.
            if (File.Exists(fileNameAbsolut)) {
                var chargeConfig = GetRelatedConfigJsonData(fileNameAbsolut, typeOfJson);
                var isLogGraphBuffer = chargeConfig != null && chargeConfig.mode == (int)EMeasMode.MESSUNG_LOG ? 1 : 0;
                // GRAPH mode is recorded as MESSUNG_LIST.
                var isListBuffer = chargeConfig != null && (chargeConfig.mode == (int)EMeasMode.MESSUNG_LIST ||
                                                            chargeConfig.mode == (int)EMeasMode.MESSUNG_GRAPH)
                    ? 1
                    : 0;
                var isGridBuffer = chargeConfig != null && chargeConfig.mode == (int)EMeasMode.MESSUNG_GRID ? 1 : 0;
                var isLogGraphMess = isLogGraphBuffer == 1;
                var isListMess = isListBuffer == 1;
                var isGridMess = isGridBuffer == 1;
                if (isLogGraphMess) {
                    chargeItem.MessModus = EMeasMode.MESSUNG_LOG;
                } else if (isListMess) {
                    chargeItem.MessModus = EMeasMode.MESSUNG_LIST;
                } else if (isGridMess) {
                    chargeItem.MessModus = EMeasMode.MESSUNG_GRID;
                }
            }
        }

        /// <summary>
        /// Gets the index at which the file header beginn.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="strConfHeader">The string conf header.</param>
        /// <returns></returns>
        public static int GetIndexAtWhichTheFileHeaderBeginn(string filename, out string strConfHeader) {
            // The extractor is resolved from the kernel on every call, and Ninject throws if no
            // binding for it is loaded.
            return DialogIoc.Instance.Resolve<IBrarerixApplicationChargeExtractor>().GetIndexAtWhichTheFileHeaderBeginn(filename, out strConfHeader);
        }

        /// <summary>
        /// Gets the index at which the file header beginn.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public static int GetIndexAtWhichTheFileHeaderBeginn(string filename) {
            string strConfHeader;
            // Same lookup as above; the header text is discarded.
            return DialogIoc.Instance.Resolve<IBrarerixApplicationChargeExtractor>().GetIndexAtWhichTheFileHeaderBeginn(filename, out strConfHeader);
        }

        /// <summary>
        /// Gets the json data from start and closing tag.
        /// </summary>
        /// <param name="inJsonObject">The in json object.</param>
        /// <returns></returns>
        public static string GetJsonDataFromStartAndClosingTag(string inJsonObject) {
            // The text is cut to its first object only when it holds more than one '{' and more
            // than one '}'; e.g. {a}{b} becomes {a}. A single object passes through unchanged.
            var openedCurlyBrasescount = inJsonObject.Where(f => f == '{').Count();
            var closedCurlyBrasescount = inJsonObject.Where(f => f == '}').Count();
            if (openedCurlyBrasescount > 1 && closedCurlyBrasescount > 1) {
                var headerBeginn = inJsonObject.IndexOf("{");
                var headerClosed = inJsonObject.IndexOf("}");
                inJsonObject = inJsonObject.Substring(headerBeginn, headerClosed - headerBeginn + 1);
            }
            return inJsonObject;
        }

        /// <summary>
        /// serialize and save the json data to the file system
        /// </summary>
        /// <param name="fileNameAbsolut">absolute path of the target file</param>
        /// <param name="jsonConfig">data to serialize</param>
        public static bool SerializeAndSaveObjectToJsonFormat<T>(string fileNameAbsolut, T jsonConfig) {
            string jsonSerial = JsonSerializerUtilities.SerializeJsonData<T>(jsonConfig);
            // Returns false only when serialization yields empty text. Any existing file is
            // deleted before the new text is written.
            if (!string.IsNullOrEmpty(jsonSerial)) {
                if (File.Exists(fileNameAbsolut)) {
                    File.Delete(fileNameAbsolut);
                }
                File.WriteAllText(fileNameAbsolut, jsonSerial);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the extracted json image configuration. unrapped the json config object first 
        /// </summary>
        /// <param name="jsonExisting">The json existing.</param>
        /// <returns></returns>
        private static string GetExtractedJsonImageConfig(string jsonExisting) {
            // Null or empty input is returned as is. So is text where no '{' comes before the
            // first '}'.
            if (string.IsNullOrEmpty(jsonExisting)) {
                return jsonExisting;
            }
            var openedBlockpont = jsonExisting.IndexOf("{");
            var closedBlocPoint = jsonExisting.IndexOf("}");
            if (closedBlocPoint > openedBlockpont && openedBlockpont >= 0 && closedBlocPoint >= 0) {
                jsonExisting = jsonExisting.Substring(openedBlockpont, closedBlocPoint - openedBlockpont);
            }
            return jsonExisting;
        }

        #endregion
    }
}
