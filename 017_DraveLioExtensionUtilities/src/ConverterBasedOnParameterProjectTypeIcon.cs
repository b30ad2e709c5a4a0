/*
 * Maps the project-type string given as the converter parameter to a coloured "P" border used as a
 * project icon; the bound value is not read. The border starts green and is replaced only when the
 * parameter equals a known type name, so any other string keeps it green. Errors are logged before
 * the current border is returned.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DraveLio.Interfaces.V1;

namespace DraveLio.Extension.Utilities
{
    public class ConverterBasedOnParameterProjectTypeIcon : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Border border = UtilitiesHelper.GetBorderType(Brushes.Green, "P");
            try
            {
                // A null parameter makes the Equals call throw, and a non-string one makes the
                // cast throw; both end in the catch with the green border. Matching is exact and
                // case-sensitive, so "log_project" stays green.
                string projectType = (string)parameter;
                if (projectType.Equals("EEPROM_PROJECT"))
                {
                    border = UtilitiesHelper.GetBorderType(Brushes.OrangeRed, "P");
                }
                else if (projectType.Equals("LOG_PROJECT"))
                {
                    border = UtilitiesHelper.GetBorderType(Brushes.Blue, "P");
                }
                else if (projectType.Equals("GRAPH_PROJECT"))
                {
                    border = UtilitiesHelper.GetBorderType(Brushes.Black, "P");
                }
                else if (projectType.Equals("SDCARD_PROJECT"))
                {
                    border = UtilitiesHelper.GetBorderType(Brushes.Green, "P");
                }
                else if (projectType.Equals("H42_PROJECT"))
                {
                    border = UtilitiesHelper.GetBorderType(Brushes.Brown, "P");
                }
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ConverterBasedOnParameterProjectTypeIcon(1)", exception, "");
            }
            return border;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
