/*
 * Shows an element only for grid batches while ConverterUtil reports projects. A grid batch has
 * MessModus Raster, or the raw value -1 with a ColumnGrid of positive rows and columns. For the -1
 * case its mode test is the opposite of the one in ConverterChargeMessModeToVisibility01, so a -1
 * batch passes at most one of the two.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Modul.MainGUI.Converters
{
    /// <summary>
    /// ConverterChargeMessModeToVisibility02: Nur 3101-Raster+Listen movens mode
    /// </summary>
    public class ConverterChargeMessModeToVisibility02 : IValueConverter
    {
        /// <summary>
        /// Schwingkreis-3101-Seitenleiste-menu-button (Tab)
        /// Raster-12D,10D-Msg-Daten..T,AMP,Ph,f,Alalambda
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility result = Visibility.Collapsed;
            var charge = value as ABrarerixCharge;
            try
            {
                // A null or non-batch value gives Hidden, which keeps layout space, unlike the
                // Collapsed used for every other no-show case here.
                if (charge == null) return Visibility.Hidden;
                var isEnableChargeLeftSidebar = ConverterUtil.IsProjectListNotEmpty();
                if (((charge.MessModus == EMeasMode.Raster) || ((int)charge.MessModus == -1 && ConverterUtil.IsGridMessung(charge))) && isEnableChargeLeftSidebar)
                {
                    result = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                // After a logged exception, result is still Collapsed.
                AppDataContext.LogBook.LogEntry("charge_visibility(2020(CAC40)", ex, "");
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
