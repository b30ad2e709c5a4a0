/*
 * Converts between the display mode enum and an int. Convert returns the enum's numeric value, and
 * ConvertBack turns any int back into one of only two modes.
 */
using DraveLio.Interfaces.V1.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// include in UserControlCharges
    /// to adapt modes in Collection ChargeSetDataTemplate
    /// </summary>
    public class ConverterChargeResourceDisplayMode : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = (int)(EChargeResourceDisplayMode)value;
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            EChargeResourceDisplayMode result;
            result = EChargeResourceDisplayMode.MaterialSelector;
            // Only 0 maps to AllMaterialSelector; every other number, such as 1 or 7, stays
            // MaterialSelector. The value must be a boxed int, or the unboxing cast throws.
            if ((int)value == 0)
            {
                result = EChargeResourceDisplayMode.AllMaterialSelector;
            }

            return result;
        }
    }
}
