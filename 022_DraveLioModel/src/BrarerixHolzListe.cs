/*
 * Loads the material catalogue once from an embedded XML resource, keeps it in static observable
 * collections and answers lookups against it. LoadBrarerixMaterials is the one loader. It
 * deserializes the resource with this class as XML root, fills the master list, applies translated
 * names from a language text resource, and splits the master list into wood and construction lists
 * by measuring-object group. Most public methods call LoadXmlDataSavedResources first, which only
 * rebuilds while the master field is null, so the caches are shared state for the whole process.
 * Other helpers read the column captions of charge data to pick material id ranges per sensor
 * type, and they return clones so that callers' edits stay out of the caches.
 */
#region Using nameSpaces

using DraveLio.Model.MessDaten;
using DraveLio.Model.Properties;
using DraveLio.Model.Sensors;
using DraveLio.Model.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;

using System;
using System.Text;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;


#endregion Using nameSpaces

namespace DraveLio.Model
{
    /// <summary>
    /// Instances serve only as the deserialization target: the resource's root element becomes this
    /// object and each "Material" child becomes an entry of Steps. Every other member of the class
    /// is static.
    /// </summary>
    [XmlRoot("Material-Set")]
    public class BrarerixHolzListe
    {
        /// <summary>
        /// Key used for columns whose caption contains "1630". It selects ids 1631 to 1632 and is
        /// the only key whose materials are rebuilt as VolumenStromMaterial.
        /// </summary>
        private const string LG_16_25_SENSOR_VolUMENSTROM = "LG 16-25-VOLUMENSTROM";

        /// <summary>
        /// Id for RFT Sensor
        /// </summary>
        private const string RFT_SENSOR = "RFT";

        /// <summary>
        /// Id for RHT IR Sensor
        /// </summary>
        private const string RHT_IR_SENSOR = "RHT-IR";

        /// <summary>
        /// Id for RHT Sensor
        /// </summary>
        private const string RHT_SENSOR = "RHT";

        /// <summary>
        /// Id for the TF Sensor
        /// </summary>
        private const string TF_STICK_SENSOR = "TF_STICK";

        /// <summary>
        /// These four caches are filled together by LoadBrarerixMaterials. The wood, construction
        /// and ambient lists hold the same objects as the master list, so renaming a material
        /// through one list shows in all of them.
        /// </summary>
        private static ObservableCollection<BrarerixMaterial> _listeMatBauSorte;
        private static ObservableCollection<BrarerixMaterial> _listematerial;
        private static ObservableCollection<BrarerixMaterial> _listeMatHolzSorte;
        private static ObservableCollection<BrarerixMaterial> _LuftTempFeuchteElems;

        /// <summary>
        /// Gets the liste brarerix bau sorte.
        /// </summary>
        /// <value>
        /// The liste of construction materials.
        /// </value>
        public static ObservableCollection<BrarerixMaterial> ListeBrarerixBauSorte => _listeMatBauSorte;

        /// <summary>
        /// Gets the liste brarerix wood sorte.
        /// </summary>
        /// <value>
        /// The liste of wood sorte.
        /// </value>
        public static ObservableCollection<BrarerixMaterial> ListeBrarerixHolzSorte => _listeMatHolzSorte;

        /// <summary>
        /// Gets the liste brarerix material.
        /// </summary>
        /// <value>
        /// Returns the total list of all known materials
        /// </value>
        public static ObservableCollection<BrarerixMaterial> ListeBrarerixMaterial
        {
            get
            {
                // This is a lazy load. LoadBrarerixMaterials only rebuilds when the field is null,
                // so a non-null but empty list stays empty after this call.
                if (_listematerial == null || !_listematerial.Any()) LoadBrarerixMaterials();

                return _listematerial;
            }
        }

        /// <summary>
        /// Gets the liste brarerix temperatur feuchte sorte.
        /// </summary>
        /// <value>
        /// The liste of ambient.
        /// </value>
        public static ObservableCollection<BrarerixMaterial> ListeBrarerixTempFeuchte => _LuftTempFeuchteElems;

        /// <summary>
        /// Gets or sets the steps.
        /// </summary>
        /// <value>
        /// The steps.
        /// </value>
        [XmlElement("Material")]
        public List<BrarerixMaterial> Steps { get; set; }

