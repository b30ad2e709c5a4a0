/*
 * Maps a charge to Visible for a grid measurement, meaning GRID mode, or NONE mode with a positive
 * row and column count, while the project list counts as not empty. The display mode is not
 * checked here.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;
using System;

namespace DraveLio.Extension.Utilities
{
    public class ConverterChargeMessModeToVisibility02 : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            // This starts as Collapsed so that a thrown check, logged below, still returns a
            // defined value.
            var visibility = Visibility.Collapsed;

            var charge = value as ABrarerixCharge;
            if (charge == null)
            {
                return System.Windows.Visibility.Collapsed;
            }

            try
            {
                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();

                // Example: NONE with 0 rows fails IsGridMessung and stays Collapsed, while GRID
                // mode needs no grid dimensions at all.
                if ((charge.MessModus == EMeasMode.GRID || (charge.MessModus == EMeasMode.NONE && ConverterUtil.IsGridMessung(charge))) && isProjectListNotEmpty)
                {
                    visibility = Visibility.Visible;
                }
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("charge_visibility(2020(CAC40)", ex);
            }

            return visibility;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
                                   CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
