/*
 * Builds a four-column table with the material of each sensor on the selected charge's first and
 * second measurement channel: material Id, Sorte, Sonde and Unit. First-channel sensors come
 * first. A blank separator row precedes the second channel's sensors, but only when that channel
 * has any. Each material field is read with null-conditional access, so a sensor without a
 * material still gets a row, with empty cells.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using System.Data;


namespace DraveLio.Reports.Data.Config
{
    public class BrarerixMaterialList
    {


        public DataTable GetMaterialDataTable()
        {
            var charge = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;



            var sensors1 = charge?.SensorListFirstMessKanal;

            var sensors2 = charge?.SensorListSecondMessKanal;


            var dataTable = new DataTable();

            var colName = new DataColumn();
            colName.ColumnName = "MaterialId";
            colName.Caption = Resources.TextMaterialId;
            colName.DataType = typeof(string);
            dataTable.Columns.Add(colName);


            var colMatName = new DataColumn();
            colMatName.ColumnName = "MaterialName";
            colMatName.Caption = Resources.TextMaterialName;
            colMatName.DataType = typeof(string);
            dataTable.Columns.Add(colMatName);


            var colMatSonde = new DataColumn();
            colMatSonde.ColumnName = "MaterialSonde";
            colMatSonde.Caption = Resources.TextMaterialSonde;
            colMatSonde.DataType = typeof(string);
            dataTable.Columns.Add(colMatSonde);


            var colMatUnit = new DataColumn();
            colMatUnit.ColumnName = "MaterialUnit";
            colMatUnit.Caption = Resources.TextMaterialUnit;
            colMatUnit.DataType = typeof(string);
            dataTable.Columns.Add(colMatUnit);


            // Only null is checked; an empty first list simply adds no rows and no separator.
            if (sensors1 != null)
            {
                foreach (var sensor in sensors1)
                {
                    string pos = Resources.TextFirstSensor;
                    string sensorName = sensor.Name;

                    string materialId = sensor.CustomMaterialId;



                    // The Id comes from the sensor's Material, not from CustomMaterialId.
                    int? materialID = sensor?.Material?.Id;
                    string matNameID1 = sensor?.Material?.Sorte;
                    string matSonde1 = sensor?.Material?.Sonde;
                    string matUnit1 = sensor?.Material?.Unit;


                    // Values map in order to MaterialId, MaterialName, MaterialSonde and
                    // MaterialUnit.
                    dataTable.Rows.Add(materialID, matNameID1, matSonde1, matUnit1);
                }
            }



            // The separator is added only when the second channel has at least one sensor, so a
            // charge with one channel gets no trailing blank row.
            if (sensors2 != null && sensors2.Count > 0)
            {

                // Only three values are given for four columns, so the MaterialUnit cell of the
                // separator row keeps its default value.
                dataTable.Rows.Add(" ", " ", " ");

                foreach (var sensor in sensors2)
                {
                    string pos = Resources.TextFirstSensor;
                    string sensorName = sensor.Name;

                    string materialId = sensor.CustomMaterialId;



                    int? materialID = sensor?.Material?.Id;
                    string matNameID2 = sensor?.Material?.Sorte;
                    string matSonde2 = sensor?.Material?.Sonde;
                    string matUnit2 = sensor?.Material?.Unit;


                    dataTable.Rows.Add(materialID, matNameID2, matSonde2, matUnit2);
                }
            }








            return dataTable;







        }
    }



}
