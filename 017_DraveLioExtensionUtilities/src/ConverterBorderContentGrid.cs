/*
 * Builds WPF grids for a bordered chart view. Convert takes its output grid from
 * ChartBorderGridUtils, built from the main view model's SelectedCharge rather than from the bound
 * value. Failures are logged and yield an empty stretching grid. AddDescriptionToImage wraps any
 * content grid in a two-row layout with the image description underneath, and the bar-chart
 * converter reuses it.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities.ChartsModel;
using System;

namespace DraveLio.Extension.Utilities
{
    public class ConverterBorderContentGrid : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            Grid mainGrid = new Grid();
            mainGrid.VerticalAlignment = VerticalAlignment.Stretch;
            mainGrid.HorizontalAlignment = HorizontalAlignment.Stretch;

            // This hard cast sits outside the try, so a MainViewModel of another type throws out
            // of Convert. A null MainViewModel instead fails at SelectedCharge below, where it is
            // caught.
            DraveLioProViewModel appviewModel = (DraveLioProViewModel)DraveLio.Interfaces.V1.AppDataContext.MainViewModel;
            MessObjectImage charge = value as MessObjectImage;

            try
            {
                if (charge == null)
                {
                    charge = new MessObjectImage();
                }

                mainGrid = ChartBorderGridUtils.GenerateGridWithBorder(appviewModel.SelectedCharge, appviewModel);
                return mainGrid;
            }
            catch (System.Exception ex)
            {
                // After a logged failure the empty stretching grid from the start is returned,
                // because the assignment above never completed.
                BrarerixLogger.LogBook.LogEntry("ConverterBorderContentGrid(1)", ex);
            }

            return mainGrid;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        #region Visibility Helper

        /// <summary>
        /// Places gridContent in row 0 and the description in row 1 of a new grid. gridContent must
        /// not already be a child of another panel, since a WPF element can have only one parent.
        /// </summary>
        public static Grid AddDescriptionToImage(Grid gridContent, AMessObjectImage messObjectImage)
        {
            Grid mainGrid = new Grid { ShowGridLines = true, Background = Brushes.Transparent, VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch };
            var descriptionText = new TextBlock();
            // A null image, or a null or empty description, gives empty text; MinHeight 20 still
            // keeps the second row visible.
            descriptionText.Text = !String.IsNullOrEmpty(messObjectImage?.Description) ? messObjectImage.Description : "";
            descriptionText.MinHeight = 20;

            RowDefinition row1 = new RowDefinition();
            // As the only star row, its factor of 5 has no effect: it takes whatever height the
            // auto-sized description row leaves.
            row1.Height = new GridLength(5, GridUnitType.Star);
            RowDefinition row2 = new RowDefinition();
            row2.Height = GridLength.Auto;

            mainGrid.RowDefinitions.Add(row1);
            mainGrid.RowDefinitions.Add(row2);

            if (gridContent != null)
            {
                Grid.SetRow(gridContent, 0);
            }

            Grid.SetRow(descriptionText, 1);

            mainGrid.Children.Add(gridContent);
            mainGrid.Children.Add(descriptionText);

            return mainGrid;
        }
        #endregion
    }
}
