/*
 * Builds a seven-column string table of per-material measurement statistics (material id, mean,
 * standard deviation, minimum, maximum, number of measurement values, unit) for the selected
 * charge of the running application. Column names stay fixed while captions come from localized
 * resources, so consumers can bind by name and still show translated headers. Rows are copied by
 * position from the charge's own statistics table. When no application, project, charge or
 * statistics table is reachable, the table is returned with its columns but no rows.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using System;
using System.Data;

namespace DraveLio.Reports.Data
{
    public class ChargeDataStatistics
    {
        /// <summary>
        /// Settable only from inside this assembly; other callers can only read it.
        /// </summary>
        public DateTime StartMeasurementTime { get; internal set; }
        public DateTime EndMeasurementTime { get; internal set; }
        public DataTable GetMeasurementStatistics()
        {
            var dataTable = new DataTable();

            var colMatId  = new DataColumn();
            colMatId.ColumnName = "MaterialId";
            colMatId.Caption = Resources.TextMaterialId;
            colMatId.DataType = typeof(string);
            dataTable.Columns.Add(colMatId);

            var colMeanValue = new DataColumn();
            colMeanValue.ColumnName = "MittelWert";
            colMeanValue.Caption = Resources.TextExcelColumnMeanValue;
            colMeanValue.DataType = typeof(string);
            dataTable.Columns.Add(colMeanValue);

            var colStandardAbweichung = new DataColumn();
            colStandardAbweichung.ColumnName = "StandardAbweichung";
            colStandardAbweichung.Caption = Resources.TextExcelColumnStandardDeviation; ;
            colStandardAbweichung.DataType = typeof(string);
            dataTable.Columns.Add(colStandardAbweichung);

            var colMinimum = new DataColumn();
            colMinimum.ColumnName = "MinimumValue";
            colMinimum.Caption = Resources.TextExcelColumnMinimum;
            colMinimum.DataType = typeof(string);
            dataTable.Columns.Add(colMinimum);

            var colMaximum = new DataColumn();
            colMaximum.ColumnName = "MaximumValue";
            colMaximum.Caption = Resources.TextExcelColumnMaximumValue;
            colMaximum.DataType = typeof(string);
            dataTable.Columns.Add(colMaximum);

            var colValues = new DataColumn();
            colValues.ColumnName = "AnzahlMesswerte";
            colValues.Caption = Resources.TextMeasurementDataPointsCount;
            colValues.DataType = typeof(string);
            dataTable.Columns.Add(colValues);


            var colMaterialUnit = new DataColumn();
            colMaterialUnit.ColumnName = "MaterialUnit";
            colMaterialUnit.Caption = Resources.strMaterialUnit;
            colMaterialUnit.DataType = typeof(string);
            dataTable.Columns.Add(colMaterialUnit);




            // The null-conditional chain yields null if the application is not an
            // ABrarerixApplication or if no project or charge is selected.
            var charge = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;

            var sensors1 = charge?.SensorListFirstMessKanal;

            var sensors2 = charge?.SensorListSecondMessKanal;

            // Without a statistics table, the loop is skipped and the schema alone is returned.
            if (charge?.DatatableStatistics != null)
            {

                foreach (var item in charge.DatatableStatistics.Rows)
                {
                    var item1 = item as DataRow;

                    // Values are read by index 0 to 6, so the source table must hold at least
                    // seven columns in this exact order; a narrower table makes the indexer throw
                    // IndexOutOfRangeException.
                    var itemMaterialId = item1[0];
                    var mittelWert = item1[1];
                    var standardAbweichung = item1[2];
                    var minimum = item1[3];
                    var maximum = item1[4];
                    var anzahlMessWerte = item1[5];
                    var materialUnit = item1[6];

                    // Rows.Add assigns the values to the columns in the order they were added
                    // above, so the positional read and the schema must stay aligned.
                    dataTable.Rows.Add(itemMaterialId, mittelWert, standardAbweichung, minimum, maximum, anzahlMessWerte, materialUnit);

                }
            }

            return dataTable;
        }
    }



}
