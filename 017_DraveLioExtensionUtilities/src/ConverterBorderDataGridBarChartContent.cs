/*
 * Produces the bar-chart view of a charge. The bound charge and its selected image object go to
 * ChartBorderGridUtils, and the resulting grid, or the empty fallback after a logged failure, is
 * always wrapped with the image description below it.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities.ChartsModel;

namespace DraveLio.Extension.Utilities
{
    public class ConverterBorderDataGridBarChartContent : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            Grid mainGrid = new Grid();
            mainGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            mainGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            // This hard cast sits outside the try, so a MainViewModel of another type throws out
            // of Convert instead of being logged.
            DraveLioProViewModel appviewModel = (DraveLioProViewModel)DraveLio.Interfaces.V1.AppDataContext.MainViewModel;
            ABrarerixCharge charge = value as ABrarerixCharge;
            // This is null when the value is not an ABrarerixCharge or its selected image is not a
            // MessObjectImage. That null is passed on to both calls below.
            MessObjectImage messObjectImage = charge?.SelectedImageMessObjectBild as MessObjectImage;

            try
            {
                mainGrid = ChartBorderGridUtils.GenerateGridWithBorderWithBars(messObjectImage, charge);
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ConverterBorderContentGrid(1)", ex);
            }

            return ConverterBorderContentGrid.AddDescriptionToImage(mainGrid, messObjectImage);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