        /// <summary>
        /// Findet material und mehr
        /// </summary>
        /// <param name="yAxisLabel">column name (in charge data table)</param>
        /// <returns></returns>
        public static BrarerixMaterial findBrarerixMaterialFromString(string yAxisLabel)
        {
            // Stays null unless the label holds a bracketed number, so callers must handle a null
            // result.
            BrarerixMaterial rBrarerixMaterial = null;

            try
            {
                string matIdString = "";

                // from this pattern: "wood[212][L]"
                // we need to extract the string between the brackets:
                int firstIdx = yAxisLabel.IndexOf('[');
                // Both searches find the first bracket of each kind, so for "wood[212][L]" only
                // "[212]" is used and "[L]" is ignored.
                int lastIdx = yAxisLabel.IndexOf(']');

                // A label with no brackets, or with "]" before "[", skips the lookup, and null is
                // returned.
                if ((firstIdx != -1) && (lastIdx != -1) && (firstIdx < lastIdx))
                {
                    int length = lastIdx - firstIdx;

                    if (length > 0)
                    {
                        // For "wood[212][L]", firstIdx is 4 and lastIdx is 8, so length is 4 and
                        // Substring(5, 4) yields "212]". The Replace calls below strip the
                        // trailing bracket to leave "212".
                        matIdString = yAxisLabel.Substring(++firstIdx, length);
                    }

                    matIdString = matIdString.Replace("[", "");
                    matIdString = matIdString.Replace("]", "");

                    // int.Parse throws on text such as "L" or an empty string; the catch logs it
                    // and null is returned. When parsing succeeds the result is never null,
                    // because GetMaterialObjectByMaterialId creates a placeholder for unknown ids.
                    rBrarerixMaterial = GetMaterialObjectByMaterialId(int.Parse(matIdString));
                }
            }
            catch (Exception ex)
            {
                // A null label also ends up here, through the IndexOf call.
                BrarerixLogger.LogBook.LogEntry("find_material_by_name(1554CAC40)", ex, "");
            }

            return rBrarerixMaterial;
        }

        /// <summary>
        /// Finds the sensor by given material.
        /// </summary>
        /// <param name="material">The material.</param>
        /// <returns>ASensor.</returns>
        public static ASensor FindSensorByGivenMaterial(ABrarerixMaterial material, ESensorSide sensorSide = ESensorSide.ORIGINAL_ONE_SENSOR)
        {
            if (material == null)
            {
                return null;
            }
            // The id -32768 is handled like a missing material and gets no sensor object.
            if (material.Id == -32768)
            {
                return null;
            }

            // The converter picks the sensor class from the material. sensorSide is
            // ORIGINAL_ONE_SENSOR when the caller passes none.
            ConverterESondeTypeToSensorObject converterESondeType = new ConverterESondeTypeToSensorObject();
            return converterESondeType.ConvertSensorEnumToObject(material, sensorSide);
        }

        /// <summary>
        /// Gets the construction materials.
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<BrarerixMaterial> GetConstructionMaterials()
        {
            // A new empty collection is assigned before loading. If the master list was never
            // loaded, LoadXmlDataSavedResources replaces this field with its own filled list. If
            // it was already loaded, the loader does nothing and the next step fills the empty
            // list.
            if (_listeMatBauSorte == null || _listeMatBauSorte.Count == 0)
            {
                _listeMatBauSorte = new ObservableCollection<BrarerixMaterial>();

                // only once !
                LoadXmlDataSavedResources();

                // Fills from the cached master list with the same BAU filter the loader uses, so
                // both paths give the same ids in id order.
                if (_listeMatBauSorte.Count == 0) GetRelatedMaterialListe("BAU").ForEach(x => _listeMatBauSorte.Add(x));
            }

            // The returned collection is the cached one itself, so adding or removing items
            // changes what every other caller sees.
            return _listeMatBauSorte;
        }

