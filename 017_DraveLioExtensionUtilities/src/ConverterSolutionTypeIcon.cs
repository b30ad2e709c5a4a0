/*
 * Builds the icon for an application node: a square border labelled "F" in black. The border is
 * created before the type check and returned as it is, so every input, including null or another
 * type, gets the same black "F" square.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.App;

namespace DraveLio.Extension.Utilities
{
    public class ConverterSolutionTypeIcon : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BrarerixCH17Application brarerixCH17Application = value as BrarerixCH17Application;
            Border border = UtilitiesHelper.GetBorderTypeQuadrat(Brushes.Black, "F");
            try
            {
                // GetType() is compared exactly, so a subclass of BrarerixCH17Application does not
                // pass this check.
                if (brarerixCH17Application != null && brarerixCH17Application.GetType() == typeof(BrarerixCH17Application))
                {
                    border = UtilitiesHelper.GetBorderTypeQuadrat(Brushes.Black, "F");
                }
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ConverterBrarerixApplicationTypeIcon(DAR404)", exception, "");
            }
            return border;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
