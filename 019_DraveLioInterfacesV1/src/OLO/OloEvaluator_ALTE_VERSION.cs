/*
 * Turns a list of OlItem order records into a 32-slot bit pattern of licensed features for one
 * serial number. The constructor fills three lookup tables and then stores the caller's item list.
 * The tables map article numbers to feature names, feature names to a slot and bit, and feature
 * names to prerequisites. getFeaturePattern keeps the serial's invoiced lines that no storno line
 * cancels, maps each article to its features and ORs each feature's bit into its slot. It also
 * sets flags in FEATURE_KEY, which getApprovedFeatures, getAvailableFeatures and
 * getFeatureKeyToString read afterwards, so they reflect only the most recent pattern call.
 */
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.OLO
{
    public class OloEvaluator_ALTE_VERSION
    {
        /// <summary>
        /// Maps an article number to the feature names that the article unlocks;
        /// generateFeaturePattern looks entries up by OlItem.ArtNr, and an article with no entry
        /// adds nothing.
        /// </summary>
        private Dictionary<string, string[]> ARTIKEL_LIST = new Dictionary<string, string[]>();
        /// <summary>
        /// These string values are the keys of FEATURE_LIST and REQUIREMENTS_LIST, the switch
        /// labels in addToFeatureKey and the names returned by getApprovedFeatures and
        /// getAvailableFeatures.
        /// </summary>
        private const string ADD_ON_BAUST_1 = "Add-On Baustoffe 1";
        private const string ADD_ON_HOLZ_1 = "Add-On Holzarten 1";
        private const string FEAT_ALARM_DEF = "Alamgrenzen definieren";
        private const string FEAT_LOG_PLUS = "Graphischer Datenlogger";
        private const string FEAT_LOG_STD = "Datenlogger";
        private const string FEAT_MEAS_GRID_PLUS = "Geführte Raster-Messung";
        private const string FEAT_MEAS_GRID_STD = "Raster-Messung";
        private const string FEAT_MEAS_LIST = "Listen-Messung";
        private const string FEAT_MEAS_MW = "Mittelwert-Messung";
        private const string FEAT_MEAS_STD = "Standard-Messung";
        private const string FEAT_PROJ_MAN_PLUS = "Erweitertes Projekt-Management";
        private const string FEAT_PROJ_MAN_STD = "Projekt-Management";
        private const string FEAT_SCREENSHOTS = "Screenshots";
        private const string FEAT_UNIT_SYS = "Einheitensysteme";
        /// <summary>
        /// Number of int slots in a pattern; a Feature whose INDEX falls outside 0..31 would never
        /// set a bit.
        /// </summary>
        private const int FEATURE_PATTERN_LENGTH = 32;
        /// <summary>
        /// Maps a feature name to its slot and bit. Some slots hold several features, e.g.
        /// FEAT_LOG_STD (15,2) and ADD_ON_HOLZ_1 (15,12) share slot 15, so one int can carry more
        /// than one feature.
        /// </summary>
        private Dictionary<string, Feature> FEATURE_LIST =
            new Dictionary<string, Feature>();
        /// <summary>
        /// Flags for the features found by the last generateFeaturePattern call; the default value
        /// has every flag false.
        /// </summary>
        private FeatureKey FEATURE_KEY;
        /// <summary>
        /// The initial empty list is replaced by the constructor argument; every getOlItemsBy...
        /// lookup scans this list.
        /// </summary>
        private List<OlItem> OL_ITEMS = new List<OlItem>();
        /// <summary>
        /// Maps a feature to the features it needs. Only three entries are non-empty: grid plus
        /// needs grid standard, logger plus needs logger standard, and extended project management
        /// needs project management.
        /// </summary>
        private Dictionary<string, string[]> REQUIREMENTS_LIST =
            new Dictionary<string, string[]>();
        /// <summary>
        /// The tables are filled first, and then the caller's list is stored by reference, so later
        /// changes the caller makes to that list are seen by every lookup.
        /// </summary>
        public OloEvaluator_ALTE_VERSION(List<OlItem> listnewFeatures)
        {
            initFeatures();
            initArtikel();
            initRequirements();
            OL_ITEMS = listnewFeatures;
        }
        /// <summary>
        /// Returns a new array on each call and, as a side effect, rebuilds FEATURE_KEY for this
        /// serial number.
        /// </summary>
        public int[] getFeaturePattern(String seriennummer)
        {
            return generateFeaturePattern(seriennummer);
        }
        /// <summary>
        /// Sets the flag that matches the name, and a name with no case is ignored. FEATURE_KEY is
        /// a struct field, so these assignments change the stored field itself rather than a copy.
        /// </summary>
        private void addToFeatureKey(String feature)
        {
            switch (feature)
            {
                case FEAT_UNIT_SYS:
                    FEATURE_KEY.FEAT_UNIT_SYS = true;
                    break;
                case FEAT_ALARM_DEF:
                    FEATURE_KEY.FEAT_ALARM_DEF = true;
                    break;
                case FEAT_SCREENSHOTS:
                    FEATURE_KEY.FEAT_SCREENSHOTS = true;
                    break;
                case FEAT_MEAS_STD:
                    FEATURE_KEY.FEAT_MEAS_STD = true;
                    break;
                case FEAT_MEAS_LIST:
                    FEATURE_KEY.FEAT_MEAS_LIST = true;
                    break;
                case FEAT_MEAS_GRID_STD:
                    FEATURE_KEY.FEAT_MEAS_GRID_STD = true;
                    break;
                case FEAT_MEAS_GRID_PLUS:
                    FEATURE_KEY.FEAT_MEAS_GRID_PLUS = true;
                    break;
                case FEAT_MEAS_MW:
                    FEATURE_KEY.FEAT_MEAS_MW = true;
                    break;
                case FEAT_LOG_STD:
                    FEATURE_KEY.FEAT_LOG_STD = true;
                    break;
                case FEAT_LOG_PLUS:
                    FEATURE_KEY.FEAT_LOG_PLUS = true;
                    break;
                case FEAT_PROJ_MAN_STD:
                    FEATURE_KEY.FEAT_PROJ_MAN_STD = true;
                    break;
                case FEAT_PROJ_MAN_PLUS:
                    FEATURE_KEY.FEAT_PROJ_MAN_PLUS = true;
                    break;
                case ADD_ON_HOLZ_1:
                    FEATURE_KEY.ADD_ON_HOLZ_1 = true;
                    break;
                case ADD_ON_BAUST_1:
                    FEATURE_KEY.ADD_ON_BAUST_1 = true;
                    break;
            }
        }
        private int[] generateFeaturePattern(String seriennummer)
        {
            // Resetting the key first keeps flags from a previous serial number from carrying
            // over.
            FEATURE_KEY = new FeatureKey();
            int[] patt = new int[FEATURE_PATTERN_LENGTH];
            // Passing true selects the storno-aware filter, so only invoiced lines that no storno
            // line cancels take part.
            List<OlItem> sernListe = getOlItemsBySeNr(seriennummer, true);
            List<Feature> listRawFeatures = new List<Feature>();
            String[] artikel;
            int value = 0;
            foreach (OlItem olItem in sernListe)
            {
                // TryGetValue skips article numbers that are not in the table instead of throwing;
                // 70001001 and 70001002 map to empty arrays and so also add nothing.
                if (ARTIKEL_LIST.TryGetValue(olItem.ArtNr, out artikel))
                {
                    foreach (String s in artikel)
                    {
                        // The indexer would throw KeyNotFoundException for a name missing from
                        // FEATURE_LIST; each name used in initArtikel has an entry there.
                        listRawFeatures.Add(FEATURE_LIST[s]);
                        addToFeatureKey(s);
                    }
                }
            }
            // A feature can appear several times when several articles include it, and the OR
            // below makes those repeats harmless.
            foreach (Feature f in listRawFeatures)
            {
                // Only the iteration where i equals INDEX acts, so the net effect is patt[INDEX]
                // |= 2^POW. Example: FEAT_MEAS_STD (0,25) sets patt[0] |= 33554432, and
                // FEAT_UNIT_SYS (14,19) sets patt[14] |= 524288.
                for (int i = 0; i != FEATURE_PATTERN_LENGTH; i++)
                {
                    if (i == f.INDEX)
                    {
                        // Math.Pow returns a double, but the POW values used here are at most 26,
                        // so the cast is exact and the result fits in an int.
                        value = (int)Math.Pow(2, f.POW);
                        patt[i] |= value; //or-Verknüpfung

                    }
                }
            }
            return patt;
        }
        /// <summary>
        /// Lists, in a fixed order, the names whose flag was set by the last generateFeaturePattern
        /// call. Before any such call every flag is false, so the list is empty.
        /// </summary>
        private List<String> getApprovedFeatures(String seriennummer)
        {
            List<String> approvedFeatureList = new List<String>();
            if (FEATURE_KEY.FEAT_UNIT_SYS) { approvedFeatureList.Add(FEAT_UNIT_SYS); }
            if (FEATURE_KEY.FEAT_ALARM_DEF) { approvedFeatureList.Add(FEAT_ALARM_DEF); }
            if (FEATURE_KEY.FEAT_SCREENSHOTS) { approvedFeatureList.Add(FEAT_SCREENSHOTS); }
            if (FEATURE_KEY.FEAT_MEAS_STD) { approvedFeatureList.Add(FEAT_MEAS_STD); }
            if (FEATURE_KEY.FEAT_MEAS_LIST) { approvedFeatureList.Add(FEAT_MEAS_LIST); }
            if (FEATURE_KEY.FEAT_MEAS_GRID_STD) { approvedFeatureList.Add(FEAT_MEAS_GRID_STD); }
            if (FEATURE_KEY.FEAT_MEAS_GRID_PLUS) { approvedFeatureList.Add(FEAT_MEAS_GRID_PLUS); }
            if (FEATURE_KEY.FEAT_MEAS_MW) { approvedFeatureList.Add(FEAT_MEAS_MW); }
            if (FEATURE_KEY.FEAT_LOG_STD) { approvedFeatureList.Add(FEAT_LOG_STD); }
            if (FEATURE_KEY.FEAT_LOG_PLUS) { approvedFeatureList.Add(FEAT_LOG_PLUS); }
            if (FEATURE_KEY.FEAT_PROJ_MAN_STD) { approvedFeatureList.Add(FEAT_PROJ_MAN_STD); }
            if (FEATURE_KEY.FEAT_PROJ_MAN_PLUS) { approvedFeatureList.Add(FEAT_PROJ_MAN_PLUS); }
            if (FEATURE_KEY.ADD_ON_HOLZ_1) { approvedFeatureList.Add(ADD_ON_HOLZ_1); }
            if (FEATURE_KEY.ADD_ON_BAUST_1) { approvedFeatureList.Add(ADD_ON_BAUST_1); }
            return approvedFeatureList;
        }
        /// <summary>
        /// Returns the complement of getApprovedFeatures in the same order, so together the two
        /// lists cover all 14 names exactly once. Before any pattern call this list holds all 14
        /// names.
        /// </summary>
        private List<String> getAvailableFeatures(String seriennummer)
        {
            List<String> availableFeaturesList = new List<String>();
            if (!FEATURE_KEY.FEAT_UNIT_SYS) { availableFeaturesList.Add(FEAT_UNIT_SYS); }
            if (!FEATURE_KEY.FEAT_ALARM_DEF) { availableFeaturesList.Add(FEAT_ALARM_DEF); }
            if (!FEATURE_KEY.FEAT_SCREENSHOTS) { availableFeaturesList.Add(FEAT_SCREENSHOTS); }
            if (!FEATURE_KEY.FEAT_MEAS_STD) { availableFeaturesList.Add(FEAT_MEAS_STD); }
            if (!FEATURE_KEY.FEAT_MEAS_LIST) { availableFeaturesList.Add(FEAT_MEAS_LIST); }
            if (!FEATURE_KEY.FEAT_MEAS_GRID_STD) { availableFeaturesList.Add(FEAT_MEAS_GRID_STD); }
            if (!FEATURE_KEY.FEAT_MEAS_GRID_PLUS) { availableFeaturesList.Add(FEAT_MEAS_GRID_PLUS); }
            if (!FEATURE_KEY.FEAT_MEAS_MW) { availableFeaturesList.Add(FEAT_MEAS_MW); }
            if (!FEATURE_KEY.FEAT_LOG_STD) { availableFeaturesList.Add(FEAT_LOG_STD); }
            if (!FEATURE_KEY.FEAT_LOG_PLUS) { availableFeaturesList.Add(FEAT_LOG_PLUS); }
            if (!FEATURE_KEY.FEAT_PROJ_MAN_STD) { availableFeaturesList.Add(FEAT_PROJ_MAN_STD); }
            if (!FEATURE_KEY.FEAT_PROJ_MAN_PLUS) { availableFeaturesList.Add(FEAT_PROJ_MAN_PLUS); }
            if (!FEATURE_KEY.ADD_ON_HOLZ_1) { availableFeaturesList.Add(ADD_ON_HOLZ_1); }
            if (!FEATURE_KEY.ADD_ON_BAUST_1) { availableFeaturesList.Add(ADD_ON_BAUST_1); }
            return availableFeaturesList;
        }
        /// <summary>
        /// Returns the multi-line flag dump from FeatureKey.ToString for the last pattern call.
        /// </summary>
        private String getFeatureKeyToString()
        {
            return FEATURE_KEY.ToString();
        }
        /// <summary>
        /// Reverse lookup: makeFeature turns the bit value back into a power, and the loop finds
        /// the FEATURE_LIST entry with equal INDEX and POW. Example: (0, 33554432) gives
        /// Feature(0,25), which is FEAT_MEAS_STD. No two entries share both numbers, so at most one
        /// matches, and null is returned when none does.
        /// </summary>
        private String getFeatureName(int index, int value)
        {
            Feature feature = makeFeature(index, value);
            String featureName = null;
            foreach (KeyValuePair<String, Feature> pair in FEATURE_LIST)
            {
                if (pair.Value.Equals(feature))
                { featureName = pair.Key; }
            }
            return featureName;
        }
        /// <summary>
        /// Linear scan using case-sensitive ordinal String.Equals; it returns a new list, which is
        /// empty when nothing matches. The other single-field filters below work the same way.
        /// </summary>
        private List<OlItem> getOlItemsByArtNr(String artikelnummer)
        {
            List<OlItem> olItems = new List<OlItem>();
            foreach (OlItem olItem in OL_ITEMS)
            {
                if (olItem.ArtNr.Equals(artikelnummer))
                {
                    olItems.Add(olItem);
                }
            }
            return olItems;
        }
        private List<OlItem> getOlItemsByQuelle(String quelle)
        {
            List<OlItem> olItems = new List<OlItem>();
            foreach (OlItem olItem in OL_ITEMS)
            {
                if (olItem.Quelle.Equals(quelle))
                {
                    olItems.Add(olItem);
                }
            }
            return olItems;
        }
        private List<OlItem> getOlItemsByReNr(String rechnungsnummer)
        {
            List<OlItem> olItems = new List<OlItem>();
            foreach (OlItem olItem in OL_ITEMS)
            {
                if (olItem.ReNr.Equals(rechnungsnummer))
                {
                    olItems.Add(olItem);
                }
            }
            return olItems;
        }
        /// <summary>
        /// With storniert true, returns only this serial's lines with an invoice status, minus
        /// those cancelled by a storno line; with false, returns every line for the serial
        /// regardless of status.
        /// </summary>
        private List<OlItem> getOlItemsBySeNr(String seriennummer, bool storniert)
        {
            if (storniert)
            {
                List<OlItem> rechnungen = new List<OlItem>();
                List<OlItem> stornos = new List<OlItem>();
                //Welche Artikel wurden berechnet/storniert
                foreach (OlItem olItem in OL_ITEMS)
                {
                    if (olItem.SnNr.Equals(seriennummer))
                    {
                        // The invoice status is compared case-insensitively, and the storno status
                        // through ToLower, so both accept any casing; lines with any other status
                        // are dropped.
                        if (olItem.Status.Equals("Rechnung Erstellt", StringComparison.OrdinalIgnoreCase))
                        { rechnungen.Add(olItem); }
                        else if (olItem.Status.ToLower().Equals("storno"))
                        { stornos.Add(olItem); }
                    }
                }
                foreach (OlItem storno in stornos)
                {
                    // Removes every invoice line that shares ArtNr and ReNr with a storno line, so
                    // one storno clears all such lines. Example: invoices A/R1, A/R1 and B/R1 with
                    // a storno A/R1 leave only B/R1.
                    rechnungen.RemoveAll(rechnung => rechnung.ArtNr.Equals(storno.ArtNr) && rechnung.ReNr.Equals(storno.ReNr));
                }
                return rechnungen;
            }
            else return getOlItemsBySeNr(seriennummer);
        }
        private List<OlItem> getOlItemsBySeNr(String seriennummer)
        {
            List<OlItem> olItems = new List<OlItem>();
            foreach (OlItem olItem in OL_ITEMS)
            {
                if (olItem.SnNr.Equals(seriennummer))
                {
                    olItems.Add(olItem);
                }
            }
            return olItems;
        }
        private List<OlItem> getOlItemsByStatus(String status)
        {
            List<OlItem> olItems = new List<OlItem>();
            foreach (OlItem olItem in OL_ITEMS)
            {
                if (olItem.Status.Equals(status))
                {
                    olItems.Add(olItem);
                }
            }
            return olItems;
        }
        /// <summary>
        /// Matches on the ReNr field of each item.
        /// </summary>
        private List<OlItem> getOlItemsByStNr(String stornonummer)
        {
            List<OlItem> olItems = new List<OlItem>();
            foreach (OlItem olItem in OL_ITEMS)
            {
                if (olItem.ReNr.Equals(stornonummer))
                {
                    olItems.Add(olItem);
                }
            }
            return olItems;
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so each article number may
        /// appear only once here.
        /// </summary>
        private void initArtikel()
        {
            ARTIKEL_LIST.Add("70001001",
                new String[] { });
            ARTIKEL_LIST.Add("70001002",
                new String[] { });
            // Each 01/02 pair carries the same feature list; 70001401 adds ADD_ON_HOLZ_1 to the
            // 70001301 set, and 70001402 adds both add-ons.
            ARTIKEL_LIST.Add("70001201",
                new String[] { FEAT_UNIT_SYS, FEAT_SCREENSHOTS, FEAT_MEAS_STD, FEAT_MEAS_LIST, FEAT_MEAS_GRID_STD, FEAT_MEAS_MW, FEAT_PROJ_MAN_STD });
            ARTIKEL_LIST.Add("70001202",
                new String[] { FEAT_UNIT_SYS, FEAT_SCREENSHOTS, FEAT_MEAS_STD, FEAT_MEAS_LIST, FEAT_MEAS_GRID_STD, FEAT_MEAS_MW, FEAT_PROJ_MAN_STD });
            ARTIKEL_LIST.Add("70001301",
                new String[] { FEAT_UNIT_SYS, FEAT_SCREENSHOTS, FEAT_MEAS_STD, FEAT_MEAS_LIST, FEAT_MEAS_GRID_STD, FEAT_MEAS_MW, FEAT_PROJ_MAN_STD, FEAT_ALARM_DEF, FEAT_LOG_STD, FEAT_LOG_PLUS, FEAT_PROJ_MAN_PLUS });
            ARTIKEL_LIST.Add("70001302",
                new String[] { FEAT_UNIT_SYS, FEAT_SCREENSHOTS, FEAT_MEAS_STD, FEAT_MEAS_LIST, FEAT_MEAS_GRID_STD, FEAT_MEAS_MW, FEAT_PROJ_MAN_STD, FEAT_ALARM_DEF, FEAT_LOG_STD, FEAT_LOG_PLUS, FEAT_PROJ_MAN_PLUS });
            ARTIKEL_LIST.Add("70001401",
                new String[] { FEAT_UNIT_SYS, FEAT_SCREENSHOTS, FEAT_MEAS_STD, FEAT_MEAS_LIST, FEAT_MEAS_GRID_STD, FEAT_MEAS_MW, FEAT_PROJ_MAN_STD, FEAT_ALARM_DEF, FEAT_LOG_STD, FEAT_LOG_PLUS, FEAT_PROJ_MAN_PLUS, ADD_ON_HOLZ_1 });
            ARTIKEL_LIST.Add("70001402",
                new String[] { FEAT_UNIT_SYS, FEAT_SCREENSHOTS, FEAT_MEAS_STD, FEAT_MEAS_LIST, FEAT_MEAS_GRID_STD, FEAT_MEAS_MW, FEAT_PROJ_MAN_STD, FEAT_ALARM_DEF, FEAT_LOG_STD, FEAT_LOG_PLUS, FEAT_PROJ_MAN_PLUS, ADD_ON_HOLZ_1, ADD_ON_BAUST_1 });
            // These three articles each unlock exactly one feature, so they can add to a base
            // article's pattern.
            ARTIKEL_LIST.Add("70001501",
                new String[] { FEAT_MEAS_GRID_PLUS });
            ARTIKEL_LIST.Add("70001502",
                new String[] { ADD_ON_HOLZ_1 });
            ARTIKEL_LIST.Add("70001503",
                new String[] { ADD_ON_BAUST_1 });
        }
        /// <summary>
        /// Each feature gets a distinct (slot, power) pair, all slots below 32 and all powers below
        /// 31, so every bit fits in an int and getFeatureName can resolve each pair unambiguously.
        /// </summary>
        private void initFeatures()
        {
            FEATURE_LIST.Add(FEAT_UNIT_SYS, new Feature(14, 19));
            FEATURE_LIST.Add(FEAT_ALARM_DEF, new Feature(26, 4));
            FEATURE_LIST.Add(FEAT_SCREENSHOTS, new Feature(22, 23));
            FEATURE_LIST.Add(FEAT_MEAS_STD, new Feature(0, 25));
            FEATURE_LIST.Add(FEAT_MEAS_LIST, new Feature(7, 10));
            FEATURE_LIST.Add(FEAT_MEAS_GRID_STD, new Feature(23, 26));
            FEATURE_LIST.Add(FEAT_MEAS_GRID_PLUS, new Feature(12, 15));
            FEATURE_LIST.Add(FEAT_MEAS_MW, new Feature(9, 17));
            FEATURE_LIST.Add(FEAT_LOG_STD, new Feature(15, 2));
            FEATURE_LIST.Add(FEAT_LOG_PLUS, new Feature(29, 24));
            FEATURE_LIST.Add(FEAT_PROJ_MAN_STD, new Feature(20, 16));
            FEATURE_LIST.Add(FEAT_PROJ_MAN_PLUS, new Feature(2, 23));
            FEATURE_LIST.Add(ADD_ON_HOLZ_1, new Feature(15, 12));
            FEATURE_LIST.Add(ADD_ON_BAUST_1, new Feature(1, 5));
        }
        /// <summary>
        /// Empty arrays mean the feature has no prerequisite; Add would throw if a feature name
        /// appeared twice.
        /// </summary>
        private void initRequirements()
        {
            REQUIREMENTS_LIST.Add(FEAT_UNIT_SYS, new String[]
            {
            });
            REQUIREMENTS_LIST.Add(FEAT_ALARM_DEF, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(FEAT_SCREENSHOTS, new String[]
            {
            });
            REQUIREMENTS_LIST.Add(FEAT_MEAS_STD, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(FEAT_MEAS_LIST, new String[]
            {
                
            });
            REQUIREMENTS_LIST.Add(FEAT_MEAS_GRID_STD, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(FEAT_MEAS_GRID_PLUS, new String[]
            {
                FEAT_MEAS_GRID_STD
            });
            REQUIREMENTS_LIST.Add(FEAT_MEAS_MW, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(FEAT_LOG_STD, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(FEAT_LOG_PLUS, new String[]
            {
                FEAT_LOG_STD
            });
            REQUIREMENTS_LIST.Add(FEAT_PROJ_MAN_STD, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(FEAT_PROJ_MAN_PLUS, new String[]
            {
                FEAT_PROJ_MAN_STD
            });
            REQUIREMENTS_LIST.Add(ADD_ON_HOLZ_1, new String[]
            {

            });
            REQUIREMENTS_LIST.Add(ADD_ON_BAUST_1, new String[]
            {

            });
        }
        private bool isValidSeriennummer()
        {
            return true;

        }
        /// <summary>
        /// Converts a bit value back to its exponent with log base 2, truncated by the cast; e.g.
        /// 1024 gives 10, while 6 gives 2.58, which becomes 2.
        /// </summary>
        private Feature makeFeature(int index, int value)
        {
            Feature merkmal = new Feature(index, (int)Math.Log(value, 2));
            return merkmal;
        }
        private struct Artikel
        {
            public String ARTIKELNUMMER;
            public Feature[] FEATURES;
            public Artikel(String artikelnummer, Feature[] features)
            {
                ARTIKELNUMMER = artikelnummer;
                FEATURES = features;
            }
        }
        /// <summary>
        /// Position of one feature in the pattern: INDEX selects the int slot, and POW selects the
        /// bit within it. getFeatureName relies on the struct's default equality comparing both
        /// fields.
        /// </summary>
        private struct Feature
        {
            public int INDEX;
            public int POW;
            public Feature(int index, int pow)
            {
                INDEX = index;
                POW = pow;
            }
        }
        /// <summary>
        /// Holds one flag per feature name; generateFeaturePattern and addToFeatureKey set the
        /// flags, and the approved and available lists read them.
        /// </summary>
        public struct FeatureKey
        {
            public bool ADD_ON_BAUST_1;
            public bool ADD_ON_HOLZ_1;
            public bool FEAT_ALARM_DEF;
            public bool FEAT_LOG_PLUS;
            public bool FEAT_LOG_STD;
            public bool FEAT_MEAS_GRID_PLUS;
            public bool FEAT_MEAS_GRID_STD;
            public bool FEAT_MEAS_LIST;
            public bool FEAT_MEAS_MW;
            public bool FEAT_MEAS_STD;
            public bool FEAT_PROJ_MAN_PLUS;
            public bool FEAT_PROJ_MAN_STD;
            public bool FEAT_SCREENSHOTS;
            public bool FEAT_UNIT_SYS;
            /// <summary>
            /// Produces one tab-indented "- name = True/False" line per flag, joined by newlines
            /// with no trailing newline.
            /// </summary>
            public override string ToString()
            {
                return "\t- _FEAT_UNIT_SYS = " + FEAT_UNIT_SYS.ToString() + "\n" +
                        "\t- FEAT_ALARM_DEF = " + FEAT_ALARM_DEF.ToString() + "\n" +
                        "\t- FEAT_SCREENSHOTS = " + FEAT_SCREENSHOTS.ToString() + "\n" +
                        "\t- FEAT_MEAS_STD = " + FEAT_MEAS_STD.ToString() + "\n" +
                        "\t- FEAT_MEAS_LIST = " + FEAT_MEAS_LIST.ToString() + "\n" +
                        "\t- FEAT_MEAS_GRID_STD = " + FEAT_MEAS_GRID_STD.ToString() + "\n" +
                        "\t- FEAT_MEAS_GRID_PLUS = " + FEAT_MEAS_GRID_PLUS.ToString() + "\n" +
                        "\t- FEAT_MEAS_MW = " + FEAT_MEAS_MW.ToString() + "\n" +
                        "\t- FEAT_LOG_STD = " + FEAT_LOG_STD.ToString() + "\n" +
                        "\t- FEAT_LOG_PLUS = " + FEAT_LOG_PLUS.ToString() + "\n" +
                        "\t- FEAT_PROJ_MAN_STD = " + FEAT_PROJ_MAN_STD.ToString() + "\n" +
                        "\t- FEAT_PROJ_MAN_PLUS = " + FEAT_PROJ_MAN_PLUS.ToString() + "\n" +
                        "\t- ADD_ON_HOLZ_1 = " + ADD_ON_HOLZ_1.ToString() + "\n" +
                        "\t- ADD_ON_BAUST_1 = " + ADD_ON_BAUST_1.ToString();
            }
        }
    }
}
