/*
 * Builds a three-column table naming each sensor of the selected charge: the localized channel
 * label, the sensor name and its CustomMaterialId. First-channel sensors are listed first, and a
 * blank separator row is inserted before the second channel's sensors only when that list has
 * entries. With no selected charge, the table has columns but no rows. The aliases let the model,
 * the interfaces and the resource class be referenced by short prefixes.
 */
using Model = DraveLio.Model;
using ApplicationIF = DraveLio.Interfaces.V1;
using Resources = DraveLio.Core.Resources.Resources;
using System.Data;

namespace DraveLio.Reports.Data.Config
{
    public class SensorList
    {

        public DataTable GetSensorDataTable()
        {
            var charge = (ApplicationIF.AppDataContext.BrarerixApp as Model.ABrarerixApplication)?.CurrentProject?.SelectedCharge;




            var sensors1 = charge?.SensorListFirstMessKanal;

            var sensors2 = charge?.SensorListSecondMessKanal;


            var dataTable = new DataTable();

            var colType = new DataColumn();
            colType.ColumnName = "SensorType";
            colType.Caption = Resources.TextSensorX;
            colType.DataType = typeof(string);
            dataTable.Columns.Add(colType);


            var colName = new DataColumn();
            colName.ColumnName = "SensorName";
            colName.Caption = Resources.TextSensorName;
            colName.DataType = typeof(string);
            dataTable.Columns.Add(colName);

            var colMatId = new DataColumn();
            colMatId.ColumnName = "MaterialId";
            colMatId.Caption = Resources.TextMaterialId;
            colMatId.DataType = typeof(string);
            dataTable.Columns.Add(colMatId);


            // An empty first list adds nothing; only a null list is guarded.
            if (sensors1 != null)
            {
                foreach (var sensor in sensors1)
                {
                    string pos = Resources.TextFirstSensor;
                    string sensorName = sensor.Name;

                    string materialId = sensor.CustomMaterialId;


                    dataTable.Rows.Add(pos, sensorName, materialId);
                }
            }



            // For example, two first-channel sensors and one second-channel sensor give four rows:
            // two sensors, the separator, and one sensor.
            if (sensors2 != null && sensors2.Count > 0)
            {

                // The separator holds a single space in each of the three columns, not empty
                // strings.
                dataTable.Rows.Add(" ", " ", " ");

                foreach (var sensor in sensors2)
                {
                    string pos = Resources.TextSecondSensor;
                    string sensorName = sensor.Name;

                    string materialId = sensor.CustomMaterialId;





                    dataTable.Rows.Add(pos, sensorName, materialId);
                }
            }

            return dataTable;







        }
    }

}
