/*
 * Static helpers turn a charge's measurement table and its JSON config into sensor objects and
 * display-ready values. Material ids are read from bracketed column captions, and columns are
 * sorted to the left or right panel side by their "matIDL" or "matIDR" name prefix. Ids 108 and
 * 109 are special: they produce no sensor of their own, but when 109 is present they set manual or
 * automatic temperature compensation on moisture-wood sensors. Unit helpers rewrite a material's
 * unit label between metric and imperial and scale float cells of one table column. Several
 * helpers catch and log exceptions instead of throwing.
 */
namespace DraveLio.Model.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Extensions;
    using DraveLio.Interfaces.V1.JSON;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.Utilities;
    using DraveLio.Model.MessDaten;
    using DraveLio.Model.Sensors;

    /// <summary>
    /// All members are static and the class keeps no per-instance state.
    /// </summary>
    public class ModelUtilities
    {
        /// <summary>
        /// The MAXSHORTGUIDSIZE.
        /// </summary>
        private static int MAXSHORTGUIDSIZE = 25;

        /// <summary>
        /// The AddFileSecurity.
        /// </summary>
        /// <param name="fileName">The fileName<see cref="string"/>.</param>
        public static void AddFileSecurity(string fileName)
        {
            // Demands full access to the path through a code-access permission object. Only a
            // SecurityException is caught, logged and swallowed, so the caller gets no signal when
            // access is denied; any other exception type still propagates.
            try
            {
                System.Security.Permissions.FileIOPermission f = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, fileName);
                f.Demand();
            }
            catch (System.Security.SecurityException ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("securityException", ex);
            }
        }

        /// <summary>
        /// The ConvertDateTimeToStringDateTime.
        /// </summary>
        /// <param name="dateTime">The dateTime<see cref="DateTime"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ConvertDateTimeToStringDateTime(DateTime dateTime)
        {
            return CommonUtils.ConvertFromNullableDateTimeToStringDateTime(dateTime);
        }

        /// <summary>
        /// The ConvertDateTimeToStringDateTime.
        /// </summary>
        /// <param name="dateTime">The dateTime<see cref="DateTime?"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ConvertDateTimeToStringDateTime(DateTime? dateTime)
        {
            return CommonUtils.ConvertFromDateTimeToStringDateTime(dateTime);
        }

        /// <summary>
        /// The ConvertMeasuredDataFromMetricToImperialSystem.
        /// </summary>
        /// <param name="messReihe">The messReihe<see cref="ABrarerixMessReihe"/>.</param>
        /// <param name="unitSystem">The unitSystem<see cref="ESystemMeasurement"/>.</param>
        /// <param name="dataColumn">The dataColumn<see cref="DataColumn"/>.</param>
        /// <param name="dataTable">The dataTable<see cref="DataTable"/>.</param>
        /// <param name="material">The material<see cref="ABrarerixMaterial"/>.</param>
        public static void ConvertMeasuredDataFromMetricToImperialSystem(ABrarerixMessReihe messReihe, ESystemMeasurement unitSystem, DataColumn dataColumn, DataTable dataTable, ABrarerixMaterial material)
        {
            // The unit label is rewritten for any target system, metric included, before any value
            // is touched. In the imperial case, the material handed to GetAdjustedMesswert
            // therefore already carries the imperial label.
            UpdateSensorMaterialUnit(unitSystem, material);
            // Cell values are converted only for imperial; a metric call changes nothing but the
            // label.
            if (unitSystem == ESystemMeasurement.Imperial)
            {
                int rowsCount = dataTable.Rows.Count;
                // Rows are updated in place in the caller's table, one cell per row in the given
                // column.
                for (int i = 0; i < rowsCount; i++)
                {
                    // Each row has its own try block, so a failing cell is logged and the loop
                    // goes on with the next row.
                    try
                    {
                        DataRow row = dataTable.Rows[i];
                        // With no material there is nothing to convert against, so every row is
                        // skipped.
                        if (material == null)
                        {
                            continue;
                        }

                        string tempUnit = material.Unit;
                        if (!string.IsNullOrEmpty(tempUnit))
                        {
                            tempUnit = tempUnit.ToLower();
                            tempUnit = tempUnit.Trim();
                        }

                        object val = row[dataColumn];
                        // Only boxed float cells are converted; DBNull, doubles and other types
                        // are left as they are.
                        if (val is float)
                        {
                            var temp = (float)val;
                            // The converted value is written back into the same cell it was read
                            // from.
                            temp = UnitSystemConverter.GetAdjustedMesswert(temp, material, unitSystem);
                            row[dataColumn] = temp;
                        }
                    }
                    catch (Exception ex)
                    {
                        DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("ConvertMeasuredDataFromMetricToImperialSystem(2020-18)", ex);
                    }
                }
            }
        }

        /// <summary>
        /// The ExtractListOfSensorsOnRelatedPanelSide.
        /// </summary>
        /// <param name="jsonChargeJsonObject">The jsonChargeJsonObject<see cref="ChargeCsvData"/>.</param>
        /// <param name="listeofRightSensors">The listeofRightSensors<see cref="List{ASensor}"/>.</param>
        /// <param name="sensorLeftSide">The sensorLeftSide<see cref="ESensorSide"/>.</param>
        public static void ExtractListOfSensorsOnRelatedPanelSide(ChargeCsvData jsonChargeJsonObject, out List<ASensor> listeofRightSensors, ESensorSide sensorLeftSide)
        {
            ConverterESondeTypeToSensorObject convertESondeTypeToSensorObject = new ConverterESondeTypeToSensorObject();
            ABrarerixMaterial material = null;
            ASensor sensor = null;
            // Any side other than Right reads columns whose name begins with "matIDL".
            string strPanelSide = "matIDL";
            // The out list is created fresh on every call, so it is empty rather than null when
            // the side has no usable ids.
            listeofRightSensors = new List<ASensor>();
            if (sensorLeftSide == ESensorSide.Right)
            {
                strPanelSide = "matIDR";
            }

            List<string> _listeOfJsonMatIds;
            // Ids come from the bracketed captions of the matching columns; the out list of column
            // names is not used further here.
            List<int> listeofLeftSensors = ModelUtilities.GetListMaterialIdsOnRelatedPanelSide(strPanelSide, jsonChargeJsonObject.DataTable, out _listeOfJsonMatIds);
            // A full copy is taken before ids 108 and 109 are stripped below, because
            // AddAdditionalSettingsToSensor must still see 109 to decide on temperature
            // compensation.
            List<int> _listeRightMaterialIIdCopy = new List<int>();
            if (listeofLeftSensors.Count > 0)
            {
                listeofLeftSensors.ForEach(item =>
                {
                    _listeRightMaterialIIdCopy.Add(item);
                });
            }

            // The flag is computed on the unfiltered list; the out id is not used further.
            bool isSpecial = IsSpecialMaterialFound(listeofLeftSensors, out int specialId);
            // Special ids produce no sensor of their own. For example, ids [3, 109, 7] yield
            // sensors for 3 and 7 only, and both get the additional settings.
            RemoveMaterialWithSpecialIds(listeofLeftSensors);
            if (listeofLeftSensors.Count > 0)
            {
                foreach (int id in listeofLeftSensors)
                {
                    material = BrarerixHolzListe.GetMaterialObjectByMaterialId(id);
                    // Every sensor is built on the requested side.
                    sensor = convertESondeTypeToSensorObject.ConvertSensorEnumToObject(material, sensorLeftSide);
                    sensor.Material = material;
                    // Compensation and airflow properties from the JSON config are applied to each
                    // sensor before the special settings, which may then replace the compensation.
                    DataExtractionHelper.OnExtractTemperatureCompensation(jsonChargeJsonObject?.JsonConfig, sensor);
                    DataExtractionHelper.OnExtractSensorAirFlowProperties(jsonChargeJsonObject?.JsonConfig, sensor);
                    if (isSpecial)
                    {
                        AddAdditionalSettingsToSensor(sensor, isSpecial, jsonChargeJsonObject.JsonConfig, sensorLeftSide, _listeRightMaterialIIdCopy);
                    }

                    listeofRightSensors.Add(sensor);
                }
            }
        }

        /// <summary>
        /// Gets the name, or an empty string if no name is given.
        /// </summary>
        /// <param name="name">The Name<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string GetFormattedName(string name)
        {
            // Null and empty both map to empty; a whitespace-only name comes back unchanged.
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            return name;
        }

        /// <summary>
        /// The GetListMaterialIdsOnRelatedPanelSide.
        /// </summary>
        /// <param name="strPanelSide">The strPanelSide<see cref="string"/>.</param>
        /// <param name="dataTable">The dataTable<see cref="DataTable"/>.</param>
        /// <param name="listeOfJsonMatIds">The listeOfJsonMatIds<see cref="List{string}"/>.</param>
        /// <returns>The <see cref="List{int}"/>.</returns>
        public static List<int> GetListMaterialIdsOnRelatedPanelSide(string strPanelSide, DataTable dataTable, out List<string> listeOfJsonMatIds)
        {
            listeOfJsonMatIds = new List<string>();
            var chartTable = new List<int>();

            // The returned ids and listeOfJsonMatIds stay index-aligned, because a column whose
            // caption cannot be parsed is left out of both. For example, prefix "matIDL" with
            // columns matIDL0 "Wood [12]" and matIDL1 "Air [x]" gives [12] and ["matIDL0"].
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                DataColumn column = dataTable.Columns[i];
                if (column.ColumnName.StartsWith(strPanelSide))
                {
                    Tuple<bool, int> found = GetOrExtractMaterialId(column);
                    if (found.Item1)
                    {
                        chartTable.Add(found.Item2);
                        listeOfJsonMatIds.Add(column.ColumnName);
                    }
                }
            }

            return chartTable;
        }

        /// <summary>
        /// Gets the materialId from the Caption of the dataColumn.
        /// e.g: "..[X]" => X.
        /// </summary>
        /// <param name="column">The column<see cref="DataColumn"/>.</param>
        /// <returns>The <see cref="Tuple{bool, int}"/>.</returns>
        public static Tuple<bool, int> GetOrExtractMaterialId(DataColumn column)
        {
            bool couldparsed = false;
            // Only columns named with a panel-side prefix or the "alternated_" prefix are parsed.
            // Anything else returns (false, -1) without looking at the caption.
            bool isLeftRightPanelSide = column.ColumnName.StartsWith("matIDR") || column.ColumnName.StartsWith("matIDL");
            bool isLeftRightPanelSideAlterated = column.ColumnName.StartsWith("alternated_") || column.ColumnName.StartsWith("alternated_matID");
            if (!isLeftRightPanelSide && !isLeftRightPanelSideAlterated)
            {
                return new Tuple<bool, int>(false, -1);
            }

            // The id sits between the first "[" and the first "]" of the caption. Example: "Wood
            // [12]" gives start 5 and length 3, so Substring(6, 2) is "12".
            int startinx = column.Caption.IndexOf("[");
            int lenght = column.Caption.IndexOf("]") - startinx;
            string str = column.Caption;
            int currentLocationInextractedForBuilding44 = -1;
            // A caption without brackets gives start -1 and length 0, so Substring gets a negative
            // length and throws; that is caught and logged, and the result stays (false, -1).
            // Non-numeric text between the brackets makes TryParse return false and set the id to
            // 0, giving (false, 0).
            try
            {
                couldparsed = int.TryParse(str.Substring(startinx + 1, lenght - 1), out currentLocationInextractedForBuilding44);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ChartMessDatenUI.GetOrExtractMaterialId()", ex);
            }

            return new Tuple<bool, int>(couldparsed, currentLocationInextractedForBuilding44);
        }

        /// <summary>
        /// The GetTempCompensation.
        /// </summary>
        /// <param name="chargeConfigFromCH17Device">The chargeConfigFromCH17Device<see cref="AJsonChargeConfig"/>.</param>
        /// <param name="sensorSide">The sensorSide<see cref="ESensorSide"/>.</param>
        /// <returns>The <see cref="ATemperaturComp"/>.</returns>
        public static ATemperaturComp GetTempCompensation(AJsonChargeConfig chargeConfigFromCH17Device, ESensorSide sensorSide)
        {
            // Left config holds three material-id slots and right holds five. The result stays
            // null unless one of that side's slots is 109, and it is always null for a side other
            // than Left or Right.
            ATemperaturComp tempComp = null;
            List<int> listOfMatId = new List<int>();
            List<int> listOfMatIdRight = new List<int>();
            if (sensorSide == ESensorSide.Left)
            {
                listOfMatId.Add(chargeConfigFromCH17Device.matIDL0);
                listOfMatId.Add(chargeConfigFromCH17Device.matIDL1);
                listOfMatId.Add(chargeConfigFromCH17Device.matIDL2);
                ExtractAdditonalSettingsValues(chargeConfigFromCH17Device, ref tempComp, listOfMatId, ESensorSide.Left);
            }
            else if (sensorSide == ESensorSide.Right)
            {
                listOfMatIdRight.Add(chargeConfigFromCH17Device.matIDR0);
                listOfMatIdRight.Add(chargeConfigFromCH17Device.matIDR1);
                listOfMatIdRight.Add(chargeConfigFromCH17Device.matIDR2);
                listOfMatIdRight.Add(chargeConfigFromCH17Device.matIDR3);
                listOfMatIdRight.Add(chargeConfigFromCH17Device.matIDR4);
                ExtractAdditonalSettingsValues(chargeConfigFromCH17Device, ref tempComp, listOfMatIdRight, ESensorSide.Right);
            }

            return tempComp;
        }

        /// <summary>
        /// Returns true when any material-id slot of the given side in the device config is 108 or
        /// 109. The other side's slots are ignored, and a side other than Left or Right yields
        /// false.
        /// </summary>
        public static bool HasSensorAdditionalSettings(AJsonChargeConfig chargeConfigFromDevice, ESensorSide sensorSide)
        {
            bool isSpecial = false;
            if (sensorSide == ESensorSide.Left)
            {
                isSpecial |= chargeConfigFromDevice.matIDL0 == 108 || chargeConfigFromDevice.matIDL0 == 109;
                isSpecial |= chargeConfigFromDevice.matIDL1 == 108 || chargeConfigFromDevice.matIDL1 == 109;
                isSpecial |= chargeConfigFromDevice.matIDL2 == 108 || chargeConfigFromDevice.matIDL2 == 109;
            }
            else if (sensorSide == ESensorSide.Right)
            {
                isSpecial |= chargeConfigFromDevice.matIDR0 == 108 || chargeConfigFromDevice.matIDR0 == 109;
                isSpecial |= chargeConfigFromDevice.matIDR1 == 108 || chargeConfigFromDevice.matIDR1 == 109;
                isSpecial |= chargeConfigFromDevice.matIDR2 == 108 || chargeConfigFromDevice.matIDR2 == 109;
                isSpecial |= chargeConfigFromDevice.matIDR3 == 108 || chargeConfigFromDevice.matIDR3 == 109;
                isSpecial |= chargeConfigFromDevice.matIDR4 == 108 || chargeConfigFromDevice.matIDR4 == 109;
            }

            return isSpecial;
        }

        /// <summary>
        /// The ParseDateTimeFromString.
        /// </summary>
        /// <param name="creationdatetime">The creationdatetime<see cref="string"/>.</param>
        /// <returns>The <see cref="DateTime?"/>.</returns>
        public static DateTime? ParseDateTimeFromString(string creationdatetime)
        {
            return CommonUtils.ParseDateTimeFromString(creationdatetime);
        }

        /// <summary>
        /// The UpdateSensorMaterialUnit.
        /// </summary>
        /// <param name="currentUsedMetricSystem">The currentUsedMetricSystem<see cref="ESystemMeasurement"/>.</param>
        /// <param name="material">The material<see cref="ABrarerixMaterial"/>.</param>
        public static void UpdateSensorMaterialUnit(ESystemMeasurement currentUsedMetricSystem, ABrarerixMaterial material)
        {
            if (material == null)
            {
                return;
            }

            // The comparison uses a trimmed, upper-case copy, so " m/s " matches "M/S", while the
            // label written back uses its own fixed casing. For example, "m/s" with Imperial
            // becomes "ft/min". Units that already belong to the target system, and units not
            // listed, stay unchanged. Only the label changes; no values are scaled here.
            string unit = material.Unit;
            unit = unit.Trim();
            unit = unit.ToUpper();
            if (unit == "°C" && currentUsedMetricSystem == ESystemMeasurement.Imperial) // UnitSystem Imperial
            {
                material.Unit = "°F";
            }
            else if (unit == "°F" && currentUsedMetricSystem == ESystemMeasurement.Metric)
            {
                material.Unit = "°C";
            }
            else if (unit == "M/S" && currentUsedMetricSystem == ESystemMeasurement.Imperial)
            {
                material.Unit = "ft/min";
            }
            else if (unit == "FT/MIN" && currentUsedMetricSystem == ESystemMeasurement.Metric)
            {
                material.Unit = "m/s";
            }
            else if (unit == "G/KG" && currentUsedMetricSystem == ESystemMeasurement.Imperial)
            {
                material.Unit = "gr/lb";
            }
            else if (unit == "GR/LB" && currentUsedMetricSystem == ESystemMeasurement.Metric)
            {
                material.Unit = "g/kg";
            }
            else if (unit == "G/M³" && currentUsedMetricSystem == ESystemMeasurement.Imperial)
            {
                material.Unit = "gr/ft³";
            }
            else if (unit == "GR/FT³" && currentUsedMetricSystem == ESystemMeasurement.Metric)
            {
                material.Unit = "g/m³";
            }
            else if (unit == "FT³/S" && currentUsedMetricSystem == ESystemMeasurement.Metric)
            {
                material.Unit = "m³/min";
            }
            else if (unit == "M³/MIN" && currentUsedMetricSystem == ESystemMeasurement.Imperial)
            {
                material.Unit = "ft³/s";
            }
        }

        /// <summary>
        /// The GetListMaterialIdsOnRelatedPanelSide.
        /// </summary>
        /// <param name="materialId">The materialId<see cref="int"/>.</param>
        /// <param name="dataTable">The dataTable<see cref="DataTable"/>.</param>
        /// <param name="sensorSide">The sensorSide<see cref="ESensorSide"/>.</param>
        /// <param name="dataColumnName">The dataColumnName<see cref="string"/>.</param>
        /// <returns>The <see cref="DataTable"/>.</returns>
        internal static DataTable GetListMaterialIdsOnRelatedPanelSide(int materialId, DataTable dataTable, ESensorSide sensorSide, out string dataColumnName)
        {
            // Works on a copy, so the caller's table keeps all its columns.
            dataColumnName = string.Empty;
            DataTable dataTableCopy = dataTable.Copy();
            List<string> _listForRemovalColumn = new List<string>();
            bool isColumnName;
            // The copy keeps creationDate, the column for the given id on the given side, and any
            // column carrying the same id on the other side; every other column is listed for
            // removal. dataColumnName ends as the name of the last matching column on the given
            // side, or stays empty if there is none.
            for (int i = 0; i < dataTableCopy.Columns.Count; i++)
            {
                var found = GetOrExtractMaterialId(dataTableCopy.Columns[i]);
                isColumnName = found.Item1;
                int extracedMatId = found.Item2;

                if (materialId == extracedMatId && IsColumnNameLocatedAtSensorSide(dataTableCopy.Columns[i], sensorSide))
                {
                    dataColumnName = dataTableCopy.Columns[i].ColumnName;
                }
                else if (dataTableCopy.Columns[i].ColumnName != "creationDate" && materialId != extracedMatId)
                {
                    _listForRemovalColumn.Add(dataTableCopy.Columns[i].ColumnName);
                }
            }

            // Removal runs after the scan because dropping columns inside the index loop would
            // shift the later columns and skip some of them.
            for (int i = 0; i < _listForRemovalColumn.Count; i++)
            {
                dataTableCopy.RemoveDataTableColumnByName(_listForRemovalColumn[i]);
            }

            return dataTableCopy;
        }

        /// <summary>
        /// The AddAdditionalSettingsToSensor.
        /// </summary>
        /// <param name="sensor">The sensor<see cref="ASensor"/>.</param>
        /// <param name="isSpecialMaterialId">The isSpecialMaterialId<see cref="bool"/>.</param>
        /// <param name="jsonChargeJsonObject">The jsonChargeJsonObject<see cref="AJsonChargeConfig"/>.</param>
        /// <param name="sensorSide">The sensorSide<see cref="ESensorSide"/>.</param>
        /// <param name="listLeftSensorMaterialIds">The listLeftSensorMaterialIds<see cref="List{int}"/>.</param>
        private static void AddAdditionalSettingsToSensor(ASensor sensor, bool isSpecialMaterialId, AJsonChargeConfig jsonChargeJsonObject, ESensorSide sensorSide, List<int> listLeftSensorMaterialIds)
        {
            if (isSpecialMaterialId && sensor is SensorMoistureWood)
            {
                // The existing compensation is read and then replaced, and the new object is
                // assigned back to the sensor; without id 109 there is none and the old one stays.
                ATemperaturComp temperatureCompensation = ((SensorMoistureWood)sensor).TemperatureCompensation;
                // The compensation is first derived from the device config's own material-id slots
                // for this side.
                temperatureCompensation = ModelUtilities.GetTempCompensation(jsonChargeJsonObject, sensorSide);
                // The flag is set for every moisture-wood sensor of a charge with a special id,
                // even when no compensation results.
                sensor.HasAdditonalSetting = true;
                // It is then derived again from the ids found in the table columns. When 109 is
                // present there, this result replaces the first one; otherwise the first one is
                // kept.
                ExtractAdditonalSettingsValues(jsonChargeJsonObject, ref temperatureCompensation, listLeftSensorMaterialIds, sensorSide);
                if (temperatureCompensation != null)
                    ((SensorMoistureWood)sensor).TemperatureCompensation = temperatureCompensation;
            }
        }

        /// <summary>
        /// The ExtractAdditonalSettingsValues.
        /// </summary>
        /// <param name="chargeConfig">The chargeConfig<see cref="AJsonChargeConfig"/>.</param>
        /// <param name="tempcomp">The tempcomp<see cref="ATemperaturComp"/>.</param>
        /// <param name="listLeftSensorMaterialIds">The listLeftSensorMaterialIds<see cref="List{int}"/>.</param>
        /// <param name="sensorSide">The sensorSide<see cref="ESensorSide"/>.</param>
        private static void ExtractAdditonalSettingsValues(AJsonChargeConfig chargeConfig, ref ATemperaturComp tempcomp, List<int> listLeftSensorMaterialIds, ESensorSide sensorSide)
        {
            // Nothing changes unless 109 is among the given ids; 108 on its own leaves tempcomp as
            // it was passed in.
            List<int> listOfSpecialIds = ModelUtilities.GetAdditionalSettingsId(listLeftSensorMaterialIds);
            bool isSensorSideLeft = sensorSide == ESensorSide.Left;
            bool isSensorSideRight = sensorSide == ESensorSide.Right;
            if (!listOfSpecialIds.Contains(109))
            {
                return;
            }

            // For each side, a kind equal to MANUAL_TEMPERATURE_COMPENSATION gives a manual
            // compensation from the stored value divided by ten. Any other kind gives an automatic
            // compensation keyed by that kind and the side. A side other than Left or Right leaves
            // tempcomp untouched.
            if (isSensorSideLeft && chargeConfig.kindOfCompTempL == ATemperaturComp.MANUAL_TEMPERATURE_COMPENSATION)
            {
                tempcomp = new ManualTempCompensation();
                ((ManualTempCompensation)tempcomp).Compensation = chargeConfig.manCompTempL / 10;
            }
            else if (isSensorSideRight && chargeConfig.kindOfCompTempR == ATemperaturComp.MANUAL_TEMPERATURE_COMPENSATION)
            {
                tempcomp = new ManualTempCompensation();
                ((ManualTempCompensation)tempcomp).Compensation = chargeConfig.manCompTempR / 10;
            }
            else if (isSensorSideLeft && chargeConfig.kindOfCompTempL != ATemperaturComp.MANUAL_TEMPERATURE_COMPENSATION)
            {
                tempcomp = new AutomaticTempCompensation();
                ((AutomaticTempCompensation)tempcomp).SetAutomaticTemperatureSensor(chargeConfig.kindOfCompTempL, ESensorSide.Left);
            }
            else if (isSensorSideRight && chargeConfig.kindOfCompTempR != ATemperaturComp.MANUAL_TEMPERATURE_COMPENSATION)
            {
                tempcomp = new AutomaticTempCompensation();
                ((AutomaticTempCompensation)tempcomp).SetAutomaticTemperatureSensor(chargeConfig.kindOfCompTempR, ESensorSide.Right);
            }
        }

        /// <summary>
        /// The GetAdditionalSettingsId.
        /// </summary>
        /// <param name="listLeftSensorMaterialIds">The listLeftSensorMaterialIds<see cref="List{int}"/>.</param>
        /// <returns>The <see cref="List{int}"/>.</returns>
        private static List<int> GetAdditionalSettingsId(List<int> listLeftSensorMaterialIds)
        {
            // Keeps every 108 and 109 in their original order, duplicates included.
            return listLeftSensorMaterialIds.Where(elem => elem == 108 || elem == 109).ToList();
        }

        /// <summary>
        /// The IsColumnNameLocatedAtSensorSide.
        /// </summary>
        /// <param name="dataColumn">The dataColumn<see cref="DataColumn"/>.</param>
        /// <param name="sensorSide">The sensorSide<see cref="ESensorSide"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private static bool IsColumnNameLocatedAtSensorSide(DataColumn dataColumn, ESensorSide sensorSide)
        {
            // Only the "matIDL" and "matIDR" prefixes count, so an "alternated_" column is never
            // placed on a side here.
            bool temp = false;
            try
            {
                if (sensorSide == ESensorSide.Left)
                {
                    temp = dataColumn.ColumnName.StartsWith("matIDL");
                }
                else if (ESensorSide.Right == sensorSide)
                {
                    temp = dataColumn.ColumnName.StartsWith("matIDR");
                }
            }
            catch (Exception ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("column_sensor_side(2020(TER40)", ex);
            }

            return temp;
        }

        /// <summary>
        /// The IsSpecialMaterialFound.
        /// </summary>
        /// <param name="listeOfMaterials">The listeOfMaterials<see cref="List{int}"/>.</param>
        /// <param name="specialMaterialId">The specialMaterialId<see cref="int"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private static bool IsSpecialMaterialFound(List<int> listeOfMaterials, out int specialMaterialId)
        {
            bool found = false;
            specialMaterialId = -1;
            // Stops at the first 108 or 109; specialMaterialId stays -1 when none is found.
            foreach (int currentId in listeOfMaterials)
            {
                if (currentId == 108 || currentId == 109)
                {
                    specialMaterialId = currentId;
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// The RemoveMaterialWithSpecialIds.
        /// </summary>
        /// <param name="_listeOfLeftMaterialIds">The _listeOfLeftMaterialIds<see cref="List{int}"/>.</param>
        private static void RemoveMaterialWithSpecialIds(List<int> _listeOfLeftMaterialIds)
        {
            // Removes in place from the caller's list. Indices are collected in ascending order
            // and removed in reverse so earlier positions do not shift: [5, 108, 7, 109] gives
            // indices [1, 3], which are removed as 3 then 1, leaving [5, 7].
            List<int> _listForRemovalingIndex = new List<int>();
            int count = _listeOfLeftMaterialIds.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (108 == _listeOfLeftMaterialIds[i] || 109 == _listeOfLeftMaterialIds[i])
                    {
                        _listForRemovalingIndex.Add(i);
                    }
                }
            }

            if (_listForRemovalingIndex.Count > 0)
            {
                _listForRemovalingIndex.Reverse();
                _listForRemovalingIndex.ForEach(index =>
                {
                    _listeOfLeftMaterialIds.RemoveAt(index);
                });
            }
        }
    }
}
