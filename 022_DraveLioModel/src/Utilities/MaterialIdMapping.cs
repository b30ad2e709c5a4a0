/*
 * Holds a fixed table of 71 rows, each linking a SensorId and a MaterialDeviceId to a MaterialCH17
 * value and a Description. An iterator produces the table, and the first read of ListMaterialIds
 * copies it into a static list that is then returned to every caller. The rows fall into a
 * SensorId 0 block, a SensorId 1 block, and single rows whose SensorId equals their
 * MaterialDeviceId. No single field is unique across the rows; only the pair of SensorId and
 * MaterialDeviceId is, so code matching rows should combine the two.
 */
using System.Collections.Generic;
using System.Linq;
using DraveLio.Interfaces.V1.SerialPorts;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    ///   Generate the H42LookupData
    /// </summary>
    public class MaterialIdMapping
    {
        public static IEnumerable<MaterialIdMapping> ListMaterialIds
        {
            get
            {
                // The field starts as an empty list, so the first read materializes the iterator.
                // The iterator always yields 71 rows, so the table is built once and never
                // rebuilt.
                if (!_h42LookupDatas.Any())
                {
                    _h42LookupDatas = GetAllLookUpData().ToList();

                }
                return _h42LookupDatas;
            }
        }
        /// <summary>
        /// Free text in the table's own wording and not unique; "Relative Luftfeuchte", for
        /// example, appears for SensorId 1800, 1900 and 2000.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Repeats across sensors: 54, 55 and 58 occur under both SensorId 0 and SensorId 1, each
        /// time with a different MaterialCH17 value.
        /// </summary>
        public int MaterialDeviceId { get; set; }

        /// <summary>
        /// Also not unique. 7145 is used by MaterialDeviceId 207 and 553, 1400 appears in two rows,
        /// and 1600 belongs to both SensorId 1600 and SensorId 1700. A reverse lookup by this value
        /// alone cannot tell those rows apart.
        /// </summary>
        public int MaterialCH17 { get; set; }

        /// <summary>
        /// Represent the Hardware id ( or sensor id )
        /// </summary>
        public int SensorId { get; set; }

        /// <summary>
        /// No table row sets this, so every row carries the enum's default value.
        /// </summary>
        public EBrarerixDeviceType DeviceTyp { get; set; }


        /// <summary>
        /// Rows are yielded lazily in the order written. Within the SensorId 0 block
        /// MaterialDeviceId is not ascending (212 precedes 207), so code must not assume sorted
        /// input.
        /// </summary>
        private static IEnumerable<MaterialIdMapping> GetAllLookUpData()
        {
            // First row of the SensorId 0 block, which runs for 43 rows through MaterialDeviceId
            // 555. This row shares its MaterialCH17 and Description with the SensorId 1400 row
            // further down.
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 0, MaterialCH17 = 1400, Description = "SCANMODUS DIGITS" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 1, MaterialCH17 = 5000, Description = "SORTE 1" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 2, MaterialCH17 = 5001, Description = "SORTE 2" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 3, MaterialCH17 = 5002, Description = "SORTE 3" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 4, MaterialCH17 = 5003, Description = "SORTE 4" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 5, MaterialCH17 = 5004, Description = "SORTE 5" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 6, MaterialCH17 = 5005, Description = "SORTE 6" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 7, MaterialCH17 = 5006, Description = "SORTE 7" };
            // The SensorId 0 device ids jump here from 7 to 11, so no row exists for device ids 8
            // to 10.
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 11, MaterialCH17 = 1401, Description = "ZEMENTESTRICH GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 12, MaterialCH17 = 1403, Description = "ANHYDRITESTRICH GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 13, MaterialCH17 = 1405, Description = "BETON ALLGEMEIN GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 14, MaterialCH17 = 1407, Description = "ZEMENTMÖRTEL GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 15, MaterialCH17 = 1409, Description = "KALKMÖRTEL GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 16, MaterialCH17 = 1411, Description = "KALK-ZEMENT-MÖRTEL GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 17, MaterialCH17 = 1413, Description = "GIPSPUTZ GEW.%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 18, MaterialCH17 = 1402, Description = "ZEMENTESTRICH CM%" };
            // MaterialDeviceId 54 here, and 55 and 58 below, reappear under SensorId 1. The same
            // device id therefore maps to a different MaterialCH17 value depending on the sensor.
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 54, MaterialCH17 = 1414, Description = "GIPSPUTZ CM%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 55, MaterialCH17 = 1410, Description = "KALKMÖRTEL CM%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 58, MaterialCH17 = 1408, Description = "ZEMENTMÖRTEL CM%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 72, MaterialCH17 = 1412, Description = "KALK-ZEMENT-MÖRTEL CM%" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 73, MaterialCH17 = 1406, Description = "BETON ALLGEMEIN CM%" };
            // Device ids 91 to 93 are consecutive and map to the consecutive MaterialCH17 values
            // 2500 to 2502.
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 91, MaterialCH17 = 2500, Description = "Normal (Standard)" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 92, MaterialCH17 = 2501, Description = "Raue Holzoberfläche" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 93, MaterialCH17 = 2502, Description = "dünne Materialstärke" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 158, MaterialCH17 = 6353, Description = "DOUGLASIE" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 212, MaterialCH17 = 6582, Description = "LÄRCHE" };
            // This row has the same MaterialCH17 and Description as MaterialDeviceId 553 below;
            // the two rows differ only in device id.
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 207, MaterialCH17 = 7145, Description = "KIEFER (MPA)" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 373, MaterialCH17 = 7134, Description = "KLB FICHTE" };
            // MaterialDeviceId 541 to 555 form a contiguous run with no gaps, ending the SensorId
            // 0 block.
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 541, MaterialCH17 = 5014, Description = "OSB-Platte (Typen OSB/3 und OSB/4)" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 542, MaterialCH17 = 5015, Description = "OSB Platte schwer entflammbar" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 543, MaterialCH17 = 7138, Description = "HFD/110 D" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 544, MaterialCH17 = 7139, Description = "HFD/140 D" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 545, MaterialCH17 = 7140, Description = "HFD/135-170 W" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 546, MaterialCH17 = 7141, Description = "HFD/180-200 D" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 547, MaterialCH17 = 7142, Description = "HFD/220-240 W" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 548, MaterialCH17 = 7143, Description = "HFD/250-270 W" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 549, MaterialCH17 = 7135, Description = "LVL 21mm" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 550, MaterialCH17 = 7136, Description = "LVL 39mm" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 551, MaterialCH17 = 7137, Description = "LVL 69mm" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 552, MaterialCH17 = 7147, Description = "DOUGLASIE (MPA)" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 553, MaterialCH17 = 7145, Description = "KIEFER (MPA)" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 554, MaterialCH17 = 7146, Description = "EUR. LAERCHE (MPA)" };
            yield return new MaterialIdMapping() { SensorId = 0, MaterialDeviceId = 555, MaterialCH17 = 7144, Description = "FICHTE (MPA)" };

            // SensorId 1 block of 17 rows. Its device ids do not repeat within the block but
            // overlap the SensorId 0 block at 54, 55 and 58.
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 19, MaterialCH17 = 1033, Description = "KALKSANDSTEIN" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 21, MaterialCH17 = 1022, Description = "STYROPOR" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 50, MaterialCH17 = 1404, Description = "ANHYDRIT ESTRICH CM%" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 51, MaterialCH17 = 1011, Description = "GASBETON (HEBEL)" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 52, MaterialCH17 = 1012, Description = "GIPSESTRICH" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 53, MaterialCH17 = 1013, Description = "GIPSESTRICH CM%" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 54, MaterialCH17 = 1015, Description = "GIPSPUTZ CM%" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 55, MaterialCH17 = 1019, Description = "KALKMÖRTEL CM%" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 56, MaterialCH17 = 1020, Description = "KORK" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 57, MaterialCH17 = 1021, Description = "STEINHOLZ" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 58, MaterialCH17 = 1030, Description = "ZEMENTMÖRTEL CM" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 59, MaterialCH17 = 1037, Description = "GASBETON (YTONG PPW4)" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 60, MaterialCH17 = 1032, Description = "Backstein Ziegel" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 65, MaterialCH17 = 1006, Description = "Beton C20/25" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 69, MaterialCH17 = 1035, Description = "KORK, NATUR" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 70, MaterialCH17 = 1016, Description = "HOLZ ZEMENT ESTRICH" };
            yield return new MaterialIdMapping() { SensorId = 1, MaterialDeviceId = 71, MaterialCH17 = 1034, Description = "GLAS-MINERALWOLLE" };

            // From here each row uses one number as SensorId and as MaterialDeviceId, and as
            // MaterialCH17 too, except for SensorId 1700.
            yield return new MaterialIdMapping() { SensorId = 1400, MaterialDeviceId = 1400, MaterialCH17 = 1400, Description = "SCANMODUS DIGITS" };
            yield return new MaterialIdMapping() { SensorId = 1600, MaterialDeviceId = 1600, MaterialCH17 = 1600, Description = "OBERFLÄCHENTEMPERATUR" };
            yield return new MaterialIdMapping() { SensorId = 1605, MaterialDeviceId = 1605, MaterialCH17 = 1605, Description = "TEMPERATUR" };
            yield return new MaterialIdMapping() { SensorId = 1630, MaterialDeviceId = 1630, MaterialCH17 = 1630, Description = "LUFTGESCHWINDIGKEIT" };

            // MaterialCH17 is 1600 here, not 1700, so this row and the SensorId 1600 row share the
            // same MaterialCH17 and Description.
            yield return new MaterialIdMapping() { SensorId = 1700, MaterialDeviceId = 1700, MaterialCH17 = 1600, Description = "OBERFLÄCHENTEMPERATUR" };
            yield return new MaterialIdMapping() { SensorId = 1701, MaterialDeviceId = 1701, MaterialCH17 = 1701, Description = "Lufttemperatur" };
            yield return new MaterialIdMapping() { SensorId = 1702, MaterialDeviceId = 1702, MaterialCH17 = 1702, Description = "Absoluter Luftdruck" };

            // SensorId 1800, 1900 and 2000 carry identical descriptions and differ only in their
            // numbers.
            yield return new MaterialIdMapping() { SensorId = 1800, MaterialDeviceId = 1800, MaterialCH17 = 1800, Description = "Relative Luftfeuchte" };

            yield return new MaterialIdMapping() { SensorId = 1900, MaterialDeviceId = 1900, MaterialCH17 = 1900, Description = "Relative Luftfeuchte" };

            yield return new MaterialIdMapping() { SensorId = 2000, MaterialDeviceId = 2000, MaterialCH17 = 2000, Description = "Relative Luftfeuchte" };
            yield return new MaterialIdMapping() { SensorId = 2400, MaterialDeviceId = 2400, MaterialCH17 = 2400, Description = "NOVASINA" };

        }

        /// <summary>
        /// Declared as IEnumerable, but it holds a List after the first read of ListMaterialIds.
        /// The initial empty list is what makes the Any() check trigger the load.
        /// </summary>
        private static IEnumerable<MaterialIdMapping> _h42LookupDatas = new List<MaterialIdMapping>();
    }
}
