/*
 * Maps a closeable-view state to Visible when it is one of eight listed states, NONE among them,
 * and the project list counts as not empty. Unlike the charge converters, it reads an
 * ECloseableType value rather than a charge.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Extension.ViewModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    public class ConverterChargeMessModeToVisibility03 : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            var visibility = Visibility.Collapsed;

            try
            {
                // This unboxing sits inside the try, so a null or incompatible value throws, gets
                // logged and leaves the result Collapsed.
                var closeableState = (ECloseableType)value;

                // Any state outside these eight gives Collapsed, even when the project has
                // charges.
                var isEnabled = closeableState == ECloseableType.FIBO_ZEITREIHEN
                            || closeableState == ECloseableType.KLAPPENTABELLE
                            || closeableState == ECloseableType.TIMELINE_CHART
                            || closeableState == ECloseableType.FIBONACCI_DEVIATIONS
                            || closeableState == ECloseableType.FIBONACCI_PERMUTATIONS
                            || closeableState == ECloseableType.PLANETARY_ASPECT_TABLE
                            || closeableState == ECloseableType.FIBONACCI_DEVIATIONS_SCRIPT_GRAPHICS
                            || closeableState == ECloseableType.NONE;

                // A loaded but empty charge list hides every state, NONE included.
                var isProjectListNotEmpty = ConverterUtil.IsProjectListNotEmpty();

                if (isEnabled && isProjectListNotEmpty)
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
