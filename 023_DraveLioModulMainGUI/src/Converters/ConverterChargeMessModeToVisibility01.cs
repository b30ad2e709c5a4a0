/*
 * Maps a batch to Visible or Collapsed for tabs shown with list measurements. It requires the same
 * five display modes and project check as the list enable converter. It also accepts a batch whose
 * MessModus holds the raw value -1 when ConverterUtil finds no grid with positive rows and
 * columns. Failures are logged and give Collapsed.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using DraveLio.Extension.ViewModel;
using DraveLio.Modul.MainGUI.UserControlLib.LargeUC;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.Modul.MainGUI.Converters
{
    public class ConverterChargeMessModeToVisibility01 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not an ABrarerixCharge collapses the tab.
            var charge = value as ABrarerixCharge;
            if (charge == null) return Visibility.Collapsed;
            try
            {
                // Example: MessModus -1 with a ColumnGrid of 4 rows and 0 columns makes
                // IsGridMessung false, so the batch counts here; with 4 by 3 it passes the test in
                // ConverterChargeMessModeToVisibility02 instead.
                var isGridMessungCharge = ((charge.MessModus == EMeasMode.Listen) || (charge.MessModus == EMeasMode.Both) || ((int)charge.MessModus == -1 && !ConverterUtil.IsGridMessung(charge)));
                var a = charge.DataDisplayMode == EDataDisplayMode.ImEmitEmpfangenStaement;
                var b = charge.DataDisplayMode == EDataDisplayMode.ScHemeSmitteilerKlient;
                var c = charge.DataDisplayMode == EDataDisplayMode.DataViewer;
                var d = charge.DataDisplayMode == EDataDisplayMode.Raster;
                var e = charge.DataDisplayMode == EDataDisplayMode.DeviceTab;
                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();

                if ((isGridMessungCharge) && (a || b || c || d || e) && isProjectListNotEmpty)
                {
                    return Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("charge_visibility(2020(CAC40)", ex, "");
            }
            // Reached both for a batch that does not match and after a logged exception.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
