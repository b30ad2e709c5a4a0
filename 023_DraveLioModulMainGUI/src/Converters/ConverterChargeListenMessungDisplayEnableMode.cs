/*
 * Decides whether a list-measurement element is enabled for a batch bound as value. It returns
 * true only for a batch in Listen or Both mode whose DataDisplayMode is one of five tab modes,
 * while ConverterUtil reports projects. A null or non-batch value gives false before the try
 * block, and any exception is logged and also gives false.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Modul.MainGUI.Converters
{
    /// <summary>
    /// Converter for TreeView Schwab, Notiz, Datedatenview, Charge-3100-Liste (Tab)
    /// </summary>
    public class ConverterChargeListenMessungDisplayEnableMode : IValueConverter
    {
        /// <summary>
        /// Liste-Raster-Messung
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var charge = value as ABrarerixCharge;
            if (charge == null) return false;
            try
            {
                var isListenMessungCharge = ((charge.MessModus == EMeasMode.Listen)
                    || (charge.MessModus == EMeasMode.Both));
                // Chart is not among the five accepted modes, so for example a Both batch showing
                // Chart yields false.
                var a = charge.DataDisplayMode == EDataDisplayMode.ImEmitEmpfangenStaement;
                var b = charge.DataDisplayMode == EDataDisplayMode.ScHemeSmitteilerKlient;
                var c = charge.DataDisplayMode == EDataDisplayMode.DataViewer;
                var d = charge.DataDisplayMode == EDataDisplayMode.Raster;
                var e = charge.DataDisplayMode == EDataDisplayMode.DeviceTab;

                // Per ConverterUtil, this is also true when the main view model, its app or its
                // project list is missing.
                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();

                if ((isListenMessungCharge) && (a || b || c || d || e) && isProjectListNotEmpty)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("converter_list_charges(007CAC40)", ex, "");
            }
            return false;
        }

        /// <summary>
        /// NotImplementedException
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding back is not supported; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
