/*
 * Decides whether an element for one measurement system is shown. The bound ESystemMeasurement
 * value is compared with the system name given as the string parameter, and only a match gives
 * Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Extension.Utilities
{
    public class ConverterSelectedMetricSystem : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed is the default. It is returned for a mismatch, such as IMPERIAL_SYSTEM
            // with the parameter "METRIC_SYSTEM". It is also returned when a null or wrongly typed
            // value or parameter makes a cast throw and the error is logged.
            Visibility result = Visibility.Collapsed;
            try
            {
                string text = (string)parameter;
                ESystemMeasurement eSystemMeasurement = (ESystemMeasurement)value;
                if (eSystemMeasurement == ESystemMeasurement.METRIC_SYSTEM && text == "METRIC_SYSTEM")
                {
                    result = Visibility.Visible;
                }
                else if (eSystemMeasurement == ESystemMeasurement.IMPERIAL_SYSTEM && text == "IMPERIAL_SYSTEM")
                {
                    result = Visibility.Visible;
                }
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ConvertUnitSytem(202)", exception, "");
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
