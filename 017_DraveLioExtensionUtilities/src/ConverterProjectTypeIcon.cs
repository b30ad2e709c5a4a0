/*
 * Turns an ABrarerixProject into a "P" border filled with the project's own colour, which is read
 * by name from its ProjectColor text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DraveLio.Interfaces.V1;
using DraveLio.Model;

namespace DraveLio.Extension.Utilities
{
    public class ConverterProjectTypeIcon : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Green is returned when the value is not an ABrarerixProject or the colour lookup
            // fails.
            Border border = UtilitiesHelper.GetBorderType(Brushes.Green, "P");
            try
            {
                ABrarerixProject aBrarerixProject = value as ABrarerixProject;
                if (aBrarerixProject != null)
                {
                    // The name is resolved through System.Drawing, so "Red" becomes R=255, G=0,
                    // B=0. A name it does not know yields zero components and therefore a black
                    // border.
                    System.Drawing.Color color = System.Drawing.Color.FromName(aBrarerixProject.ProjectColor);
                    // Only R, G and B are copied, and FromRgb makes the colour fully opaque, so
                    // any alpha in the named colour is dropped.
                    border = UtilitiesHelper.GetBorderType(new SolidColorBrush(System.Windows.Media.Color.FromRgb(color.R, color.G, color.B)), "P");
                }
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("ConverterProjectTypeIcon(1ER)", exception, "");
            }
            return border;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
