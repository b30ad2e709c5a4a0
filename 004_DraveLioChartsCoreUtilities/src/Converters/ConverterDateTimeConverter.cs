/*
 * Turns date-time text from a binding into an interpolated index within the selected charge's CSV
 * data. This happens only when the current project is a blue-series project and the value is a
 * non-empty string. In every other case the value passes through unchanged. Newlines are removed
 * before parsing, so text split over several lines parses as one date-time.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Model.App;
using DraveLio.Model;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Utilities;

namespace DraveLio.Charts.Core.Utilities.Converters
{
    public class ConverterDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brarerixApp = AppDataContext.BrarerixApp as BrarerixCH17Application;
            var charge = brarerixApp?.CurrentProject?.SelectedCharge;
            if (brarerixApp?.CurrentProject is ABlueSeriesProject)
            {
                string rawDateTimeString = value as string;
                if (!string.IsNullOrEmpty(rawDateTimeString))
                {
                    rawDateTimeString = rawDateTimeString.Replace("\n", "");
                    var dateTimeNullable = ModelUtilities.ParseDateTimeFromString(rawDateTimeString);
                    // The selected charge's CSV data maps the parsed date-time to an interpolated
                    // index, and that number replaces the text as the converted value.
                    var interpolatedDatTimeIndex = charge.ChargeFileCsvData.GetInterpolatedIndexFromDateTime(dateTimeNullable);
                    return interpolatedDatTimeIndex;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
