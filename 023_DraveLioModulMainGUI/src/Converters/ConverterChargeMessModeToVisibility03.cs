/*
 * Turns a tab type, passed as a boxed ECloseableType, into Visible for eight listed tab types
 * while ConverterUtil reports projects, and into Collapsed otherwise. It does not look at any
 * batch, only at the tab type and the project check.
 */
using DraveLio.Interfaces.V1;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Modul.MainGUI.UserControlLib.LargeUC;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.Modul.MainGUI.Converters
{
    /// <summary>
    /// ConverterChargeMessModeToVisibility03:
    /// Text-View (Services.Model  for Time-Spec Domain and Frquenz-Spec Domain)
    /// </summary>
    public class ConverterChargeMessModeToVisibility03 : IValueConverter
    {
        /// <summary>
        /// Schwingkreis-3101-Seitenleiste-menu-button (Tab)
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility result = Visibility.Collapsed;
            try
            {
                // The unboxing cast throws for null or for a value of another type; the exception
                // is logged and Collapsed is returned.
                var eType = (ECloseableType)value;
                // For example CHART_VIEW gives Visible, while a type not listed here gives
                // Collapsed even with projects loaded.
                var isTextViewCase = eType == ECloseableType.CHARGE_VISUALIZER || (eType == ECloseableType.CHART_VIEW) || (eType == ECloseableType.CHARGE_VISUALIZER_AMPITUDE) || eType == ECloseableType.CLIENTS_SCHEMAS || eType == ECloseableType.DATA_VIEW || eType == ECloseableType.GRID_TAB || eType == ECloseableType.DEVICE_TAB || eType == ECloseableType.POST_VIEW;
                var IsProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();
                if (isTextViewCase && IsProjectListNotEmpty)
                {
                    result = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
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
