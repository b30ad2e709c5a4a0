/*
 * A WPF value converter that turns a project view mode into a background color name. Configurator
 * gives Wheat, Grid gives Green, and List and Log give Gray.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Modul.MainGUI.Converters
{
    /// <summary>
    /// Converts the project view mode to a background color name.
    /// </summary>
    public class ConverterProjectViewModeToColor : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Gray is returned for enum values not listed below and whenever the cast fails.
            string strColor = "Gray";

            var tabViewModus = EProjectViewModus.Configurator;

            try
            {
                // Unboxing throws for null or for a value that is not an EProjectViewModus. The
                // exception is logged and Gray is returned.
                tabViewModus = (EProjectViewModus)value;

                switch (tabViewModus)
                {
                    case EProjectViewModus.Configurator:
                        strColor = "Wheat";
                        break;
                    case EProjectViewModus.List:
                        strColor = "Gray";
                        break;
                    case EProjectViewModus.Grid:
                        strColor = "Green";
                        break;
                    case EProjectViewModus.Log:
                        strColor = "Gray";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("wModeToColor(34ER)", ex);
            }

            return strColor;
        }

        #endregion Methods

        /// <summary>
        /// Usable only in bindings that never convert back, because ConvertBack always throws
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
