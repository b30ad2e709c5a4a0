/*
 * A WPF value converter that turns a project view mode into a short label: CONF, LIST, GRID or
 * LOG.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Modul.MainGUI.Converters
{
    /// <summary>
    /// Converts the project view mode to a short text label.
    /// </summary>
    public class ConverterProjectViewModusToTextLabel : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // CONF is the result for enum values not listed below and for any input that fails the
            // cast.
            string strText = "CONF";

            EProjectViewModus tabViewModus = EProjectViewModus.Configurator;

            try
            {
                // Null or non-enum input throws when unboxed, and the empty catch swallows it
                // without logging.
                tabViewModus = (EProjectViewModus)value;

                switch (tabViewModus)
                {
                    case EProjectViewModus.Configurator:
                        strText = "CONF";
                        break;
                    case EProjectViewModus.List:
                        strText = "LIST";
                        break;
                    case EProjectViewModus.Grid:
                        strText = "GRID";
                        break;
                    case EProjectViewModus.Log:
                        strText = "LOG";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }

            return strText;
        }

        #endregion Methods

        /// <summary>
        /// Supports conversion in one direction only, because ConvertBack always throws
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
