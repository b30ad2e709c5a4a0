/*
 * Negates a boolean for WPF bindings; a non-boolean value fails the cast, and ConvertBack throws,
 * so it only suits one-way bindings.
 */
using System;
using System.Windows.Data;

namespace DraveLio.Charts.Models.Models
{
    class ConverterBooleanNotToBoolean : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
