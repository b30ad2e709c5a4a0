using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Converter for Charge-5300-Messung-Tabellen (Tab)
    /// </summary>
    public class ConverterChargeGridMessungMessungDisplayEnableMode : IValueConverter
    {
        /// <summary>
        /// Liste-Raster-Messung-Visibility
        /// </summary>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns a bool for enabling; only grid batches qualify, whatever the display mode.
            var charge = value as ABrarerixCharge;
            try
            {
                if (charge == null) return false;
                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();
                // A batch with unset mode (-1) is never enabled here even when it has a grid,
                // unlike ConverterChargeMessModeToVisibility02.
                if ((charge.MessModus == EMeasMode.Raster) && isProjectListNotEmpty)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and give false.
                AppDataContext.LogBook.LogEntry("grid_messung(2020(TER40)", ex, "");
            }
            return false;
        }

        /// <summary>
        /// NotImplementedException
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