        /// <summary>
        /// Gets the additional materials of the sensors found in the columns of the charge data.
        /// </summary>
        /// <param name="chargeCsvData"></param>
        /// <returns></returns>
        public static ObservableCollection<IBrarerixMaterial> GetListeOfAdditionalMaterial(ChargeCsvData chargeCsvData)
        {
            ObservableCollection<IBrarerixMaterial> queryMaterial = new ObservableCollection<IBrarerixMaterial>();
            // A null charge or a null JsonConfig gives an empty collection. JsonConfig is read
            // further down for the volume sensor dimensions.
            if (chargeCsvData?.JsonConfig == null)
            {
                return queryMaterial;
            }

            List<string> listofSensorType = new List<string>();
            // Each column adds at most one sensor key, because the else-if chain stops at the
            // first number its caption contains. A caption containing both "1700" and "1800"
            // therefore counts as TF_STICK only, and columns matching none are ignored. Several
            // matching columns add the same key several times; the repeats are removed later by
            // id.
            for (int i = 0; i < chargeCsvData.DataTable.Columns.Count; i++)
            {
                DataColumn column = chargeCsvData.DataTable.Columns[i];

                if (column.Caption.Contains("1700"))
                {
                    listofSensorType.Add(TF_STICK_SENSOR);
                }
                else if (column.Caption.Contains("1800"))
                {
                    listofSensorType.Add(RHT_SENSOR);
                }
                else if (column.Caption.Contains("1900"))
                {
                    listofSensorType.Add(RHT_IR_SENSOR);
                }
                else if (column.Caption.Contains("2000"))
                {
                    listofSensorType.Add(RFT_SENSOR);
                }
                else if (column.Caption.Contains("1630"))
                {
                    listofSensorType.Add(LG_16_25_SENSOR_VolUMENSTROM);
                }
            }

            bool isVolumenSonde = false;
            foreach (string str in listofSensorType)
            {
                int beginMatIndex = -1;
                int endMatIndex = -1;
                // Reset for each key, so a volume key does not mark the keys after it.
                isVolumenSonde = false;
                // Ranges are inclusive. For example, TF_STICK takes ids 1703 through 1709, which
                // is up to seven materials.
                switch (str)
                {
                    case TF_STICK_SENSOR:
                        beginMatIndex = 1703;
                        endMatIndex = 1709;
                        break;

                    case RHT_SENSOR:
                        beginMatIndex = 1803;
                        endMatIndex = 1809;
                        break;

                    case RHT_IR_SENSOR:
                        beginMatIndex = 1903;
                        endMatIndex = 1909;
                        break;

                    case RFT_SENSOR:
                        beginMatIndex = 2003;
                        endMatIndex = 2009;
                        break;

                    case LG_16_25_SENSOR_VolUMENSTROM:
                        beginMatIndex = 1631;
                        endMatIndex = 1632;
                        isVolumenSonde = true;
                        break;
                }

                if (beginMatIndex >= 0 && endMatIndex >= 0)
                {
                    // Returns clones, so the items added here, and any dimensions set on them,
                    // leave the cached catalogue untouched.
                    ObservableCollection<IBrarerixMaterial> queryMaterialItem = GetListeOfAdditionalMaterial(beginMatIndex, endMatIndex);
                    if (queryMaterialItem != null)
                    {
                        // Add all not existing element to List
                        foreach (IBrarerixMaterial item in queryMaterialItem)
                        {
                            // IsMaterialNotContains returns true when an entry with the same Id is
                            // already present, so the negation adds only new ids and the first
                            // occurrence of an id wins.
                            if (!IsMaterialNotContains(queryMaterial, item))
                            {
                                if (!isVolumenSonde)
                                {
                                    queryMaterial.Add(item);

                                }
                                else
                                {
                                    // Copies the listed fields of the clone into a new
                                    // VolumenStromMaterial and adds the shape, radius, height and
                                    // width from the charge's JSON config. Fields not listed here
                                    // are not carried over.
                                    VolumenStromMaterial volmateiral = new VolumenStromMaterial
                                    {
                                        Description = item.Description,
                                        BrarerixMatIdx = item.BrarerixMatIdx,
                                        Id = item.Id,
                                        IsSelected = item.IsSelected,
                                        IsTranslatable = item.IsTranslatable,
                                        MessObject = item.MessObject,
                                        ObjectId = item.ObjectId,
                                        Sonde = item.Sonde,
                                        Sorte = item.Sorte,
                                        Unit = item.Unit,
                                        VolumenKindOfShape = chargeCsvData.JsonConfig.kindOfShape,
                                        VolumenRadius = (int)chargeCsvData.JsonConfig.radius,
                                        VolumenHeight = (int)chargeCsvData.JsonConfig.height,
                                        VolumenWidth = (int)chargeCsvData.JsonConfig.width,
                                    };
                                    queryMaterial.Add(volmateiral);
                                }
                            }
                        }
                    }
                }
            }

            // Order follows the column order of the data table, then id order within each range.
            return queryMaterial;
        }

