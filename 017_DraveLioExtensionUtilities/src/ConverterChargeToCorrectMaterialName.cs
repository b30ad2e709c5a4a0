/*
 * Yields the material's Sorte text for a charge, read from the first measuring channel unless that
 * channel is null or exactly a SensorNoType, in which case the second channel is read. A null
 * charge gives an empty string, and a value of another type makes the cast throw.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.Sensors;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    [ValueConversion(typeof(ABrarerixCharge), typeof(string))]
    public class ConverterChargeToCorrectMaterialName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = "";
            var charge = (ABrarerixCharge)value;
            if (charge == null)
            {
                result = "";
                return result;
            }
            // Only a sensor whose runtime type is SensorNoType itself sends the lookup to the
            // second channel; a derived type does not.
            if (charge.SensorFirstMessKanal != null &&
                charge.SensorFirstMessKanal.GetType() != typeof(SensorNoType))
            {
                result = charge.SensorFirstMessKanal.Material.Sorte;
            }
            else
            {
                result = charge.SensorSecondMessKanal.Material.Sorte;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
