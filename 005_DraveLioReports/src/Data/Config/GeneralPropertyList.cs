/*
 * Builds a two-column property/value table that describes the selected charge. It holds a
 * creation-date row first, then at most one row per compensated sensor on each measurement
 * channel. Sensors deriving from ASensorWithTempCompensation go to the temperature helper and skip
 * the pressure check. Other sensors implementing ISensorWithDruckKompensation go to the pressure
 * helper, and all remaining sensors add nothing. Each helper labels its row with the localized
 * compensation kind and the channel text in parentheses.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using System.Data;

namespace DraveLio.Reports.Data.Config
{
    public partial class GeneralPropertyList
    {
        public DataTable GetAllgemeineAttributes()
        {
            var charge = (AppDataContext.BrarerixApp as Model.ABrarerixApplication)?.CurrentProject?.SelectedCharge;




            var sensors1 = charge?.SensorListFirstMessKanal;

            var sensors2 = charge?.SensorListSecondMessKanal;


            var dataTable = new DataTable();

            var colName = new DataColumn();
            colName.ColumnName = "Property";
            colName.Caption = Resources.TextPropertyName;
            colName.DataType = typeof(string);
            dataTable.Columns.Add(colName);


            var colValue = new DataColumn();
            colValue.ColumnName = "PropertyValue";
            colValue.Caption = Resources.TextPropertyValue;
            colValue.DataType = typeof(string);
            dataTable.Columns.Add(colValue);



            string pos1 = Resources.TextFirstSensor;




            string pos2 = Resources.TextSecondSensor;







            string creationDate = Resources.TextChargeCreatedOn;
            string dateCreation = charge?.DateCreation;



            // This row is added even when no charge is selected; its value is then null.
            dataTable.Rows.Add(creationDate, dateCreation);



            if (sensors1 != null)
            {
                foreach (var sensor in sensors1)
                {

                    // The temperature check runs first and continues the loop, so a sensor of both
                    // kinds is reported only for temperature.
                    if (sensor is Model.Sensors.ASensorWithTempCompensation)
                    {
                        FillManualTemperatureCompensation(dataTable, pos1, sensor);
                        continue;
                    }

                    if (sensor is Model.Sensors.ISensorWithDruckKompensation)
                    {
                        FillPressureCompensation(dataTable, pos1, ESensorSide.FirstSensor, sensor);
                        continue;
                    }

                }
            }




            // Second-channel sensors get pos2 and ESensorSide.SecondSensor. Unlike the sensor and
            // material lists, no separator row is inserted here.
            if (sensors2 != null)
            {

                foreach (var sensor in sensors2)
                {

                    if (sensor is Model.Sensors.ASensorWithTempCompensation)
                    {
                        FillManualTemperatureCompensation(dataTable, pos2, sensor);
                        continue;
                    }

                    if (sensor is Model.Sensors.ISensorWithDruckKompensation)
                    {
                        FillPressureCompensation(dataTable, pos2, ESensorSide.SecondSensor, sensor);
                        continue;
                    }
                }
            }






            return dataTable;







        }

        /// <summary>
        /// Adds a row only for manual (with its value in °C) or automatic temperature compensation;
        /// a sensor without compensation adds nothing.
        /// </summary>
        private static void FillManualTemperatureCompensation(DataTable dataTable, string sensorPos01, Model.ASensor sensor)
        {
            // The caller has already checked the type, so the cast succeeds; a null
            // TemperatureCompensation matches neither branch.
            var compensation = (sensor as Model.Sensors.ASensorWithTempCompensation)?.TemperatureCompensation;

            if (compensation is Model.Sensors.ManualTempCompensation manual)
            {
                // The value is concatenated with " °C", so a compensation of 20 is shown as "20
                // °C".
                dataTable.Rows.Add(Resources.TextManuaTemperatureComp + "  (" + sensorPos01 + ")", manual.Compensation + " °C");
            }
            else if (compensation is Model.Sensors.AutomaticTempCompensation automatic)
            {
                // Shows the Sorte of the reference sensor's material; it is null when that sensor
                // or its material is missing.
                dataTable.Rows.Add(Resources.TextAutomaticTemperatureComp + " (" + sensorPos01 + ")", automatic.Sensor?.Material?.Sorte);
            }
        }

        /// <summary>
        /// Adds one row when the pressure compensation is manual (its Value) or automatic (the
        /// Sorte of a sensor resolved from the compensation's SensorType and the given side); any
        /// other compensation, including null, adds nothing.
        /// </summary>
        private static void FillPressureCompensation(DataTable dataTable, string sensorPos01, ESensorSide eSensorSide, Model.ASensor sensor)
        {
            if (sensor is Model.Sensors.ISensorWithDruckKompensation drucksensor)
            {

                if (drucksensor?.PressureCompensation is Model.Sensors.ManualCompensationPressure)
                {
                    var col1 = Resources.TextManualPressureLongName + "  (" + sensorPos01 + ")";
                    var val1 = (drucksensor?.PressureCompensation as Model.Sensors.ManualCompensationPressure).Value;

                    dataTable.Rows.Add(col1, val1);
                }
                else if (drucksensor?.PressureCompensation is Model.Sensors.AutoCompensationPressure)
                {
                    var col1 =
                        Resources.TextAutomaticPressourceComp + " (" + sensorPos01 + ")";

                    var autoSensorPressure = (drucksensor?.PressureCompensation as Model.Sensors.AutoCompensationPressure);

                    var eSensorType = autoSensorPressure.SensorType;

                    var converter = new Model.Sensors.ConverterESondeTypeToSensorObject();

                    // The side is passed along with the type so the converter can pick the sensor
                    // for the matching channel; a null result leaves the row value null.
                    var currSensor = converter.ConverterSensor(eSensorType, eSensorSide);

                    var val1 = currSensor?.Material?.Sorte;

                    dataTable.Rows.Add(col1, val1);
                }


            }
        }
    }

}
