/*
 * A WPF value converter that turns a project view mode into a text foreground color name.
 * Configurator gives Black, and List, Grid and Log give White.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Modul.MainGUI.Converters
{
    /// <summary>
    /// Converts the project view mode to a text foreground color name.
    /// </summary>
    public class ConverterProjectViewModeToTextForeGround : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // White is returned for enum values not listed below and whenever the cast fails.
            string strColor = "White";

            EProjectViewModus tabViewModus = EProjectViewModus.Configurator;

            try
            {
                // Null or non-enum input throws when unboxed. The exception is swallowed without
                // logging, which leaves White as the result.
                tabViewModus = (EProjectViewModus)value;

                switch (tabViewModus)
                {
                    case EProjectViewModus.Configurator:
                        strColor = "Black";
                        break;
                    case EProjectViewModus.List:
                        strColor = "White";
                        break;
                    case EProjectViewModus.Grid:
                        strColor = "White";
                        break;
                    case EProjectViewModus.Log:
                        strColor = "White";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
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
