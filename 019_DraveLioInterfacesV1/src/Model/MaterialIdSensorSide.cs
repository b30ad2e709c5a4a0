/*
 * Describes how a material id maps to a sensor side and a series name, as a data contract, with
 * static helpers that search a list of these entries. Each helper scans in list order and acts on
 * the first match only, so later duplicates are ignored. The two setters change that matched entry
 * in place, so the caller's list shows the change. FormattteData holds two strings and no logic.
 */
using DraveLio.Interfaces.V1.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Model
{
    [DataContract(Name ="MaterialIdSensorSide")]
    public class MaterialIdSensorSide
    {
        /// <summary>
        /// All three members use Order 1, so DataContractSerializer sorts them by their contract
        /// names within that order.
        /// </summary>
        [DataMember(Name = "MaterialId",Order =1)]
        public string MaterialJsonId { get; set; }

        [DataMember(Name = "SensorSide", Order = 1)]
        public ESensorSide SensorSide { get; set; }

        [DataMember(Name = "SeriesName", Order = 1)]
        public String SeriesName { get; set; } 

        /// <summary>
        /// Returns the first entry whose MaterialJsonId equals the given id, using case-sensitive
        /// ordinal comparison, or null when nothing matches or the list is empty.
        /// </summary>
        public static MaterialIdSensorSide GetObjectForMaterialId(string jsonMaterialId, List<MaterialIdSensorSide> listeOfMatSensorSides)
        {
            MaterialIdSensorSide objMaterialIdSensorSide = null;
            foreach (var materialIdSensorSide in listeOfMatSensorSides)
            {
                if (materialIdSensorSide.MaterialJsonId == jsonMaterialId)
                {
                    objMaterialIdSensorSide = materialIdSensorSide;
                    break;
                }
            }
            return objMaterialIdSensorSide;
        }

        public static ESensorSide GetYAxisPositionSideForMaterialId(String jsonmaterialID, List<MaterialIdSensorSide> listeOfMatSensorSides)
        {
            // LEFT_CHANNEL is returned when no entry matches, so a caller cannot tell a missing id
            // from a real left-side entry.
            ESensorSide materialSensorPos = ESensorSide.LEFT_CHANNEL;
            foreach(MaterialIdSensorSide materialIdSensorSide in listeOfMatSensorSides)
            {
                if(materialIdSensorSide.MaterialJsonId == jsonmaterialID)
                {
                    materialSensorPos = materialIdSensorSide.SensorSide;
                    break;
                }
            }
            return materialSensorPos;
        }
        /// <summary>
        /// Matches on SeriesName, not on the material id, and does nothing when no series matches.
        /// </summary>
        public static void SetObjectItemSensorPosition(List<MaterialIdSensorSide> listeOfMatSensorSides, String seriesName, ESensorSide sensorSide)
        {
            MaterialIdSensorSide materialIdSensor = null;
            foreach (MaterialIdSensorSide objMaterialIdSensorSide in listeOfMatSensorSides)
            {
                if (objMaterialIdSensorSide.SeriesName == seriesName)
                {
                    materialIdSensor = objMaterialIdSensorSide;
                    break;
                }
            }
            if (materialIdSensor != null)
            {
                materialIdSensor.SensorSide = sensorSide;
            }
        }
        /// <summary>
        /// The sensorId argument is compared against MaterialJsonId. Side and series name are both
        /// overwritten only when a match exists.
        /// </summary>
        public static void UpdateSeriesNameByGivenSensorId(List<MaterialIdSensorSide> listeOfMatSensorSides, ESensorSide sensorSide , String sensorId, String newSeriesName)
        {
            MaterialIdSensorSide materialIdSensor = null;
            foreach (MaterialIdSensorSide objMaterialIdSensorSide in listeOfMatSensorSides)
            {
                if (objMaterialIdSensorSide.MaterialJsonId == sensorId)
                {
                    materialIdSensor = objMaterialIdSensorSide;
                    break;
                }
            }
            if (materialIdSensor != null)
            {
                materialIdSensor.SensorSide = sensorSide;
                materialIdSensor.SeriesName = newSeriesName;
            }
        }

    }

    public class FormattteData
    {
        public string AllFormattedCsvData { get; set; }
        public string AllFormattedDateTime { get; set; }
    }
}
