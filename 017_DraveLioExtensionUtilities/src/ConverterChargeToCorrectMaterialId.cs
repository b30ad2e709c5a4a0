/*
 * Yields the material id of a charge's active measuring channel. That is the first channel's
 * sensor when it exists and is not exactly a SensorNoType, otherwise the second channel's sensor.
 * A null charge gives 0, and a non-charge value makes the cast throw InvalidCastException.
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
    [ValueConversion(typeof(ABrarerixCharge), typeof(int))]
    public class ConverterChargeToCorrectMaterialId : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = 0;
            var charge = (ABrarerixCharge)value;
            if (charge == null)
            {
                result = 0;
                return result;
            }
            // GetType() compares the exact runtime type, so a subclass of SensorNoType still
            // counts as a usable first sensor here.
            if (charge.SensorFirstMessKanal != null &&
                charge.SensorFirstMessKanal.GetType() != typeof(SensorNoType))
            {
                result = charge.SensorFirstMessKanal.Material.Id;
            }
            else
            {
                result = charge.SensorSecondMessKanal.Material.Id;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
