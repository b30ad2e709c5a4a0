using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Opacity of a view that may be disabled: fully opaque when enabled, half transparent when not.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(float))]
    public class ConverterBoolToOpacityVersion5 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isEnabled && isEnabled ? 1.0f : 0.5f;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
