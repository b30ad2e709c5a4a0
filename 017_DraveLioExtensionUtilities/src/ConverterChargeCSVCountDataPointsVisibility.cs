/*
 * Turns a charge into a short text about its data points. Grid-mode charges give "rows X columns"
 * from their column grid. CSV or None mode charges that have a data table give the table's row
 * count. Every other case gives an empty string: a null or non-charge value, another mode, or a
 * grid charge without a column grid. Exceptions are logged, and the result built so far is
 * returned.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    public class ConverterChargeCSVCountDataPointsVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = "";
            try
            {
                ABrarerixCharge charge = value as ABrarerixCharge;
                if (charge == null) return result;

                if (charge != null && charge.MessModus == EMeasMode.Grid)
                {
                    if (charge.ColumnGrid != null)
                    {
                        // A grid with Rows 3 and Columns 4 gives "3X4"; a CSV table with 120 rows
                        // would give "120" below.
                        result = charge.ColumnGrid.Rows + "X" + charge.ColumnGrid.Columns;
                    }
                }
                else if (charge != null && (charge.MessModus == EMeasMode.CSV || charge.MessModus == EMeasMode.None) && charge.ChargeFileCsvData?.DataTable != null)
                {
                    result = charge?.ChargeFileCsvData?.DataTable?.Rows.Count.ToString();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("converter_charge(2020-01-009(CAC40)", ex);
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
