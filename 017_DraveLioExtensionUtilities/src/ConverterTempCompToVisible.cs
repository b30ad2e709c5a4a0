/*
 * Makes the bound element visible only for SensorMoistureWood and SensorAirFlow sensors, and
 * Hidden for anything else, including null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DraveLio.Model;
using DraveLio.Model.Sensors;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(ASensor), typeof(Visibility))]
    public class ConverterTempCompToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ASensor aSensor = value as ASensor;
            // Types are compared exactly, so subclasses of these two sensors are not matched.
            if ((aSensor != null && aSensor.GetType() == typeof(SensorMoistureWood)) || (aSensor != null && aSensor.GetType() == typeof(SensorAirFlow)))
            {
                return Visibility.Visible;
            }
            // Hidden, unlike Collapsed, keeps the element's layout space reserved.
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
