/*
 * Returns a copy of the selected charge's CSV measurement table with every column whose name
 * starts with "sensorID" dropped. The schema is copied column by column (name, caption, data
 * type), and then each row's values are copied by position into a new row. Unwanted columns are
 * removed only after all rows are filled, so the positional copy always matches the full source
 * schema. If the charge or its CSV data is missing, a table with no columns and no rows is
 * returned.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DraveLio.Reports.Data
{
    public class ChargeMessdatenDataTable
    {



        public DataTable GetMeasurementAsDataTable()
        {
            var dataTable = new DataTable();

            var charge = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;
            var colCreationDate = new DataColumn();
            colCreationDate.ColumnName = "creationDate";
            colCreationDate.Caption = DraveLio.Core.Resources.Resources.TextDateAndTime;
            colCreationDate.DataType = typeof(string);
            dataTable.Columns.Add(colCreationDate);

            var colMaterialId1 = new DataColumn();
            colMaterialId1.ColumnName = "matIDL0";
            colMaterialId1.Caption = DraveLio.Core.Resources.Resources.TextDateAndTime;
            colMaterialId1.DataType = typeof(string);
            dataTable.Columns.Add(colMaterialId1);


            // Clearing here discards the two columns added above, so the result's schema comes
            // entirely from the CSV table, or is empty when there is none.
            dataTable.Columns.Clear();


            dataTable.Rows.Clear();


            var myCsvFile = charge?.ChargeFileCsvData?.DataTable;

            if (myCsvFile == null)
            {
                return dataTable;
            }

            foreach (DataColumn columnNew in myCsvFile.Columns)
            {

                if (columnNew != null)
                {

                    // A new DataColumn is built for each source column because a column object can
                    // belong to only one DataTable.
                    var column = new DataColumn();
                    column.ColumnName = columnNew.ColumnName;
                    column.Caption = columnNew.Caption;
                    column.DataType = columnNew.DataType;
                    dataTable.Columns.Add(column);



                }
            }

            foreach (DataRow rowNew in myCsvFile.Rows)
            {


                var items = new List<object>();

                foreach (var myColumnData in rowNew.ItemArray)
                {
                    items.Add(myColumnData);
                }

                // ItemArray gets exactly one value per copied column, in source order; a longer
                // array would throw.
                var myRowd = dataTable.NewRow();
                myRowd.ItemArray = items.ToArray();
                dataTable.Rows.Add(myRowd);
            }


            // Names are collected first because removing from Columns while enumerating it would
            // throw InvalidOperationException.
            var columnsToRemove = new List<string>();


            foreach (DataColumn columnNew in dataTable.Columns)
            {

                // StartsWith is case-sensitive here, so "sensorID2" is removed but "SensorID2" is
                // kept.
                if (columnNew != null 
                    && columnNew.ColumnName.StartsWith("sensorID"))
                {
                    columnsToRemove.Add(columnNew.ColumnName);
                }
            }


            foreach(var columnname in columnsToRemove)
            {

                if(dataTable.Columns.Contains(columnname)) { 
                   
                    dataTable.Columns.Remove(columnname);
                
                }
            }

            return dataTable;

        }




    }


}
