/*
 * Yields the BrarerixMatIdx of the material on a charge's active channel. The channel is chosen
 * the same way as in the material id and name converters: first channel unless null or exactly
 * SensorNoType, else second. A null charge gives 0, and a non-charge value makes the cast throw.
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
    public class ConverterChargeToCorrectOldBrarerixMatId : IValueConverter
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
            // The exact-type test means only SensorNoType itself, not a subclass, selects the
            // second channel's material index.
            if (charge.SensorFirstMessKanal != null &&
                charge.SensorFirstMessKanal.GetType() != typeof(SensorNoType))
            {
                result = charge.SensorFirstMessKanal.Material.BrarerixMatIdx;
            }
            else
            {
                result = charge.SensorSecondMessKanal.Material.BrarerixMatIdx;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
