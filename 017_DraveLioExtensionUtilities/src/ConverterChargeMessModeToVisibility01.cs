/*
 * Maps a charge to Visible when it is measured as a list and shown in one of five display modes,
 * with the same project-list condition as the enable converter. A null value, a failed check or a
 * thrown exception gives Collapsed.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    public class ConverterChargeMessModeToVisibility01 : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            var charge = value as ABrarerixCharge;
            if (charge == null)
            {
                return System.Windows.Visibility.Collapsed;
            }

            try
            {
                // NONE counts as list mode only when the charge has no row-and-column grid. For
                // NONE, ConverterChargeMessModeToVisibility02 applies the opposite grid test, so
                // the two converters split that case between them. Example: NONE with 3 rows and 2
                // columns is a grid measurement and collapses here.
                var isListMode = charge.MessModus == EMeasMode.LISTE
                        || charge.MessModus == EMeasMode.CONSTRUCTION_LINES
                        || (charge.MessModus == EMeasMode.NONE && !ConverterUtil.IsGridMessung(charge));
                var isDisplayMode = charge.DataDisplayMode == EDataDisplayMode.TABLE || charge.DataDisplayMode == EDataDisplayMode.GRID
                        || charge.DataDisplayMode == EDataDisplayMode.BARCHART || charge.DataDisplayMode == EDataDisplayMode.IMAGE
                        || charge.DataDisplayMode == EDataDisplayMode.TIMEZONES;

                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();

                if (isListMode && isDisplayMode && isProjectListNotEmpty)
                {
                    return Visibility.Visible;
                }
            }
            catch (System.Exception ex)
            {
                // The failure is logged, and the method falls through to Collapsed.
                BrarerixLogger.LogBook.LogEntry("charge_visibility(2020(CAC40)", ex);
            }

            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
                                   CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
