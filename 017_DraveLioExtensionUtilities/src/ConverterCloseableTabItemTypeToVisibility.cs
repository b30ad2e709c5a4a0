/*
 * Decides whether a closeable tab item shows, from its ECloseableType and the current project
 * count. The type list sets the first answer, and CheckIfProjectsExists may then only collapse it,
 * never make it visible again. If the value is not an ECloseableType, the cast throws, the error
 * is logged and the item stays Visible.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DraveLio.Extension.Utilities
{
    public class ConverterCloseableTabItemTypeToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = Visibility.Visible;

            try
            {
                var closeableType = (ECloseableType)value;

                // For example, Settings gives Visible, while Paper or Start gives Collapsed,
                // before the project check runs.
                result = ((closeableType == ECloseableType.Mea) ||
                          (closeableType == ECloseableType.Chart) ||
                          (closeableType == ECloseableType.Grid) ||
                          (closeableType == ECloseableType.ComplaintState) ||
                          (closeableType == ECloseableType.Settings)) ? Visibility.Visible : Visibility.Collapsed;
                result = CheckIfProjectsExists(result);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("converter_closeable(2020-01-009(CAC40)", ex);
            }
            return result;
        }

        private static Visibility CheckIfProjectsExists(Visibility visibilityResult)
        {
            var mainViewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            // Collapses only when the main view model is a DraveLioProViewModel whose app has a
            // non-null project list with zero entries. A missing view model, app or list leaves
            // the incoming visibility unchanged.
            if (mainViewModel != null && mainViewModel.BrarerixApp is { BrarerixProjects: not null } && mainViewModel.BrarerixApp.BrarerixProjects.Count == 0)
            {
                visibilityResult = Visibility.Collapsed;
            }

            return visibilityResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
