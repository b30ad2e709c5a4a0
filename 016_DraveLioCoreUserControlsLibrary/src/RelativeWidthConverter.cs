using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// Gives a share of a width: the bound width times the factor in ConverterParameter (1 when
    /// none is given), e.g. 500 with "0.8" gives 400.
    /// </summary>
    public class RelativeWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double width = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            double factor = parameter == null ? 1.0 : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            return width * factor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
