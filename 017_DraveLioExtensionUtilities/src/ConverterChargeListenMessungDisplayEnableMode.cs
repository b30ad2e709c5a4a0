/*
 * Converts a charge into a bool enable flag. It is true only for a non-null charge in LISTE or
 * CONSTRUCTION_LINES measurement mode, shown as a table, grid, bar chart, image or time zones,
 * while the project list counts as not empty. Everything else gives false.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    public class ConverterChargeListenMessungDisplayEnableMode : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            var charge = value as ABrarerixCharge;
            if (charge == null)
            {
                return false;
            }

            try
            {
                // Example: a charge in GRID mode fails this test, so the result is false whatever
                // its display mode.
                var isListMode = charge.MessModus == EMeasMode.LISTE || charge.MessModus == EMeasMode.CONSTRUCTION_LINES;
                var isDisplayMode = charge.DataDisplayMode == EDataDisplayMode.TABLE || charge.DataDisplayMode == EDataDisplayMode.GRID
                        || charge.DataDisplayMode == EDataDisplayMode.BARCHART || charge.DataDisplayMode == EDataDisplayMode.IMAGE
                        || charge.DataDisplayMode == EDataDisplayMode.TIMEZONES;
                // This also counts as not empty when the project or its charge list is
                // unavailable, so only a loaded but empty list disables.
                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();

                if (isListMode && isDisplayMode && isProjectListNotEmpty)
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the checks is logged, and the flag falls back to false.
                BrarerixLogger.LogBook.LogEntry("converter_list_charges(007CAC40)", ex);
            }

            return false;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
