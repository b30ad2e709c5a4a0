using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DraveLio.Model;
using DraveLio.Model.Projects;

namespace DraveLio.Extension.Utilities
{
    /// <summary>
    /// Shows the box plot of a project's charges; log and graph projects hold one recorded curve
    /// each and get none. No project, no box plot.
    /// </summary>
    [ValueConversion(typeof(ABrarerixProject), typeof(Visibility))]
    public class ConverterBoxPlotProjectTypeVisisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var project = value as ABrarerixProject;
            if (project == null || project is BrarerixLogProject || project is BrarerixGraphProject)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
