/*
 * Maps each closeable tab type to a bitmap icon, built by converting a resource image with
 * ToBitmapSource. Each listed type returns at once from its own case. Any value without a case
 * falls to none_24x24.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.UIs.Interfaces;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(ECloseableType),typeof(BitmapSource))]
    public class ConverterECloseableToImageSource : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a string here makes the unboxing cast throw instead of reaching the default
            // icon.
            switch ((ECloseableType)value)
            {
                case ECloseableType.Chart:
                    return Resources.chart_24x24.ToBitmapSource();
                case ECloseableType.Grid:
                    return Resources.grid_24x24.ToBitmapSource();
                // Paper shares the grid_24x24 image with Grid, so both tab types look the same.
                case ECloseableType.Paper:
                    return Resources.grid_24x24.ToBitmapSource();
                // ColumnChart uses the 48x48 chart image, while Chart uses the 24x24 one.
                case ECloseableType.ColumnChart:
                    return Resources.chart_48x48.ToBitmapSource();
                case ECloseableType.ComplaintState:
                    return Resources.grid_filled_50.ToBitmapSource();
                case ECloseableType.Mea:
                    return Resources.bar_chart_icon_48x48.ToBitmapSource();
                case ECloseableType.Start:
                    return Resources.module_icon.ToBitmapSource();
                case ECloseableType.Settings:
                    return Resources.settings_24x24.ToBitmapSource();
                case ECloseableType.Connection:
                    return Resources.usbconnected_48x48.ToBitmapSource();
                case ECloseableType.Update:
                    return Resources.update_48x48.ToBitmapSource();

                case ECloseableType.Help:
                    return Resources.help_32x32.ToBitmapSource();
                case ECloseableType.Report:
                    return Resources.report_48x48.ToBitmapSource();
                // The default image is the 24x24 variant, matching the size of Chart, Grid, Paper
                // and Settings.
                default:
                    return Resources.none_24x24.ToBitmapSource();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