        /// <summary>
        /// Gibt anzahl von Matrialie,selecten nach ID durch uns
        /// </summary>
        /// <param name="startIndexMatId">Der material id beginn</param>
        /// <param name="endIndexMatId">Das material id Ende</param>
        /// <returns></returns>
        public static ObservableCollection<IBrarerixMaterial> GetListeOfAdditionalMaterial(int startIndexMatId, int endIndexMatId)
        {
            ObservableCollection<IBrarerixMaterial> queryMaterial = new ObservableCollection<IBrarerixMaterial>();

            // Reading ListeBrarerixMaterial triggers the lazy load. Bounds are inclusive, so a
            // range with no catalogue ids, or a start above the end, gives an empty collection.
            List<BrarerixMaterial> list = ListeBrarerixMaterial.Where(item => item.Id >= startIndexMatId && item.Id <= endIndexMatId).ToList();
            foreach (BrarerixMaterial elem in list)
            {
                // A clone is added instead of the cached object, so callers may change flags such
                // as IsSelected without altering the shared catalogue.
                IBrarerixMaterial materialelem = elem.Clone() as IBrarerixMaterial; // Create copy of material...
                queryMaterial.Add(materialelem);
            }

            return queryMaterial;
       }

                public static ObservableCollection<MeasurementParameterInfo> GetListeOfAdditionalMaterial(BrarerixLanguage language)
        {
            // Default language. It is kept when language is null or its LanguageID is empty or
            // whitespace.
            string cultureShortName = "en";
            if (language != null)
            {
                if (!string.IsNullOrEmpty(language.LanguageID))
                {
                    if (!string.IsNullOrWhiteSpace(language.LanguageID))
                    {
                        cultureShortName = language.LanguageID;
                    }
                }
            }

            ObservableCollection<MeasurementParameterInfo> queryMaterialExtraPrameters = new ObservableCollection<MeasurementParameterInfo>();

            // Picks the first MaterialParamters element whose Language attribute equals the id
            // exactly. The comparison is ordinal and case-sensitive, so "de" matches only "de" and
            // not "DE" or "de-DE".
            XElement element = (from item in XDocument.Parse(Resources.MaterialSHTExtraParameters).Root.Elements("MaterialParamters")
                                where item.Attribute("Language").Value.Equals(cultureShortName)
                                select item).FirstOrDefault();

            StringBuilder builder = new StringBuilder();
            // Appending the XElement writes its XML text, which is then read back so XmlSerializer
            // can map it onto MaterialParamters.
            builder.Append(element);

            XmlReader reader = XmlReader.Create(new StringReader(builder.ToString()));
            XmlSerializer deser = new XmlSerializer(typeof(MaterialParamters));
            MaterialParamters steps = (MaterialParamters)deser.Deserialize(reader);

            // Items are copied into a new observable collection in document order.
            foreach (MeasurementParameterInfo measurement in steps.ListOfParametersInfo)
            {
                queryMaterialExtraPrameters.Add(measurement);
            }

            return queryMaterialExtraPrameters;
        }

