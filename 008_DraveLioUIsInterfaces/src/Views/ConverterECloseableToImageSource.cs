/*
 * Maps an ECloseableType value to an icon for WPF bindings. Convert switches on the enum, passes
 * the matching embedded resource image through ToBitmapSource, and falls back to a none image for
 * unlisted values; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.UIs.Interfaces.Properties;
namespace DraveLio.UIs.Interfaces.Views
{
    /// <summary>
    /// Declares the source and target types for tooling; the attribute does not enforce them at
    /// runtime.
    /// </summary>
    [ValueConversion(typeof(ECloseableType), typeof(BitmapSource))]
    public class ConverterECloseableToImageSource : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so a null or non-enum object throws here rather than
            // reaching the default branch.
            switch ((ECloseableType)value)
            {
                case ECloseableType.Line:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.chart_24x24);
                case ECloseableType.Grid:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.grid_24x24);
                // Log reuses the grid image, so Log and Grid items show the same icon.
                case ECloseableType.Log:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.grid_24x24);
                case ECloseableType.Memory:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.chart_48x48);
                case ECloseableType.Hardware:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.grid_filled_50);
                case ECloseableType.Bar:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.bar_chart_icon_48x48);
                case ECloseableType.Module:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.module_icon);
                case ECloseableType.Settings:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.settings_24x24);
                case ECloseableType.Device:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.usbconnected_48x48);
                case ECloseableType.Update:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.update_48x48);
                case ECloseableType.ClockUser:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.help_32x32);
                case ECloseableType.Boxplot:
                    // Boxplot is the only case taking its image from the core resource set rather
                    // than this assembly's Resources.
                    return BrarerixWPFUtilities.ToBitmapSource(DraveLio.Core.Resources.Resources.boxplot_icon);
                // Enum values without a case, including numbers outside the defined members, get
                // the none image.
                default:
                    return BrarerixWPFUtilities.ToBitmapSource(Resources.none_24x24);
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must be one-way, since writing an image back to a kind
            // throws.
            throw new NotSupportedException();
        }
    }
}
