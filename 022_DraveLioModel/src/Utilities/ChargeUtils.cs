using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model.MessDaten;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// Static helper class for better solve modifications material ids and other stuff.
    /// </summary>
    static public class ChargeUtils
    {
        /// <summary>
        /// Customizes the column name for TER40 files format.
        /// </summary>
        /// <param name="table"></param>
        public static void CustomizesDataTableHeader(this DataTable table)
        {
            string key = "matID";
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn headerCol = table.Columns[i];
                if (headerCol.ColumnName.StartsWith(key))
                {
                    BrarerixMaterial mat = null;
                    string resultMatLongTerm = ChargeCsvData.GetMaterialNameFromMatId(headerCol, out mat);

                    headerCol.Caption = resultMatLongTerm;
                }
            }
        }

        /// <summary>
        /// Modifies a given datable so all matID in the header column title are changed through the correct custom id or material id.
        /// </summary>
        public static string GetCustomizedName(string columnName, List<int> listAlternatedMatIds)
        {
            string newMaterialId = String.Join(",", listAlternatedMatIds);
            // For ids 3 and 7 this gives "[3,7]"; for an empty list it gives "[]".
            newMaterialId = "[" + newMaterialId + "]";

            //Remove the content between '[' and ']'
            columnName = RemoveBetween(columnName, '[', ']');
            columnName = columnName.Replace("[]", newMaterialId); //Original ([1]-Kartoffel [166])

            return columnName;
        }

        /// <summary>
        /// Gets the column generated name with list of ids.
        /// </summary>
        public static string GetCustomizedName(DataColumn column, List<int> listAlternatedMatIds)
        {
            string newMaterialId = String.Join(",", listAlternatedMatIds);
            newMaterialId = "[" + newMaterialId + "]";

            //Remove the content between '[' and ']'
            var cleanedCaption = RemoveBetween(column.Caption, '[', ']');

            var newCaption = cleanedCaption.Replace("[]", newMaterialId); //Original ([1]-Kartoffel [166])
            return newCaption;
        }

        /// <summary>
        /// Returns a data table of the given material_id.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDataTableBrarerixMaterials(DataTable dataTable)
        {
            var matIdTitle = Resources.TextMaterialIdentifier;
            var nameTitle = Resources.TextDataGridColumnMaterialIdName;
            var unitTitle = Resources.TextDataGridColumnMaterialIdUnit;
            var columnTitleSensor = Resources.TextColumnSensorTyp;

            var resultTable = new DataTable();

            resultTable.TableName = Resources.TextMaterialNameSimpleName;
            resultTable.Columns.Add(matIdTitle, typeof(int));
            resultTable.Columns.Add(nameTitle, typeof(string));
            resultTable.Columns.Add(unitTitle, typeof(string));
            resultTable.Columns.Add(columnTitleSensor, typeof(string));

            var key = "matID";

            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                DataColumn headerCol = dataTable.Columns[i];

                if (headerCol.ColumnName.StartsWith(key))
                {
                    BrarerixMaterial mat = null;
                    var resultMatLongTerm = ChargeCsvData.GetMaterialNameFromMatId(headerCol, out mat);
                    headerCol.Caption = resultMatLongTerm;

                    var newRow = resultTable.NewRow();
                    // Columns with an unknown material still add a row, with every field left
                    // empty, so the rows keep the same order as the matID columns.
                    if (mat != null)
                    {
                        newRow[matIdTitle] = mat.Id;
                        newRow[nameTitle] = mat.Sorte;
                        newRow[unitTitle] = mat.Unit;
                        newRow[columnTitleSensor] = mat.Sonde;
                    }

                    resultTable.Rows.Add(newRow);
                }
            }

            return resultTable;
        }

        public static DataTable GetDataTableOfAbbreviatedTerms(DataTable dataTable)
        {
            string threePointsAbbTitle = Resources.TextExcelTabPanelAbbreviation;
            string threePointsDescrTitle = Resources.TextExcelTabPanelDescription;
            var outputTable = new DataTable();
            outputTable.TableName = Resources.TextAbbreviation;

            var colAbb = outputTable.Columns.Add(threePointsAbbTitle, typeof(string));
            var colDesc = outputTable.Columns.Add(threePointsDescrTitle, typeof(string));

            //only one set of <index>-<material name>
            var resultRow = outputTable.NewRow();
            resultRow[colAbb] = "(1)";
            resultRow[colDesc] = Resources.TextMeasurementChannelLeft; // Default Description value.
            outputTable.Rows.Add(resultRow);

            resultRow = outputTable.NewRow();
            resultRow[colAbb] = "(2)";
            resultRow[colDesc] = Resources.TextMeasurementChannelRight;// Default Description value.
            outputTable.Rows.Add(resultRow);

            //3P sensorIDL
            resultRow = outputTable.NewRow();
            resultRow[colAbb] = "sensorIDL";
            resultRow[colDesc] = Resources.TextExcelAbbColSensorLeftIdentifier;// Default Description value.
            outputTable.Rows.Add(resultRow);

            //3P sensorIDR
            resultRow = outputTable.NewRow();
            resultRow[colAbb] = "sensorIDR";
            resultRow[colDesc] = Resources.TextExcelAbbColSensorRightIdentifier;// Default Description value.
            outputTable.Rows.Add(resultRow);

            return outputTable;
        }

        /// <summary>
        /// Gets the list of the alternated material ids.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static List<int> GetListAlternatedMaterialIds(this DataTable dataTable)
        {
            var listAlternatedMatIds = new List<int>();

            if (dataTable is null)
            {
                return listAlternatedMatIds;
            }

            string prefix = "matID";
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                System.Data.DataColumn column = dataTable.Columns[i];
                if (column.ColumnName.StartsWith(prefix))
                {
                    if (MatchCustomAlternatedRowsValues(column))
                    {
                        var length = dataTable.Rows.Count;
                        for (int j = 0; j < length; j++)
                        {
                            // Each cell must hold a boxed Single; any other type, including
                            // DBNull, throws InvalidCastException.
                            var id = (int)((Single)(dataTable.Rows[j][column.ColumnName]));
                            if (!listAlternatedMatIds.Contains(id) && BrarerixMaterial.IsValidBrarerixMaterialId(id))
                            {
                                listAlternatedMatIds.Add(id);
                            }
                        }
                    }
                }
            }

            // The list has no duplicates by this point; the order follows the first time each id
            // appears.
            return listAlternatedMatIds.Select(elem => elem).Distinct().ToList();
        }

        /// <summary>
        /// Returns a list of indexes of the rows where given material id could found in column.
        /// </summary>
        public static List<int> GetListIndexesOfGivenAlternatedMaterialId(DataTable dataTable, int searchMaterialId)
        {
            var result = new List<int>();
            string prefix = "matID";
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                System.Data.DataColumn column = dataTable.Columns[i];
                if (column.ColumnName.StartsWith(prefix))
                {
                    if (MatchCustomAlternatedRowsValues(column))
                    {
                        var length = dataTable.Rows.Count;
                        for (int j = 0; j < length; j++)
                        {
                            var id = (int)((Single)(dataTable.Rows[j][column.ColumnName]));

                            if (id == searchMaterialId)
                            {
                                result.Add(j);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the material id from messreihe sensor.
        /// </summary>
        public static string GetMaterialId(ABrarerixMessReihe messReihe)
        {
            string matIdStr = "";
            try
            {
                matIdStr = messReihe.Sensor.Material.Id.ToString();
            }
            catch (Exception x) { Interfaces.V1.BrarerixLogger.LogBook.LogEntry("get_material_id(2020(TER40)", x, ""); }
            return matIdStr;
        }

        /// <summary>
        /// Gets the material unit from messreihe sensor.
        /// </summary>
        public static string GetMaterialUnit(ABrarerixMessReihe messReihe)
        {
            return messReihe.Sensor.Material.Unit;
        }

        /// <summary>
        /// Gets the material unit from given material.
        /// </summary>
        public static string GetMaterialUnit(ABrarerixMaterial material)
        {
            return material.Unit;
        }

        /// <summary>
        /// Checks if the file header column names matches with alternate messwerten.
        /// </summary>
        public static bool MatchAlternatedRowsValue(DataColumn datacolumn)
        {
            return datacolumn.Caption.StartsWith("[1]-") && datacolumn.Caption.EndsWith("[]");
        }

        /// <summary>
        /// Checks if the file header column names matches with alternate messwerten.
        /// </summary>
        public static bool MatchCustomAlternatedRowsValues(DataColumn datacolumn)
        {
            // Columns named "alternated_..." are excluded, even when their caption matches the
            // pattern.
            var isNotAlternated = datacolumn.ColumnName.StartsWith("alternated_") ? false : true;
            var endsWithEmptyBrackets = datacolumn.Caption.EndsWith("[]") ? true : false;
            return (datacolumn.Caption.StartsWith("[1]-") && endsWithEmptyBrackets && isNotAlternated);
        }

        /// <summary>
        /// Adds the given list of alternated material ids to the output data table.
        /// </summary>
        /// <param name="listAlternatedMaterialIds"></param>
        public static void AddAlternatedMaterialList(
            DataTable dataTableMessdaten,
            DataTable datableOuput,
            List<int> listAlternatedMaterialIds)
        {
            // A single id produces no rows; the summary is built only when two or more ids are
            // present.
            if (listAlternatedMaterialIds.Count() > 1)
            {
                DataColumn colIdValue = null;
                var found = false;
                foreach (int matId in listAlternatedMaterialIds)
                {
                    foreach (var item in dataTableMessdaten.Columns)
                    {
                        var column = item as DataColumn;
                        if (column is null)
                        {
                            continue;
                        }

                        // Entered, when alternated material in template name has been found.
                        if (column.Caption.Contains(matId.ToString()))
                        {
                            colIdValue = column;
                            found = true;
                            break;
                        }
                    }

                    if (found)
                    {
                        break;
                    }
                }

                foreach (int materialId in listAlternatedMaterialIds)
                {
                    var rowToAdd = datableOuput.NewRow();
                    // The rows follow the order of the list. Columns 0 to 6 of the output table
                    // must already exist.
                    var material = BrarerixHolzListe.GetMaterialObjectByMaterialId(materialId);
                    var materialName = material.GetFriendlySeriesNameByGivenSensor(Interfaces.V1.AppDataContext.MainViewModel.CurrentUsedMeasurementSystem);
                    rowToAdd[0] = materialName;

                    //get the list index of the material_id and create a local copy of the material data.
                    List<int> indexes = GetListIndexesOfGivenAlternatedMaterialId(dataTableMessdaten, materialId);
                    List<double> groupAlternative = new List<double>();

                    //fill the list with the values with the given indexes.
                    for (int i = 0; i < dataTableMessdaten.Rows.Count; i++)
                    {
                        var row = dataTableMessdaten.Rows[i];
                        if (indexes.Contains(i) && colIdValue != null)
                        {
                            Single value = (Single)row[colIdValue];
                            // NaN samples are left out, so Count gives the number of samples that
                            // are not NaN.
                            if (!Single.IsNaN(value))
                            {
                                groupAlternative.Add(value);
                            }
                        }
                    }

                    // if list contains elements, calculate the values and fill the columns.
                    if (groupAlternative.Count > 0)
                    {
                        rowToAdd[1] = groupAlternative.Average().ToString("F2");
                        rowToAdd[2] = groupAlternative.StandardDeviation().ToString("F2");
                        rowToAdd[3] = groupAlternative.Min().ToString("F2");
                        rowToAdd[4] = groupAlternative.Max().ToString("F2");
                        rowToAdd[5] = groupAlternative.Count.ToString();
                    }
                    else
                    {
                        rowToAdd[1] = "-";
                        rowToAdd[2] = "-";
                        rowToAdd[3] = "-";
                        rowToAdd[4] = "-";
                        rowToAdd[5] = "-";
                    }
                    //put the unit to the last column
                    rowToAdd[6] = material.Unit;

                    //add the calculated value to the output.
                    datableOuput.Rows.Add(rowToAdd);
                }
            }
        }

        /// <summary>
        /// Removes the betwen string
        /// </summary>
        private static string RemoveBetween(string inputString, char begin, char end)
        {
            // The begin and end arguments are ignored; the brackets '[' and ']' are always used.
            int startIndex = inputString.LastIndexOf('[');
            int length = inputString.LastIndexOf(']') - startIndex;
            // With no ']' after the last '[', or no brackets at all, the string is returned
            // unchanged.
            if (length > 0 && length < inputString.Length)
            {
                inputString = inputString.Substring(0, startIndex) + "[]" + inputString.Substring(startIndex + length + 1);
                return inputString;
            }
            else
            {
                return inputString;
            }
        }
    }
}
