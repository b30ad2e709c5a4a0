/*
 * A WPF binding converter that turns a bool into the font-weight names "Bold" or "Normal" and
 * works in one direction only.
 */
using System;
using System.Windows.Data;

namespace DraveLio.Modul.MainGUI.charttoolbars
{
    public class ConverterFontHeader : IValueConverter
    {
        #region Constructors (1) 

        public ConverterFontHeader()
        {

        }

        #endregion Constructors 

        #region Methods (2) 

        // Public Methods (2) 

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? boolValue = value as bool?;

            // Null and non-bool values are returned unchanged.
            if (boolValue == null)
                return value;

            if (boolValue.Value)
            {
                return "Bold";
            }
            return "Normal";          
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any binding that tries to convert back fails, so it must be one-way.
            throw new NotSupportedException();
        }

        #endregion Methods 
    }
}