        /// <summary>
        /// Gets the luft temperature feuchte elems.
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<BrarerixMaterial> GetLuftTemperatureFeuchteElems()
        {
            // Only this method fills this list; the loader creates it empty and never adds to it.
            // The first call after loading therefore always takes this branch, and a call that
            // keeps nothing repeats the work next time.
            if (_LuftTempFeuchteElems == null || _LuftTempFeuchteElems.Count == 0)
            {
                _LuftTempFeuchteElems = new ObservableCollection<BrarerixMaterial>();

                // Keeps materials that have a Unit, drops id 1 and object ids 1 and 2, then keeps
                // one material per Sonde: the first in catalogue order. For example, if two
                // materials share a Sonde at catalogue positions 3 and 8, only the one at position
                // 3 remains.
                List<BrarerixMaterial> filterListMaterials = (from elem in LoadXmlDataSavedResources().Where(elem => elem.Unit != null)
                                                          where (elem.Id != 1 && elem.ObjectId != 1 && elem.ObjectId != 2)
                                                          select elem).ToList().Where(elem => elem.Unit != null)
                                                          .GroupBy(x => x.Sonde)
                                                          .Select(y => y.First()).Distinct().ToList();

                // Id 1702 is removed afterwards even if it was the one kept for its Sonde, and
                // that Sonde then has no entry.
                List<int> filterIds = new List<int>();
                filterIds.Add(1702);

                foreach (BrarerixMaterial item in filterListMaterials)
                {
                    if (!filterIds.Contains(item.Id))
                    {
                        _LuftTempFeuchteElems.Add(item);
                    }
                }
            }

            return _LuftTempFeuchteElems;
        }

        /// <summary>
        /// Gets the name of the brarerix material by.
        /// </summary>
        /// <param name="materialId">The material identifier.</param>
        /// <returns></returns>
        public static BrarerixMaterial GetMaterialObjectByMaterialId(int materialId)
        {
            BrarerixMaterial materialObject = null;
            try
            {
                // Linear search of the cached master list, which is loaded first if needed. The
                // first match by Id wins.
                materialObject = (from materialItem in LoadXmlDataSavedResources().Where(materialItem => materialItem.Id == materialId)
                                  select materialItem).FirstOrDefault();

                // Unknown ids never give null. A placeholder with the requested id and Sorte "?"
                // is returned, and it is not added to the catalogue.
                if (materialObject == null)
                {
                    materialObject = new BrarerixMaterial();
                    materialObject.Id = materialId;
                    materialObject.Sorte = "?";
                }
            }
            catch (Exception ex)
            {
                // On failure a blank material is returned, so this method never returns null.
                materialObject = new BrarerixMaterial();

                BrarerixLogger.LogBook.LogEntry("GetMaterialObjectByMaterialId(303)", ex, "");
            }

            return materialObject;
        }

        /// <summary>
        /// Gets the construction materials of object 1 that match the sensor type.
        /// </summary>
        /// <returns></returns>
        public static List<BrarerixMaterial> GetSortedBauBrarerixMaterialsBySensorTyp(ASensor asensor)
        {
            // Nur einmal
            if (_listeMatBauSorte == null)
            {
                // Loading assigns _listeMatBauSorte when the master list has never been built. The
                // cached list is then filtered without being copied.
                LoadXmlDataSavedResources();
            }

            // Keeps construction materials of object 1 whose sonde type equals the one derived
            // from the sensor. The sensor conversion runs once per element.
            return (from elem in _listeMatBauSorte.Where(elem => elem != null)
                    where (elem.ObjectId == 1) && (elem.ESondeTyp == SondeTypConverter.GetSondeTypEnumFromASensor(asensor))
                    select elem).ToList();
        }

        /// <summary>
        /// Sortiert die Materialien nach Sensortyp
        /// </summary>
        /// <param name="asensor"></param>
        public static ObservableCollection<BrarerixMaterial> GetSortedBrarerixMaterialsBySensorTyp(ObservableCollection<BrarerixMaterial> listeMaterialsToBeSorted, ASensor asensor)
        {
            ObservableCollection<BrarerixMaterial> _listeofSortedMaterials = new ObservableCollection<BrarerixMaterial>();

            // Compares the exact type, so a sensor whose class derives from SensorNoType takes the
            // filter branch. For SensorNoType every item is copied, null entries included. Other
            // sensors keep only the non-null items whose ESondeTyp matches, in the given order.
            if (asensor.GetType() == typeof(SensorNoType))
            {
                foreach (var item in listeMaterialsToBeSorted)
                {
                    _listeofSortedMaterials.Add(item);
                }
            }
            else
            {
                (from elem in listeMaterialsToBeSorted.Where(elem => elem != null)
                 where elem.ESondeTyp == SondeTypConverter.GetSondeTypEnumFromASensor(asensor)
                 select elem).ToList().ForEach(x => _listeofSortedMaterials.Add(x));
            }

            return _listeofSortedMaterials;
        }

