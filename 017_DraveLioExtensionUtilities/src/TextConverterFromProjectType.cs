/*
 * Maps a bound project object to a description text resource for one-way WPF bindings. The checks
 * compare exact runtime types, so a subclass of either recognised project type gets the generic
 * new-project text.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.Projects;
using System;
using System.Globalization;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    public class TextConverterFromProjectType : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                ABrarerixProject project = value as ABrarerixProject;
                // Null, or any value that is not an ABrarerixProject, yields an empty string
                // rather than a resource text.
                if (project == null)
                {
                    return "";
                }

                if (project.GetType() == typeof(BrarerixEEPromProject))
                {
                    return Resources.TextResourceCreateNewEEPROMProjectDescription;
                }
                else if (project.GetType() == typeof(BrarerixSDCardProject))
                {
                    return Resources.TextResourceCreateNewSdCardProjectDescription;
                }
                else
                {
                    return Resources.TextResourceProjectNewText;
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("TextConverterFromProjectType(1ERT)", ex, "");
            }

            // Reached only after an exception has been logged, so the binding still receives the
            // generic text.
            return Resources.TextResourceProjectNewText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting text back to a project is not supported, so the converter works only in
            // one-way bindings.
            throw new NotImplementedException();
        }
    }
}
