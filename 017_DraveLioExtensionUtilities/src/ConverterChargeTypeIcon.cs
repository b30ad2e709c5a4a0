/*
 * Builds the charge border icon through UtilitiesHelper.GetChargeBorderType. Every call uses the
 * dark violet brush and the tag "B"; only the full flag varies.
 */
using DraveLio.Interfaces.V1;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace DraveLio.Extension.Utilities
{
    public class ConverterChargeTypeIcon : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resultBrush = Brushes.DarkViolet;

            try
            {
                // A bool value is passed through as the full flag; null or any other type counts
                // as false.
                switch (value)
                {
                    case bool full:
                        return UtilitiesHelper.GetChargeBorderType(resultBrush, "B", full);

                    default:
                        return UtilitiesHelper.GetChargeBorderType(resultBrush, "B", false);
                }
            }
            catch (Exception exception)
            {
                // After a logged exception, the helper is called once more with false as the
                // fallback.
                BrarerixLogger.LogBook.LogEntry("ConverterChargeTypeIcon(1033Xer)", exception);
            }

            return UtilitiesHelper.GetChargeBorderType(resultBrush, "B", false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