        /// <summary>
        /// Gets the wood materials.
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<BrarerixMaterial> GetWoodMaterials()
        {
            if (_listeMatHolzSorte == null || _listeMatHolzSorte.Count == 0)
            {
                // only once !
                LoadXmlDataSavedResources();

                // The collection is not replaced here; if it is empty, it is refilled in place
                // from the master list.
                if (_listeMatHolzSorte.Count == 0) GetRelatedMaterialListe("HOLZ").ForEach(x => _listeMatHolzSorte.Add(x));
            }

            return _listeMatHolzSorte;
        }

        /// <summary>
        /// Loads the material name translations for the given culture.
        /// </summary>
        public static List<MatTranslation> LoadTranslatableBrarerixMaterials(CultureInfo cultureInfo)
        {
            // The name is lower-cased, so "DE" becomes "de". Specific cultures such as "de-DE"
            // keep their region part, match no case, and fall back to English.
            string lCode = cultureInfo.Name.ToLower();

            string lBrarerixMaterialTxt = Resources.BrarerixMaterials_EN;

            switch (lCode)
            {
                case "en":
                    lBrarerixMaterialTxt = Resources.BrarerixMaterials_EN;
                    break;

                case "fr":
                    lBrarerixMaterialTxt = Resources.BrarerixMaterials_FR;
                    break;

                case "de":
                    lBrarerixMaterialTxt = Resources.BrarerixMaterials_DE;
                    break;

                case "it":
                    lBrarerixMaterialTxt = Resources.BrarerixMaterials_IT;
                    break;

                default:
                    lBrarerixMaterialTxt = Resources.BrarerixMaterials_EN;
                    break;
            }

            List<MatTranslation> lMatNames = new List<MatTranslation>();

            // Splitting on '\n' leaves a trailing '\r' when lines end in "\r\n"; the Trim below
            // removes it.
            var lTexts = lBrarerixMaterialTxt.Split('\n');

            foreach (var x in lTexts)
            {
                string textLine = x;
                textLine = textLine.Trim();
                // Skips comment lines starting with "#", as well as lines of one character or
                // less, such as blank ones.
                if (!textLine.StartsWith("#"))
                {
                    if (textLine.Length > 1)
                    {
                        int indexOfBrace = textLine.IndexOf("=");

                        if (indexOfBrace >= 0)
                        {
                            MatTranslation matTran = new MatTranslation();
                            // The text before the first "=" must be an integer, or int.Parse
                            // throws out of this method. The rest of the line, including any
                            // further "=" signs, is the name: for "7=A=B" the id is 7 and the name
                            // is "A=B".
                            int id = int.Parse(textLine.Substring(0, indexOfBrace));
                            string name = textLine.Substring(indexOfBrace + 1);

                            matTran.Id = id;
                            matTran.MaterialName = name;
                            // The duplicate check relies on MatTranslation's equality, as
                            // List.Contains does.
                            if (!lMatNames.Contains(matTran))
                            {
                                lMatNames.Add(matTran);
                            }
                        }
                    }
                }
            }

            return lMatNames;
        }

        /// <summary>
        /// Public entry to the loader. After the first load, every call returns the same master
        /// list instance without reading the resource again.
        /// </summary>
        public static ObservableCollection<BrarerixMaterial> LoadXmlDataSavedResources()
        {
            return LoadBrarerixMaterials();
        }

        /// <summary>
        /// Loads the new version of xml data saved resources.
        /// </summary>
        private static ObservableCollection<BrarerixMaterial> LoadBrarerixMaterials()
        {
            // Only once !
            if (_listematerial == null)
            {
                // All four caches are replaced together only here, on the first load. No later
                // call reloads them while the master field stays non-null.
                _listematerial = new ObservableCollection<BrarerixMaterial>();
                _listeMatHolzSorte = new ObservableCollection<BrarerixMaterial>();
                _listeMatBauSorte = new ObservableCollection<BrarerixMaterial>();
                _LuftTempFeuchteElems = new ObservableCollection<BrarerixMaterial>();

                // The whole catalogue comes from this one resource string, deserialized with this
                // class as the XML root.
                XmlReader sreader = XmlReader.Create(new StringReader(Resources.BrarerixMaterialListeBeta));
                XmlSerializer deser = new XmlSerializer(typeof(BrarerixHolzListe));
                BrarerixHolzListe steps = (BrarerixHolzListe)deser.Deserialize(sreader);

                // Copies entries in document order. Catalogue order later decides which material
                // wins in first-match lookups.
                steps.Steps.Select(elem => elem).ToList().ForEach(item => _listematerial.Add(item));

                // At this point _listematerial is non-null and filled, so the
                // ListeBrarerixMaterial getter used inside does not load again.
                UpdateTranslatableBrarerixMaterials();

                // List of wood element
                GetRelatedMaterialListe("HOLZ").ForEach(x => _listeMatHolzSorte.Add(x));

                // Liste of construction materials
                GetRelatedMaterialListe("BAU").ForEach(x => _listeMatBauSorte.Add(x));
            }

            // Returns the master list whether or not this call built it.
            return _listematerial;
        }

