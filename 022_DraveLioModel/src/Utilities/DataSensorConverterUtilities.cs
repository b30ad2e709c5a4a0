/*
 * Derives extra measurement columns in a charge's CSV DataTable from the temperature, humidity,
 * pressure and flow columns it already has. FillDataTableWithRelatedFcn, or its Task.Run wrapper,
 * picks one charge or every charge of a project and hands each to
 * FillDataWithMeasurementDataHelper. That helper first strips previously calculated columns, then
 * runs three passes in a fixed order: sorption values from an embedded IronPython script,
 * humidity-derived values (dew point, enthalpy, Ugl and others) through CalculationRHT, and volume
 * flow from the charge's JSON geometry. Each pass finds its input columns by matching material Id
 * text against column captions. It adds the target column when it is missing and writes one float
 * per row, storing NaN and a log entry where a write throws. Per-row intermediate results travel
 * through SensorCalculator and SensorCalculatorList.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using IronPython;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// Holds no fields; every method works only on the charge, DataTable and material objects
    /// passed in.
    /// </summary>
    public class DataSensorConverterUtilities
    {
        #region API

        /// <summary>
        /// Create measurement values for a data-table from static folder Resources.RHTSorptionsCalculations
        /// </summary>
        /// <param name="selectedCharge">current charge with data-table from csv-file</param>
        public static void FillDataTableWithRelatedFcn(ABrarerixProject selectedProject,
            ABrarerixCharge selectedCharge, bool isAppliedForAllCharges)
        {
            // sanity check
            if (selectedProject == null) return;

            // If thsi is not true
            if (!isAppliedForAllCharges)
            {
                // Only apply for current teest folder
                FillDataWithMeasurementDataHelper(selectedCharge);
            }
            else
            {
                // Otherwise, Clear values from all charges
                foreach (var charge in selectedProject.Charges)
                {
                    // Null entries in Charges are skipped. After this loop the selected charge is
                    // processed again, whether or not it is in Charges. A null selectedCharge
                    // still reaches the helper, which returns at once because its table lookup is
                    // null-conditional.
                    if (charge != null)
                    {
                        charge.ClearAllMeasurements();
                        // Apply for all tests folder
                        FillDataWithMeasurementDataHelper(charge);
                    }
                }

                // Also
                // Clear values of selected Charge to None if applies
                if (selectedCharge != null)
                    selectedCharge.ClearAllMeasurements();

                // Now, Apply for all tests folder
                FillDataWithMeasurementDataHelper(selectedCharge);
            }
        }

        /// <summary>
        /// Runs FillDataTableWithRelatedFcn on a thread-pool thread through Task.Run. Any exception
        /// it throws is captured in the returned Task and surfaces when the task is awaited.
        /// DataTable does not synchronise concurrent access, so callers should not use the affected
        /// tables until the task completes.
        /// </summary>
        public static Task FillDataTableWithRelatedMeasurementDataAsync(ABrarerixProject selectedProject,
            ABrarerixCharge selectedCharge, bool isAppliedForAllCharges)
        {
            return Task.Run(() =>
            {
                FillDataTableWithRelatedFcn(selectedProject, selectedCharge, isAppliedForAllCharges);
            });
        }

        /// <summary>
        /// Returns the ColumnName of the first column, in table order, whose Caption contains
        /// identifier as an ordinal, case-sensitive substring, or an empty string when no caption
        /// does. Because this is a substring test, identifier "1700" also matches a caption
        /// containing "17001", and the first such column wins.
        /// </summary>
        public static string GetColumnNameWithId(DataTable datacsv, string identifier)
        {
            string columnName = "";

            foreach (System.Data.DataColumn datacolumn in datacsv.Columns)
            {
                if (datacolumn.Caption.Contains(identifier))
                {
                    columnName = datacolumn.ColumnName;
                    break;
                }
            }
            return columnName;
        }

        /// <summary>
        /// Returns the first column whose ColumnName starts with identifier, or null when none
        /// does. Callers pass a full name obtained from GetColumnNameWithId, which turns a caption
        /// match into the DataColumn object. An earlier column whose name merely begins with the
        /// same text would be returned instead.
        /// </summary>
        public static DataColumn GetColumnNameWithId2(DataTable datacsv, string identifier)
        {
            DataColumn datacolumnRet = null;

            foreach (System.Data.DataColumn datacolumn in datacsv.Columns)
            {
                if (datacolumn.ColumnName.StartsWith(identifier))
                {
                    datacolumnRet = datacolumn;
                    break;
                }
            }
            return datacolumnRet;
        }

        /// <summary>
        /// Copies one column into a float array with one entry per row, in row order. The unboxing
        /// cast succeeds only when the cell holds a boxed float. DBNull, any other stored type, or
        /// a column name missing from the table throws; the exception is swallowed and the entry
        /// repeats the last value read successfully, or 0 if none has been read yet. Example: cells
        /// 21.5, DBNull, 22.0 give [21.5, 21.5, 22.0].
        /// </summary>
        public static float[] GetMeasurementRowsDataForGivenColumnName(DataTable datacsv, string humidityColName)
        {
            List<float> columnRowsData = new List<float>();
            // Declared outside the loop so that its value survives a failed cast and is reused for
            // that row.
            float columnValue = 0;

            var rows = datacsv.Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                try
                {
                    columnValue = (float)datacsv.Rows[i][humidityColName];
                }
                catch
                {
                }
                columnRowsData.Add(columnValue);
            }
            return columnRowsData.ToArray();
        }


        #endregion API


        #region Helper functions

        /// <summary>
        /// Writes sensorValue, narrowed to float, only when conversionSuccessed is true; otherwise
        /// the cell keeps whatever it already holds. A write that throws, such as one into a column
        /// whose DataType rejects a float, is replaced with NaN and the exception is logged.
        /// </summary>
        private static void AddConvertedMeasurementData(DataColumn datacolumn, DataRow dataRow,
            double sensorValue, bool conversionSuccessed)
        {
            if (conversionSuccessed)
            {
                try
                {
                    dataRow[datacolumn] = (float)sensorValue;
                }
                catch (Exception ex)
                {
                    dataRow[datacolumn] = float.NaN;
                    BrarerixLogger.LogBook.LogEntry("FillDataWithMeasurement(1)", ex, "");
                }
            }
        }

        /// <summary>
        /// Computes an intermediate term as 10^(8.19625 - 1730.63/(233.46 + T)) scaled by
        /// humidity/100, then solves that same expression for T at the scaled value. At 100 %
        /// humidity the result therefore equals the input temperature, and lower humidity gives a
        /// lower result. Humidity 0 makes Log10 return negative infinity and the result -233.46.
        /// </summary>
        private static float CalcDewPoint(float humidity, float temperature)
        {
            double dampfdruck = Math.Pow(10, (8.19625 - (1730.63 / (233.46 + temperature)))) * humidity / 100;
            return (float)((1730.63 / (8.19625 - Math.Log10(dampfdruck))) - 233.46);
        }

        /// <summary>
        /// Rounds both inputs to one decimal, converts temperature to Fahrenheit and humidity to a
        /// 0–1 fraction, then evaluates the polynomial terms x1–x5. For inputs below the bounds it
        /// returns the fixed value 999.99 instead. CalculateRHTValuesHelperFcn stores the result
        /// ×10 and rounded, and CalculationRHT divides it by 10 again.
        /// </summary>
        private static double CalcUgl(double Temp, double Humidity)
        {
            // The 2 lines below is to make sure Precison stays as expected -
            // Example Temp = 22.45, Humidity = 65.675;
            Temp = (int)((Temp * 10) + 0.5) / 10d;
            // Adding 0.5 and then truncating with (int) rounds half up for non-negative inputs:
            // 22.46 → 225.1 → 225 → 22.5. The cast truncates toward zero, so a negative input such
            // as -3.46 gives -34.1 → -34 → -3.4.
            Humidity = (int)((Humidity * 10) + 0.5) / 10d;

            // Example: 22.5 becomes 72.5 here, and humidity 65.7 becomes 0.657 on the next line.
            var TempF = 1.8 * Temp + 32;             // Convert temp to fahrenheit
            var rH = Humidity / 100;                 // Convert rH to a number in [0-1]

            // Keep Results within their operational bounds!
            if (TempF < -200 || rH < 0)
                return 999.99;

            // Reached only when TempF ≥ -200 and rH ≥ 0. x3 = x2·rH enters the denominator 1 - x3,
            // and because this is double arithmetic, x3 equal to 1 yields infinity or NaN rather
            // than an exception.
            double x1 = 330 + 0.452 * TempF + 0.00415 * TempF * TempF;
            double x2 = 0.791 + 0.000463 * TempF - 0.000000844 * TempF * TempF;
            double x3 = x2 * rH;
            double x4 = 6.34 + 0.000775 * TempF - 0.0000935 * TempF * TempF;
            double x5 = 1.09 + 0.0284 * TempF - 0.0000904 * TempF * TempF;
            var Ugl = (1800 / x1 * (x3 / (1 - x3) + (x4 * x3 + 2 * x4 * x5 * x2 * x2 * rH * rH) / (1 + x4 * x3 + x4 * x5 * x2 * x2 * rH * rH)));
            return Ugl;
        }

        /// <summary>
        /// For each sorption material in the charge's selected list, this loads the embedded Python
        /// script into a fresh IronPython engine and instantiates the rhtSorptionCalculater class
        /// that the script defines. It then maps every row's temperature through
        /// transformSHTSorptionValue into the material's own column. The temperature and humidity
        /// columns for the Id's hundreds base must both exist, although only temperature is passed
        /// to the script.
        /// </summary>
        private static void CalculateAdditionalSensorValuesForSpecialSorptionsKennlinien(ABrarerixCharge charge, DataTable datatableCharge)
        {
            int rowsSize = datatableCharge.Rows.Count;
            // Convert csv data row into an array/list of measurement data (double values)
            // According to C#- nature, array variables are already initialized with default/Zero values
            float[] Bitmap_Tempwerte = new float[rowsSize];
            float[] Bitmap_Feuchtwerte = new float[rowsSize];
            float[] Bitmap_Luftdruck = new float[rowsSize];

            // convert temp. (see csv-file column) over SHT-sorption-objects into sorption values
            foreach (IBrarerixMaterial material in charge.ChargeFileCsvData.ListeOfSelectedAdditionalBrarerixMaterials)
            {
                // A new engine and scope are built, and the script is executed again, for every
                // sorption material, so the setup cost grows with the number of such materials.
                if (material.IsSorptionMaterial == true)
                {
                    // Initiate the engine.
                    ScriptEngine pyEngine = IronPython.Hosting.Python.CreateEngine();
                    ScriptScope scope = pyEngine.CreateScope();

                    // Execute our python code.
                    pyEngine.Execute(Properties.Resources.RHTSorptionsCalculations, scope);

                    // Get the object representing python code(the only variable in it).
                    dynamic pyCalc = scope.GetVariable("rhtSorptionCalculater");

                    // Create the calculator instance
                    dynamic rahmenGrundkennwertSht = pyCalc();

                    // Build the column identifiers from the Id
                    int idbase = material.Id / 100 * 100;
                    // Integer division drops the last two digits. Id 1704 gives base 1700, so
                    // temperature, humidity and pressure are read from the columns whose captions
                    // contain "1700", "1701" and "1702".
                    string strId0Temp = idbase.ToString();
                    string strId0Humidity = (idbase + 1).ToString();
                    string strId0Pressure = (idbase + 2).ToString();
                    string strId = material.Id.ToString();
                    string strColumnTempName = GetColumnNameWithId(datatableCharge, strId0Temp);
                    string strColumnHumidityName = GetColumnNameWithId(datatableCharge, strId0Humidity);
                    string strColumnPressureName = GetColumnNameWithId(datatableCharge, strId0Pressure);

                    DataColumn datacolumnToBeUpdated;

                    // Sanity check, does csv-file contain necessary input data.
                    if (!string.IsNullOrEmpty(strColumnTempName) && !string.IsNullOrEmpty(strColumnHumidityName))
                    {
                        // The target column is created before it is looked up, so the next lookup
                        // by the material's own Id finds either a column that already existed or
                        // the one just added.
                        CreateColumnIfNotAlreadyExists(datatableCharge, material);

                        string columnName = GetColumnNameWithId(datatableCharge, strId);

                        // Now calculate and fill the sorption-value - target column
                        datacolumnToBeUpdated = GetColumnNameWithId2(datatableCharge, columnName);

                        // A row whose temperature cell is not a boxed float reuses the previous
                        // row's value, or 0 if no earlier row was read.
                        Bitmap_Tempwerte = GetMeasurementRowsDataForGivenColumnName(datatableCharge, strColumnTempName);

                        var rows = datatableCharge.Rows.Count;
                        for (int i = 0; i < rows; i++)
                        {
                            DataRow datarow = datatableCharge.Rows[i];

                            // Temperature is multiplied by 10 before the call and the script's
                            // result is divided by 10, so 21.5 is passed as 215.0. value is
                            // dynamic, so the division and the later float cast are resolved at
                            // run time. Errors thrown by the script call itself are outside the
                            // try and propagate to the caller.
                            dynamic value = rahmenGrundkennwertSht.transformSHTSorptionValue(material.Id, Bitmap_Tempwerte[i] * 10d) / 10d;
                            try
                            {
                                // A result that cannot be cast to float or written is stored as
                                // NaN and logged, and the loop continues with the next row.
                                datarow[datacolumnToBeUpdated] = (float)value;
                            }
                            catch (Exception ex)
                            {
                                datarow[datacolumnToBeUpdated] = float.NaN;
                                BrarerixLogger.LogBook.LogEntry("SorptionKennlinnien(1)", ex, "");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each selected, non-sorption material whose base temperature and humidity columns
        /// exist, computes every humidity-derived value for all rows with CalculationRHT. It then
        /// copies the one quantity that the material's Id selects into the material's column.
        /// Pressure comes from the base+2 column when present; otherwise every row uses 970 and the
        /// charge receives a warning text. The full per-row calculation is repeated for each
        /// qualifying material, even when several share the same input columns.
        /// </summary>
        private static void CalculateAdditionalSensorValuesForTemperatureAndHumidityValues(ABrarerixCharge charge, DataTable datatableCharge)
        {
            int rowsSize = datatableCharge.Rows.Count;
            // Convert csv data row into an array/list of measurement data (double values)
            // According to C#- nature, array variables are already initialized with default/Zero values
            float[] Bitmap_Tempwerte = new float[rowsSize];
            float[] Bitmap_Feuchtwerte = new float[rowsSize];
            float[] Bitmap_Luftdruck = new float[rowsSize];

            // Sorption materials are left to the sorption pass, and null or unselected entries are
            // skipped.
            foreach (IBrarerixMaterial material in charge.ChargeFileCsvData.ListeOfSelectedAdditionalBrarerixMaterials)
            {
                // Sanity check
                if (material == null || material.IsSorptionMaterial == true || material.IsSelected == false)
                    continue;

                // Build the column identifiers from the Id
                int idbase = material.Id / 100 * 100;
                // Uses the same hundreds-base derivation as the sorption pass: Id 1803 reads the
                // columns matched by "1800", "1801" and "1802".
                string strId0Temp = (idbase).ToString();
                string strId0Humidity = (idbase + 1).ToString();
                string strId0Pressure = (idbase + 2).ToString();
                string strId = material.Id.ToString();
                string strColumnTempName = GetColumnNameWithId(datatableCharge, strId0Temp);
                string strColumnHumidityName = GetColumnNameWithId(datatableCharge, strId0Humidity);
                string strColumnPressureName = GetColumnNameWithId(datatableCharge, strId0Pressure);

                string columnName;
                DataColumn datacolumnToBeUpdated;

                // Sanity check, does csv-file contain necessary input data.
                if (!string.IsNullOrEmpty(strColumnTempName) && !string.IsNullOrEmpty(strColumnHumidityName))
                {
                    CreateColumnIfNotAlreadyExists(datatableCharge, material);

                    // Now calculate and fill the target column
                    columnName = GetColumnNameWithId(datatableCharge, strId);
                    // Two-step lookup: the caption match yields a column name, and the name-prefix
                    // match turns it into the DataColumn that receives the values.
                    datacolumnToBeUpdated = GetColumnNameWithId2(datatableCharge, columnName);

                    Bitmap_Tempwerte = GetMeasurementRowsDataForGivenColumnName(datatableCharge, strColumnTempName);
                    // The temperature, humidity and pressure arrays each hold one entry per row,
                    // which CalculationRHT relies on when it indexes all three up to the humidity
                    // array's length.
                    Bitmap_Feuchtwerte = GetMeasurementRowsDataForGivenColumnName(datatableCharge, strColumnHumidityName);

                    if (!string.IsNullOrEmpty(strColumnPressureName))
                    {
                        // We have a Pressure Column - Get Pressure row Values
                        Bitmap_Luftdruck = GetMeasurementRowsDataForGivenColumnName(datatableCharge, strColumnPressureName);
                    }
                    else
                    {
                        // No Data - Fill with 970 and set warning message
                        Bitmap_Luftdruck = new float[Bitmap_Feuchtwerte.Length];
                        // The default array is sized from the humidity array so that
                        // CalculationRHT can index all three arrays in step.
                        for (int i = 0; i < Bitmap_Luftdruck.Length; i++)
                        {
                            Bitmap_Luftdruck[i] = 970;
                        }
                        // The warning is stored on the charge's CSV data.
                        // FillDataWithMeasurementDataHelper resets it to empty at the start of
                        // each run, so it reflects only the latest calculation.
                        string message = Core.Resources.Resources.TextHeaderAdditionalSensorValues;
                        charge.ChargeFileCsvData.TextAdditionalDefaultPressureValue = message;
                    }

                    // Result arrays are sized by the row count captured at the start of the
                    // method, and CalculationRHT fills index k from row k.
                    SensorCalculatorList rht_Bitmap = new SensorCalculatorList(rowsSize);
                    CalculationRHT(Bitmap_Feuchtwerte, Bitmap_Tempwerte, Bitmap_Luftdruck, rht_Bitmap);

                    // Fill all new measurement  values

                    var rows = datatableCharge.Rows.Count;
                    for (int i = 0; i < rows; i++)
                    {
                        DataRow datarow = datatableCharge.Rows[i];

                        // The material Id alone selects which derived array feeds this column. Ids
                        // outside the listed cases leave processed false, and the cell is left
                        // untouched.
                        int id = material.Id;
                        float sensorVallue = 0;
                        bool processed = false;
                        switch (id)
                        {
                            // feuchteGehalt_VIS in G/KG
                            case (int)CalcSensorAppModel.HumidiAbsolut1703_100µs:
                            case (int)CalcSensorAppModel.HumidiAbsolut1803_1ms:
                            case (int)CalcSensorAppModel.HumidiAbsolut1903_10ms:
                            case (int)CalcSensorAppModel.HumidiAbsolut2003_100ms:
                                sensorVallue = rht_Bitmap.HumidiAbs_Vis[i];
                                processed = true;
                                break;

                            // Taupunkt_VIS in grad Celsius
                            case (int)CalcSensorAppModel.Taupunkt1704_100µs:
                            case (int)CalcSensorAppModel.Taupunkt1804_1ms:
                            case (int)CalcSensorAppModel.Taupunkt1904_10ms:
                            case (int)CalcSensorAppModel.Taupunkt2004_100ms:
                                sensorVallue = rht_Bitmap.dewPoint[i];
                                // Dew point, Ugl, FeuchtKug and humidity-ratio values are rounded
                                // to two decimals here, and Math.Round uses banker's rounding at
                                // exact midpoints. The other values are already limited to one
                                // decimal, or two for AWWert, by the scaling in
                                // CalculateRHTValuesHelperFcn.
                                sensorVallue = (float)Math.Round(sensorVallue, 2);
                                processed = true;
                                break;

                            // Ugl_VIS in mg/KG
                            case (int)CalcSensorAppModel.Ugl1705_100µs:
                            case (int)CalcSensorAppModel.Ugl1805_1ms:
                            case (int)CalcSensorAppModel.Ugl1905_10ms:
                            case (int)CalcSensorAppModel.Ugl2005_100ms:
                                sensorVallue = rht_Bitmap.Ugl_Vis[i];
                                sensorVallue = (float)Math.Round(sensorVallue, 2);
                                processed = true;
                                break;

                            // AW-Wert_VIS Aktivitäts in %
                            case (int)CalcSensorAppModel.AW_Wert1706_100µs:
                            case (int)CalcSensorAppModel.AW_Wert1806_1ms:
                            case (int)CalcSensorAppModel.AW_Wert1906_10ms:
                            case (int)CalcSensorAppModel.AW_Wert2006_100ms:
                                // This value is a 0–1 fraction with two decimals: humidity 65.7
                                // gives 0.66.
                                sensorVallue = rht_Bitmap.AWWert_Vis[i];
                                processed = true;
                                break;

                            // FeuchtKug_VIS
                            case (int)CalcSensorAppModel.FeuchtKug1707_100µs:
                            case (int)CalcSensorAppModel.FeuchtKug1807_1ms:
                            case (int)CalcSensorAppModel.FeuchtKug1907_10ms:
                            case (int)CalcSensorAppModel.FeuchtKug2007_100ms:
                                sensorVallue = rht_Bitmap.FeuchtKug_Vis[i];
                                sensorVallue = (float)Math.Round(sensorVallue, 2);
                                processed = true;
                                break;

                            // Enthalpie
                            case (int)CalcSensorAppModel.Enthalpie1708_100µs:
                            case (int)CalcSensorAppModel.Enthalpie1808_1ms:
                            case (int)CalcSensorAppModel.Enthalpie1908_10ms:
                            case (int)CalcSensorAppModel.Enthalpie2008_100ms:
                                sensorVallue = rht_Bitmap.Enthalpie_Vis[i];
                                processed = true;
                                break;

                            // Humidity ratio
                            case (int)CalcSensorAppModel.HumidityRatio1709_100µs:
                            case (int)CalcSensorAppModel.HumidityRatio1809_1ms:
                            case (int)CalcSensorAppModel.HumidityRatio1909_10ms:
                            case (int)CalcSensorAppModel.HumidityRatio2009_100ms:
                                sensorVallue = rht_Bitmap.humidity_ratio[i];
                                sensorVallue = (float)Math.Round(sensorVallue, 2);
                                processed = true;
                                break;
                        }

                        if (processed)
                        {
                            try
                            {
                                // A write that throws, such as one into a column whose DataType
                                // cannot hold the value, stores NaN instead and logs the
                                // exception; the remaining rows still run.
                                datarow[datacolumnToBeUpdated] = sensorVallue;
                            }
                            catch (Exception ex)
                            {
                                datarow[datacolumnToBeUpdated] = float.NaN;
                                BrarerixLogger.LogBook.LogEntry("FillDataWithMeasurement(1)", ex, "");
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives volume flow for each selected volume-flow sensor from a velocity column and the
        /// geometry in the charge's JSON config. The cross-section is circular, from radius, or
        /// rectangular, from height and width. The input column is found by the Id with its last
        /// digit zeroed, and the method does nothing when there is no JSON config.
        /// </summary>
        private static void CalculateAdditionalSensorValuesForVolumnenStrom(ABrarerixCharge charge, DataTable datatableCharge)
        {
            // Sanity check
            if (charge?.ChargeFileCsvData?.JsonConfig == null)
                return;

            // Get Header data
            float[] Gasstrom = new float[datatableCharge.Rows.Count];

            // Goet radious and height
            double radius = charge.ChargeFileCsvData.JsonConfig.radius;
            // Geometry is read once per call and applied to every row, and each of the three
            // values is divided by 100 before use.
            double hoehen = charge.ChargeFileCsvData.JsonConfig.height;
            double breite = charge.ChargeFileCsvData.JsonConfig.width;

            // Now Fill Data
            foreach (IBrarerixMaterial material in charge.ChargeFileCsvData.ListeOfSelectedAdditionalBrarerixMaterials)
            {
                ABrarerixMaterial materialAsABrarerixMaterial = material as ABrarerixMaterial;
                // IsVolumenStromSensor is available only on ABrarerixMaterial, so other
                // IBrarerixMaterial implementations fail the as-cast and are skipped.
                if (materialAsABrarerixMaterial != null && materialAsABrarerixMaterial.IsVolumenStromSensor() && materialAsABrarerixMaterial.IsSelected)
                {
                    // Extract IDs and find the column name
                    int idbase = materialAsABrarerixMaterial.Id / 10 * 10;

                    // Integer division zeroes the last digit: Id 1239 gives 1230. The velocity
                    // column is the first one whose caption contains that text.
                    string strId0 = GetColumnNameWithId(datatableCharge, idbase.ToString());
                    // Id9 Column V-Field, for M2J-sensor its Vn_(0),_[l/min]_Gaszeit_1
                    if (!string.IsNullOrEmpty(strId0))
                    {
                        // sanity check
                        CreateColumnIfNotAlreadyExists(datatableCharge, materialAsABrarerixMaterial);

                        // Now calculate and fill the target column
                        string strId = materialAsABrarerixMaterial.Id.ToString();
                        string columnName = GetColumnNameWithId(datatableCharge, strId);
                        DataColumn datacolumnToBeUpdated = GetColumnNameWithId2(datatableCharge, columnName);
                        string columnCaption = datacolumnToBeUpdated.Caption;


                        // Get Gaszeit-values
                        Gasstrom = GetMeasurementRowsDataForGivenColumnName(datatableCharge, strId0);

                        // Now fill values for the given column?
                        var rows = datatableCharge.Rows.Count;
                        for (int i = 0; i < rows; i++)
                        {
                            DataRow datarow = datatableCharge.Rows[i];

                            // Calc Velocity
                            int id = materialAsABrarerixMaterial.Id;
                            double sensorValue = 0;
                            bool isSensorValueParsable = false;
                            // A row whose cell failed the float cast carries the previous row's
                            // velocity.
                            double velocity = Gasstrom[i];

                            switch (id)
                            {
                                // M2J: Vx_[m3/h], solid
                                case (int)CalcSensorAppModel.VolumnenStromSensorVx:
                                    // Circular cross-section: velocity · π · (radius/100)² · 60.
                                    // Example: velocity 2 and radius 10 give 2 · π · 0.01 · 60 ≈
                                    // 3.77.
                                    sensorValue = velocity * Math.PI * (radius / 100d) * (radius / 100d) * 60d;
                                    isSensorValueParsable = true;
                                    break;

                                // M2J: Vs_[m3/h], perforated
                                case (int)CalcSensorAppModel.VolumnenStromSensorVs:
                                    // Rectangular cross-section: velocity · (height/100) ·
                                    // (width/100) · 60. Example: velocity 2, height 20 and width
                                    // 50 give 2 · 0.2 · 0.5 · 60 = 12.
                                    sensorValue = velocity * (hoehen / 100d) * (breite/ 100d) * 60d;
                                    isSensorValueParsable = true;
                                    break;
                            }
                            // An Id that matches neither case leaves isSensorValueParsable false,
                            // so the helper leaves the cell unwritten.
                            AddConvertedMeasurementData(datacolumnToBeUpdated, datarow, sensorValue, isSensorValueParsable);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Helper fcn -
        /// calculates the derived humidity values for one measurement row
        /// </summary>
        /// <param name="p_humidity">Humidity value from sensor's csv</param>
        /// <param name="p_temperature">Temp value from sensor's csv</param>
        /// <param name="pressure">pressure value from sensor's csv</param>
        /// <param name="rht_erg">An object that holds all output valus</param>
        private static void CalculateRHTValuesHelperFcn(float p_humidity, float p_temperature,
            int pressure, SensorCalculator rht_erg)
        {
            // A zero pressure is replaced with 970 before the divisions by pressure below. Zero
            // arises, for instance, when the first row's cast failed or when CalculationRHT
            // truncated a value of magnitude below 1.
            if (pressure == 0)
            {
                pressure = 970;
            }

            double humidity = p_humidity;
            double Temp = p_temperature;

            // Uses the same expression that CalcDewPoint uses, scaled by the humidity percentage.
            // rh, xh, Enthalpie, trW and humidity_ratio all build on this term.
            double detDampfdruck = Math.Pow(10d, (8.19625 - (1730.63 / (233.46 + Temp)))) * humidity / 100.0;   // Berechnung Dampfdruck
            // temp, which is distinct from Temp, combines pressure and detDampfdruck over 273 +
            // Temp and is used only by trW.
            double temp = (0.348 * pressure / (273 + Temp)) - (0.132 * detDampfdruck / (273 + Temp));
            double rh = (detDampfdruck / pressure) * 100;
            // xh turns rh into a percentage weighted by the factors 18.02 and 28.96. Both
            // Enthalpie and trW scale with it.
            double xh = ((rh * 18.02) / ((rh * 18.02) + ((100 - rh) * 28.96))) * 100;
            double Enthalpie = ((xh / 100) * (2500.0 + (1.9 * Temp))) + (((100 - xh) / 100) * 1.008 * Temp);
            double Feuchtkug2 = 0.539126 * Temp + 0.104784 * humidity - 0.000749 * Temp * Temp -
                0.001077 * humidity * humidity + 0.006415 * Temp * humidity - 5.151526;
            double trW1 = humidity / 100;
            double trW = temp * xh / 100 * 1000.0f;

            // Results are stored as scaled integers in float fields, and CalculationRHT divides
            // them back, which fixes their resolution. Rounding differs by field: Enthalpie 45.23
            // → Ceiling(452.3) = 453 → 45.3, while FeuchtKug 12.34 → Round(123.4) = 123 → 12.3.
            rht_erg.Enthalpie_Vis = (int)(Math.Ceiling(Enthalpie * 10));                               // 1
            rht_erg.FeuchtKug_Vis = (int)Math.Round(Feuchtkug2 * 10);                                  // 4
            // Keeps two decimals of the fraction: humidity 65.7 → 0.657 → Round(65.7) = 66, which
            // is later divided by 100 to give 0.66.
            rht_erg.AWWert_Vis = (int)Math.Round(trW1 * 100);                                          // 5 !!! xx,xx %
            rht_erg.HumidiAbs_Vis = (int)Math.Ceiling(trW * 10);                                       // 6

            // Ugl and dew point are computed from the original float inputs and ignore pressure,
            // and dewPoint is stored unscaled.
            double Ugl_db = CalcUgl(p_temperature, p_humidity);
            rht_erg.Ugl_Vis = (int)Math.Round(Ugl_db * 10);                                            // 7

            rht_erg.dewPoint = CalcDewPoint(p_humidity, p_temperature);

            // Multiplies detDampfdruck over (pressure - detDampfdruck) by the constant, then
            // stores the result ×10 and rounded.
            rht_erg.humidity_ratio = (int)Math.Round((621.9800858985512 * detDampfdruck / (pressure - detDampfdruck)) * 10); 
        }

        /// <summary>
        /// Hepler Fcn to calc for teh given temp and humidity as calclist
        /// </summary>
        /// <param name="p_Ahumidity"></param>
        /// <param name="p_Atemperature"></param>
        /// <param name="p_pressure"></param>
        /// <param name="rht_Listerg"></param>
        private static void CalculationRHT(float[] p_Ahumidity, float[] p_Atemperature,
            float[] p_pressure, SensorCalculatorList rht_Listerg)
        {
            // Loops over the humidity array's length. The temperature and pressure arrays, and
            // every array in rht_Listerg, must be at least that long, or indexing throws
            // IndexOutOfRangeException. Each row gets its own SensorCalculator, and its scaled
            // integers are divided back to one decimal, or two for AWWert.
            for (int k = 0; k < p_Ahumidity.Length; k++)
            {
                #region Read pressure, temperature and humidity values
                float p_humidity = p_Ahumidity[k];

                float p_temperature = p_Atemperature[k];

                // Pressure is truncated to an int: 970.9 becomes 970, and any value of magnitude
                // below 1 becomes 0, which the helper then replaces with 970.
                int pressure = (int)p_pressure[k];
                #endregion

                #region Calc rht_erg
                SensorCalculator rht_erg = new SensorCalculator();
                CalculateRHTValuesHelperFcn(p_humidity, p_temperature, pressure, rht_erg);
                #endregion

                #region save result to rht_Listerg
                // Extract values and save into acroos helper list
                rht_Listerg.HumidiAbs_Vis[k] = ((rht_erg.HumidiAbs_Vis / 10f));
                // dewPoint was stored unscaled, so dividing by 1 leaves it unchanged.
                rht_Listerg.dewPoint[k] = (rht_erg.dewPoint / 1f);
                rht_Listerg.Ugl_Vis[k] = ((rht_erg.Ugl_Vis / 10f));
                rht_Listerg.AWWert_Vis[k] = ((rht_erg.AWWert_Vis / 100f));
                rht_Listerg.FeuchtKug_Vis[k] = ((rht_erg.FeuchtKug_Vis / 10f));
                rht_Listerg.Enthalpie_Vis[k] = ((rht_erg.Enthalpie_Vis / 10f));
                rht_Listerg.humidity_ratio[k] = ((rht_erg.humidity_ratio / 10f));

                rht_Listerg.Enthalpie_Vi[k] = rht_erg.Enthalpie_Vi;
                #endregion
            }
        }


        /// <summary>
        /// Create new Column in csv-table for an additional measurement data
        /// </summary>
        private static void CreateColumnIfNotAlreadyExists(DataTable datacsv, IBrarerixMaterial material)
        {
            // construct the Identifier
            // Identifier Format: "id:[<mat.id aka sensor-id>] "
            string identifier = material.Id.ToString();
            // Any caption containing the Id text counts as an existing column, through the same
            // substring test as IsIdentifierContains. For Id 170, a caption containing "1704"
            // already prevents a new column from being added.
            bool isColumnFoundAleradyExists = false;
            foreach (System.Data.DataColumn datacolumn in datacsv.Columns)
            {
                isColumnFoundAleradyExists = IsIdentifierContains(datacolumn, material);
                if (isColumnFoundAleradyExists) break;
            }

            // If there is not column of that name already exists, then add new Column (to table end)
            if (!isColumnFoundAleradyExists)
            {
                // Creation is delegated to CommonUtils.AddAdditonalDataColumnToTable. Callers then
                // look up the new column by the Id text in its caption, so the caption it sets has
                // to contain that Id.
                DraveLio.Interfaces.V1.Utilities.CommonUtils.AddAdditonalDataColumnToTable(datacsv,
                material);
            }
        }

        /// <summary>
        /// Recomputes every derived column of one charge. A null charge, CSV data or table ends the
        /// call through the null-conditional chain. Calculated columns from an earlier run are
        /// removed first; otherwise CreateColumnIfNotAlreadyExists would find them and the passes
        /// would reuse those columns instead of adding fresh ones. The passes then run in the order
        /// sorption, humidity, volume flow.
        /// </summary>
        private static void FillDataWithMeasurementDataHelper(ABrarerixCharge charge)
        {
            System.Data.DataTable datatableCharge
                = charge?.ChargeFileCsvData?.DataTable ?? null;

            if (datatableCharge == null)
                return;

            // Clear lod message
            charge.ChargeFileCsvData.TextAdditionalDefaultPressureValue = "";

            // Clear all previously calced measurementg values
            foreach (IBrarerixMaterial material in charge.ListOfCombinedCalculatedAndSorptionKennlinien)
            {
                // Indices are collected first and removed afterwards, because removing columns
                // while indexing through Columns would shift the columns not yet checked.
                List<int> columnIndex = new List<int>();
                for (int j = 0; j < datatableCharge.Columns.Count; j++)
                {
                    bool isIdentifierContatins = IsIdentifierContains(datatableCharge.Columns[j], material);

                    // Columns matching Ids 1702, 1802, 1902 and 2002 are kept. These Ids equal
                    // idbase + 2 for bases 1700 to 2000, the identifiers that the humidity pass
                    // searches for as pressure columns.
                    if (isIdentifierContatins && 
                        material.Id != 1702 &&
                        material.Id != 1802 &&
                        material.Id != 1902 &&
                        material.Id != 2002)
                    {
                        columnIndex.Add(j);
                    }
                }

                foreach (var item in Enumerable.Reverse(columnIndex))
                {
                    // Removes in descending order, so no removal shifts a saved index still to come.
                    datatableCharge.Columns.RemoveAt(item);
                }
            }

            // Now calculate new values
            // Add Values for SHT-Graphs
            CalculateAdditionalSensorValuesForSpecialSorptionsKennlinien(charge, datatableCharge);

            // Add values for Feuchte
            // Route dataTable to process function for csv-data:
            CalculateAdditionalSensorValuesForTemperatureAndHumidityValues(charge, datatableCharge);

            // Add values for Gaszeit
            CalculateAdditionalSensorValuesForVolumnenStrom(charge, datatableCharge);
        }

        /// <summary>
        /// Check if the column header (identifier) text contians the sensorid (a new calculated sensor values)
        /// </summary>
        /// <param name="datacolumn">column from data-table (csv-file)</param>
        /// <param name="material">Sensor material with given measurement data</param>
        /// <returns>true if this identifier exists already in table</returns>
        private static bool IsIdentifierContains(System.Data.DataColumn datacolumn, IBrarerixMaterial material)
        {
            // Ordinal, case-sensitive substring test of the Id's decimal text against the Caption,
            // not the ColumnName, so it shares the substring behaviour of GetColumnNameWithId.
            bool isContains = false;
            string sensorId = material.Id.ToString();

            // Header Formation: "id:71 "
            if (datacolumn.Caption.Contains(sensorId))
            {
                isContains = true;
            }
            return isContains;
        }
        
        #endregion Helper functions
    }
}