        /// <summary>
        /// Pres the load XML data saved resources.
        /// </summary>
        public static void PreLoadXmlDataSavedResources()
        {
            // Calling this early builds all the caches, so later getters find them ready.
            LoadXmlDataSavedResources();
        }

        /// <summary>
        /// Gibts materiallist noch einmal neu von User setting datei (CurrentLanguage param.),
        /// update die Materialnamen.
        /// </summary>
        public static void UpdateTranslatableBrarerixMaterials()
        {
            string currentLanguageID = AppDataContext.MainViewModel?.LanguageID ?? AppDataContext.LanguageID;
            currentLanguageID = AppDataContext.LanguageID ?? "en";
            // An empty language id leaves the material names as they are.
            if (string.IsNullOrEmpty(currentLanguageID))
            {
                return;
            }

            CultureInfo ci = new CultureInfo(currentLanguageID);

            try
            {
                // All translations are parsed before any name changes. A parse error therefore
                // reaches the catch with every name still unchanged.
                List<MatTranslation> matnames = LoadTranslatableBrarerixMaterials(ci);

                // Names are set on the shared objects, so the wood, construction and ambient lists
                // show the new names too. Ids with no translation keep their previous name.
                foreach (BrarerixMaterial elem in ListeBrarerixMaterial)
                {
                    // The first translation with a matching id wins.
                    MatTranslation matTranslation = matnames.Where(elem_a => elem_a.Id == elem.Id).FirstOrDefault();
                    if (matTranslation != null)
                    {
                        elem.Sorte = matTranslation.MaterialName;
                    }
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("material_id(2020(TER40)", ex, "");
            }
        }

        /// <summary>
        /// Collects materials with ids 1710 to 1721 and 1810 to 1821 for the sensors found in the
        /// charge's columns. These are exactly the ids that GetRelatedMaterialListe holds back from
        /// the wood and construction lists.
        /// </summary>
        internal static ObservableCollection<IBrarerixMaterial> GetListeOfSensorsSorptionsKennlinien(ChargeCsvData chargeCsvData)
        {
            ObservableCollection<IBrarerixMaterial> queryMaterial = new ObservableCollection<IBrarerixMaterial>();

            List<string> listofSensorType = new List<string>();
            for (int i = 0; i < chargeCsvData.DataTable.Columns.Count; i++)
            {
                DataColumn column = chargeCsvData.DataTable.Columns[i];

                // Same caption scan as GetListeOfAdditionalMaterial, but without the volume key.
                if (column.Caption.Contains("1700"))
                {
                    listofSensorType.Add(TF_STICK_SENSOR);
                }
                else if (column.Caption.Contains("1800"))
                {
                    listofSensorType.Add(RHT_SENSOR);
                }
                else if (column.Caption.Contains("1900"))
                {
                    listofSensorType.Add(RHT_IR_SENSOR);
                }
                else if (column.Caption.Contains("2000"))
                {
                    listofSensorType.Add(RFT_SENSOR);
                }
            }

            foreach (string str in listofSensorType)
            {
                int beginMatIndex = -1;
                int endMatIndex = -1;

                // Only the TF_STICK and RHT keys receive a range here. Every other key keeps
                // bounds of -1 and is passed over by the check below.
                switch (str)
                {
                    case TF_STICK_SENSOR:
                        beginMatIndex = 1710;
                        endMatIndex = 1721;
                        break;

                    case RHT_SENSOR:
                        beginMatIndex = 1810;
                        endMatIndex = 1821;
                        break;
                }

                if (beginMatIndex >= 0 && endMatIndex >= 0)
                {
                    // Reuses the range lookup, so these items are clones as well.
                    ObservableCollection<IBrarerixMaterial> queryMaterialItem = GetListeOfAdditionalMaterial(beginMatIndex, endMatIndex);

                    if (queryMaterialItem != null)
                    {
                        foreach (IBrarerixMaterial item in queryMaterialItem)
                        {
                            queryMaterial.Add(item);
                        }
                    }
                }
            }
            return queryMaterial;
        }

        /// <summary>
        /// Gets the materials of the given measuring object group.
        /// </summary>
        /// <param name="messObjectName">The measuring object group.</param>
        /// <returns></returns>
        private static List<BrarerixMaterial> GetRelatedMaterialListe(string messObjectName)
        {
            // Ids left out of the wood group.
            List<int> listHolzRemove = new List<int>();
            listHolzRemove.Add(1720);
            listHolzRemove.Add(1721);
            listHolzRemove.Add(1820);
            listHolzRemove.Add(1821);

            // Ids 1710 to 1719 and 1810 to 1819, left out of the construction group. Together with
            // the wood exclusions, these are the ids served by
            // GetListeOfSensorsSorptionsKennlinien instead.
            List<int> listBau = new List<int>();
            listBau.Add(1710);
            listBau.Add(1711);
            listBau.Add(1712);
            listBau.Add(1713);
            listBau.Add(1714);
            listBau.Add(1715);
            listBau.Add(1716);
            listBau.Add(1717);
            listBau.Add(1718);
            listBau.Add(1719);

            listBau.Add(1810);
            listBau.Add(1811);
            listBau.Add(1812);
            listBau.Add(1813);
            listBau.Add(1814);
            listBau.Add(1815);
            listBau.Add(1816);
            listBau.Add(1817);
            listBau.Add(1818);
            listBau.Add(1819);

            List<BrarerixMaterial> queryMaterial = null;
            // The branch is chosen by prefix, but the filter compares the whole name. "HOLZX"
            // would enter this branch yet match only a group named "HOLZX".
            if (messObjectName.StartsWith("HOLZ"))
            {
                // Group names are upper-cased before comparing, so "Holz" in the XML matches
                // "HOLZ". Ids 108 and 109 are also dropped; 109 is the value of
                // BrarerixMaterial.TEMPERATURE_MANUAL_COMPENSATION.
                queryMaterial = (from elem in _listematerial.Where(elem => elem != null)
                                 let messObjectGroup = elem.MessObject.ToUpper()
                                 where (messObjectGroup == messObjectName)
                                 where (!listHolzRemove.Contains(elem.Id))
                                 where elem.Id != 108 && !(elem.Id == 109)
                                 orderby elem.Id
                                 select elem).ToList();
            }
            else if (messObjectName == "BAU")
            {
                // Results are sorted by Id, whatever their order in the XML.
                queryMaterial = (from elem in _listematerial.Where(elem => elem != null)
                                 let messObjectGroup = elem.MessObject.ToUpper()
                                 where (!listBau.Contains(elem.Id))
                                 where (messObjectGroup == messObjectName)
                                 orderby elem.Id
                                 select elem).ToList();
            }

            else
            {
                // Any other group name gets the plain group filter with no id exclusions.
                queryMaterial = (from elem in _listematerial.Where(elem => elem != null)
                                 let messObjectGroup = elem.MessObject.ToUpper()
                                 where (messObjectGroup == messObjectName)
                                 orderby elem.Id
                                 select elem).ToList();
            }

            return queryMaterial;
        }

        /// <summary>
        /// Returns true when an entry with the same Id is already in the list. A null list or a
        /// null material gives false, and no fields other than Id are compared.
        /// </summary>
        private static bool IsMaterialNotContains(ObservableCollection<IBrarerixMaterial> listeOfMaterial, IBrarerixMaterial material)
        {
            bool isMaterialExist = false;

            if (listeOfMaterial == null || material == null)
            {
                return false;
            }

            foreach (var x in listeOfMaterial)
            {
                if (x.Id == material.Id)
                {
                    isMaterialExist = true;
                    break;
                }
            }

            return isMaterialExist;
        }
    }
}
