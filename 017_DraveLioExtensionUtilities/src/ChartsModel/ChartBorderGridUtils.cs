/*
 * Builds a WPF Grid that overlays measurement values on a measurement-object image, one bordered
 * cell per measurement position, with the image painted as the grid background.
 * GenerateGridWithBorder works from the charge's selected image and adds a grey header row and
 * header column holding the column and row descriptions. GenerateGridWithBorderWithBars works from
 * a passed image and has no headers. Both load the image on the charge before building. Each walks
 * the data cells row by row with a shared index into every qualifying series' data table. Both
 * hand the finished grid to ConverterBorderContentGrid.AddDescriptionToImage. Text colour, font
 * size, decimals and image stretch come from the application's global axis settings.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Utilities;

namespace DraveLio.Extension.Utilities.ChartsModel
{

    /// <summary>
    /// Stateless static helpers; every call builds a new grid.
    /// </summary>
    public class ChartBorderGridUtils
    {
        /// <summary>
        /// Returns an empty Grid, never null, when the charge or its selected image is missing.
        /// Otherwise it builds the headed grid sized by the image's RowCount and ColumnCount and
        /// wraps it through AddDescriptionToImage.
        /// </summary>
        public static Grid GenerateGridWithBorder(ABrarerixCharge selectedCharge, DraveLioProViewModel viewModel)
        {

            // The global report view mode is switched to REPORT first, so it changes even when an
            // empty grid is returned just below.
            AppDataContext.BrarerixApp.GridReportViewMode = EReportViewMode.REPORT;

            if (selectedCharge?.SelectedImageMessObjectBild == null)
                return new Grid();
            var row = selectedCharge.SelectedImageMessObjectBild.RowCount;
            var column = selectedCharge.SelectedImageMessObjectBild.ColumnCount;
            // The selected image is loaded on the charge before the grid is built, and the grid
            // then reads that image's measurement series and metadata.
            selectedCharge?.LoadSelectedImage(selectedCharge?.SelectedImageMessObjectBild);
            var listeMessDaten = selectedCharge?.SelectedImageMessObjectBild?.MessDaten;
            // GeneraGridWithBorder returns null when no usable image path is found, and that null
            // is what gets passed to AddDescriptionToImage.
            return
                ConverterBorderContentGrid.AddDescriptionToImage(
                    GeneraGridWithBorder(row, column, selectedCharge, listeMessDaten, viewModel), 
                    selectedCharge?.SelectedImageMessObjectBild);

        }

        /// <summary>
        /// Headerless variant: an image of RowCount x ColumnCount positions gives exactly that many
        /// cells, with no extra header row or column.
        /// </summary>
        public static Grid GenerateGridWithBorderWithBars(MessObjectImage image , ABrarerixCharge selectedCharge)
        {
            if (selectedCharge == null)
                return new Grid();

            Grid grid = null;
            // With a null image the grid stays null and goes to AddDescriptionToImage as null.
            if (image != null)
            {
                var row = image.RowCount;
                var column = image.ColumnCount;
                selectedCharge?.LoadSelectedImage(image);
                grid = GeneraGridWithBorderHelperFcnWithBars(
                    row,
                    column, image.MessDaten, selectedCharge,
                    image.ImagePath);
            }
           

            // The description is taken from the charge's SelectedImageMessObjectBild, not from the
            // image argument.
            return
                ConverterBorderContentGrid.AddDescriptionToImage(
                    grid, 
                    selectedCharge?.SelectedImageMessObjectBild);


        }

        /// <summary>
        /// Adds rowCount rows and columnCount columns, where the first of each is the header track.
        /// Headers get 40 units only when there is more than one row and more than one column;
        /// otherwise they collapse to 0. All other tracks keep the default star size and share the
        /// remaining space. Example: 3 rows and 4 columns give a 40-unit header plus 2 data rows
        /// and 3 data columns, while rowCount 1 collapses both headers.
        /// </summary>
        private static void AddImageDefaultColumnsAndRow(int rowCount, int columnCount, Grid dynamicGrid)
        {
            var isEntityBchriften = rowCount - 1 > 0 && columnCount - 1 > 0;

            for (var i = 0; i < columnCount; i++)
            {
                var column = new ColumnDefinition();
                if (i == 0)
                    if (isEntityBchriften)
                        column.Width = new GridLength(40);
                    else
                        column.Width = new GridLength(0);


                dynamicGrid.ColumnDefinitions.Add(column);
            }

            for (var i = 0; i < rowCount; i++)
            {
                var row = new RowDefinition();
                if (i == 0)
                    if (isEntityBchriften)
                        row.Height = new GridLength(40);
                    else
                        row.Height = new GridLength(0);


                dynamicGrid.RowDefinitions.Add(row);
            }
        }

        /// <summary>
        /// Copies the integer ImageStretch setting onto the brush by comparing it with each Stretch
        /// enum value. When the view model or settings are missing, or the number matches none of
        /// the four values, the brush keeps the Stretch the caller set, which is Fill in both grid
        /// builders.
        /// </summary>
        private static void FillImageStretch(ImageBrush uniformToFillBrush)
        {
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            if (viewModel?.BrarerixApp?.AppAxisGlobalSettings == null)
            {
                return;
            }

            if (viewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch == (int)Stretch.None)
            {
                uniformToFillBrush.Stretch = Stretch.None;
            }
            else if (viewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch == (int)Stretch.Fill)
            {
                uniformToFillBrush.Stretch = Stretch.Fill;
            }
            else if (viewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch == (int)Stretch.Uniform)
            {
                uniformToFillBrush.Stretch = Stretch.Uniform;
            }
            else if (viewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch == (int)Stretch.UniformToFill)
            {
                uniformToFillBrush.Stretch = Stretch.UniformToFill;
            }

        }

        /// <summary>
        /// zeile and spalte count data rows and columns. One is added to each for the header track,
        /// so the grid is (zeile+1) x (spalte+1). A first pass creates the corner and header cells,
        /// and a second pass creates the data cells from (1,1) on. The background image brush is
        /// applied last.
        /// </summary>
        private static Grid GeneraGridWithBorder(int zeile, int spalte, ABrarerixCharge selectedCharge,
            System.Collections.ObjectModel.ObservableCollection<ABrarerixMessReihe> listeMessdaten, DraveLioProViewModel viewModel)
        {
            // The image's own path is used only when that file exists on disk; otherwise the
            // DEFAULTIMAGE constant is used.
            var pathImageAbs = IsFileExists(selectedCharge) ? selectedCharge?.SelectedImageMessObjectBild?.ImagePath : AMessObjectImage.DEFAULTIMAGE;

            // Without a usable path no grid is built and null is returned.
            if (string.IsNullOrEmpty(pathImageAbs) || string.IsNullOrWhiteSpace(pathImageAbs))
            {
                return null;
            }

            var image = selectedCharge?.SelectedImageMessObjectBild;

            // Row and column descriptions are initialised before the header loop reads
            // ColumnsMetaData and RowsMetaData.
            selectedCharge?.InitializeRowColumnsDescription();

            // Example: 2 data rows and 3 data columns give row = 3 and column = 4, i.e. one header
            // row plus 2, and one header column plus 3.
            var row = zeile + 1;
            var column = spalte + 1;

            var dynamicGrid = new Grid();
            dynamicGrid.ShowGridLines = false;

            AddImageDefaultColumnsAndRow(row, column, dynamicGrid);

            // Without a view model or charge the grid has its track definitions but no cells and
            // no background image.
            if (viewModel == null)
            {
                return dynamicGrid;
            }

            if (selectedCharge == null)
            {
                return dynamicGrid;
            }

            var isRasterGridView = selectedCharge.DataDisplayMode == EDataDisplayMode.RASTER;
            var isMessDaten = listeMessdaten != null;
            // index walks the data cells in row-major order and is used as the row number in each
            // series' table. It advances once per data cell whether or not a value was shown, so
            // cell (i,j) reads table row (i-1)*(column-1)+(j-1).
            int index = 0;
            // borderColor lives outside the loops, so a cell whose series set no new heat colour
            // reuses the last one computed for an earlier cell.
            Brush borderColor = null;

            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < column; j++)
                {
                    // The top-left corner gets a plain white cell with no text.
                    if (i == 0 && j == 0)
                    {
                        var borderCorner = new Border();
                        borderCorner.Background = Brushes.White;
                        borderCorner.BorderBrush = Brushes.White;
                        borderCorner.BorderThickness = new Thickness(1);

                        Grid.SetRow(borderCorner, i);
                        Grid.SetColumn(borderCorner, j);
                        dynamicGrid.Children.Add(borderCorner);
                    }
                    else if (i == 0 && j > 0 || j == 0 && i > 0)
                    {
                        var border = new Border();
                        // A new tooltip panel is built for each header cell, since one WPF element
                        // can have only one parent.
                        var tooltipDescription = GetToolTipForGridBorder();
                        border.ToolTip = tooltipDescription;
                        var textBlock = new TextBlock();
                        textBlock.FontSize = 12;
                        textBlock.FontWeight = FontWeights.Medium;
                        textBlock.TextWrapping = TextWrapping.Wrap;
                        textBlock.TextAlignment = TextAlignment.Justify;
                        textBlock.Foreground = System.Windows.Media.Brushes.White;
                        textBlock.Padding = new Thickness(3);

                        // The -90 degree rotation is attached below only for header-column cells
                        // (j == 0), so row labels read bottom to top. Column labels stay
                        // horizontal.
                        var tranformBlock = new RotateTransform(-90);
                        var transformOverall = new TransformGroup();
                        transformOverall.Children.Add(tranformBlock);

                        if (i == 0 && j > 0)
                        {
                            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                            textBlock.VerticalAlignment = VerticalAlignment.Top;
                            // Header column j shows ColumnsMetaData[j-1]. When the metadata list
                            // is shorter than the grid, the text stays empty instead of indexing
                            // out of range.
                            var indexc = j - 1;
                            if (indexc < image.ColumnsMetaData.Count)
                            {
                                textBlock.Text = image.ColumnsMetaData[indexc];
                            }
                        }
                        else if (j == 0 && i > 0)
                        {
                            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                            textBlock.VerticalAlignment = VerticalAlignment.Bottom;
                            // Header row i shows RowsMetaData[i-1], with the same guard for short
                            // lists.
                            var indexr = i - 1;
                            if (indexr < image.RowsMetaData.Count)
                            {
                                textBlock.Text = image.RowsMetaData[indexr];
                            }
                        }

                        if (j == 0)
                            textBlock.LayoutTransform = transformOverall;

                        border.Child = textBlock;
                        border.VerticalAlignment = VerticalAlignment.Stretch;
                        border.HorizontalAlignment = HorizontalAlignment.Stretch;
                        border.Background = Brushes.Gray;
                        border.BorderBrush = Brushes.White;
                        border.BorderThickness = new Thickness(1);
                        Grid.SetRow(border, i);
                        Grid.SetColumn(border, j);
                        dynamicGrid.Children.Add(border);


                    }
                }
            }

            // Second pass: data cells only, skipping header row 0 and header column 0.
            for (var i = 1; i < row; i++)
            {
                for (var j = 1; j < column; j++)
                {
                    var stackPanel = new StackPanel();
                    stackPanel.VerticalAlignment = VerticalAlignment.Center;
                    stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
                    stackPanel.Margin = new Thickness(0);
                    stackPanel.Orientation = Orientation.Vertical;

                    // Values are added only when there are series and the display mode is not
                    // RASTER. In RASTER mode every data cell is an empty bordered panel.
                    if (isMessDaten && !isRasterGridView)
                    {
                        foreach (ABrarerixMessReihe messReihe in listeMessdaten)
                        {
                            var messDaten = messReihe.GetMeasurementData(selectedCharge.CurentUnitSystem);
                            // A series is used only when its table has one row per data cell.
                            // Example: a 3x4 grid has 2x3 = 6 data cells, so only 6-row tables
                            // qualify. A selected series contributes one item per cell, and
                            // several selected series stack vertically in the panel.
                            if (messDaten.Rows.Count == (row - 1) * (column - 1))
                            {
                                if (messReihe.IsSelected)
                                {

                                    var messDatenFloat = float.NaN;
                                    var messDatenFloatOriginal = float.NaN;

                                    if (index < messDaten.Rows.Count)
                                    {
                                        // Rows with more than two items hold a value per side:
                                        // column 1 for an INTERN sensor and column 2 for EXTERN,
                                        // while any other location leaves NaN. Shorter rows always
                                        // use column 1.
                                        if (messDaten.Rows[index]?.ItemArray?.Length > 2)
                                        {
                                            if (messReihe.Sensor.SensorLocation == ESensorSide.INTERN)
                                            {
                                                messDatenFloat = (float)messDaten.Rows[index][1];
                                            }
                                            else if (messReihe.Sensor.SensorLocation == ESensorSide.EXTERN)
                                            {
                                                messDatenFloat = (float)messDaten.Rows[index][2];
                                            }
                                        }
                                        else
                                        {
                                            messDatenFloat = (float)messDaten.Rows[index][1];
                                        }
                                    }

                                    // The original copy is the heat-map input. It is divided by
                                    // 1000 when the material unit is mbar, compared
                                    // case-insensitively, while the displayed value stays
                                    // unscaled. Example: 2500 in mbar shows as 2500 and colours as
                                    // 2.5.
                                    messDatenFloatOriginal = messDatenFloat;

                                    if (messReihe?.Sensor?.Material != null)
                                    {
                                        if (messReihe.Sensor.Material.Unit.ToLower().Equals("mbar"))
                                        {
                                            messDatenFloatOriginal /= 1000;
                                        }
                                    }


                                    // This reading is shown as NaN instead of a number, and the
                                    // heat-map input becomes NaN too.
                                    if (messDatenFloat == -32768)
                                    {
                                        messDatenFloat = float.NaN;
                                        messDatenFloatOriginal = float.NaN;
                                    }

                                    // Text colour and font size come from the global axis
                                    // settings, so a missing AppAxisGlobalSettings fails here.
                                    var description = viewModel.BrarerixApp.AppAxisGlobalSettings.RasterMessungTextColor;
                                    var color = System.Windows.Media.Color.FromRgb(description.Red, description.Green, description.Blue);
                                    // The label prefix is "(1) " unless the sensor is EXTERN,
                                    // which gives "(2) ".
                                    var sensorLocation = "(1) ";

                                    if (messReihe?.Sensor != null)
                                    {
                                        if (messReihe.Sensor.SensorLocation == ESensorSide.EXTERN)
                                        {
                                            sensorLocation = "(2) ";
                                        }
                                    }

                                    var gridDataItem = new GridDataItem();

                                    // Without a sensor the value keeps the float's default culture
                                    // formatting; string.Format with no arguments passes it
                                    // through.
                                    var formatedValue = string.Format(messDatenFloat.ToString(), Array.Empty<object>());

                                    if (messReihe.Sensor != null)
                                    {
                                        var appAxisGlobalSettings = AppDataContext.BrarerixApp.AppAxisGlobalSettings;
                                        // With a sensor, the number of decimals comes from the
                                        // sensor's decimal-place setting and is turned into a
                                        // format string by GetDisplayNDecimal.
                                        var digitFormat = AppMainUtils.GetDisplayNDecimal(messReihe.Sensor.GetNachkommaStellen(appAxisGlobalSettings));
                                        formatedValue = string.Format(messDatenFloat.ToString(digitFormat), Array.Empty<object>());
                                    }

                                    // The item's DataContext is an anonymous object, so whatever
                                    // binds to it must use these exact property names: CONTENT,
                                    // NAME, COLOR, NEW_FONT_TYPE, FONTSIZE.
                                    gridDataItem.DataContext = new
                                    {
                                        CONTENT = sensorLocation +
                                                  formatedValue +
                                                  " " + ChargeUtils.GetMaterialUnit(messReihe),
                                        NAME = "",
                                        COLOR = new SolidColorBrush(color),
                                        NEW_FONT_TYPE = System.Windows.FontWeights.Medium,
                                        FONTSIZE = viewModel.BrarerixApp.AppAxisGlobalSettings.RasterMessungTextFontSize
                                    };

                                    gridDataItem.Opacity = new ColorHeatMap().Alpha;
                                    stackPanel.Children.Add(gridDataItem);

                                    // This runs once for each value placed in a cell.
                                    selectedCharge?.UpdateSelectionItemForRasterMessung();

                                    // Only series flagged for grid measurement produce a heat
                                    // colour. The System.Drawing colour is rewritten as an
                                    // "#RRGGBB" string for BrushConverter. Example: R=255, G=128,
                                    // B=0 gives "#FF8000".
                                    if (messReihe?.IsSelectedForGridMeasurement == true)
                                    {
                                        var chargeHeatMap = new ColorHeatMap();
                                        System.Drawing.Color precipitationRateAsColor = chargeHeatMap.GetColorForValue(
                                            messDatenFloatOriginal);

                                        BrushConverter bc = new BrushConverter();
                                        borderColor = (Brush)bc.ConvertFromString("#" + precipitationRateAsColor.R.ToString("X2") + precipitationRateAsColor.G.ToString("X2") +
                                                                                  precipitationRateAsColor.B.ToString("X2"));
                                        stackPanel.Opacity = 0.8;
                                    }

                                }
                            }
                        }
                    }

                    // The counter advances here, outside the series loop, so every series reads
                    // the same table row for this cell.
                    index++;

                    var border2 = new Border();

                    // The heat colour fills the cell only when the colour legend is enabled and
                    // the mode is BARS. Otherwise the border has no background.
                    if (viewModel.IsGridColorLegendEnable && selectedCharge.DataDisplayMode == EDataDisplayMode.BARS)
                        border2 = GetNewBorder(borderColor);
                    else
                        border2 = GetNewBorder();


                    border2.Child = stackPanel;
                    Grid.SetRow(border2, i);
                    Grid.SetColumn(border2, j);
                    dynamicGrid.Children.Add(border2);
                }
            }
            // The background is set after all cells exist. Stretch starts at Fill and is then
            // replaced by the configured value when it matches one.
            ImageBrush bgBrush = new ImageBrush();
            bgBrush.ImageSource = GetBitmapImage(pathImageAbs);
            bgBrush.Stretch = Stretch.Fill;
            FillImageStretch(bgBrush);
            dynamicGrid.Background = bgBrush;
            dynamicGrid.Background.Opacity = 0.99;
            return dynamicGrid;
        }

        /// <summary>
        /// Bars variant: zeile x spalte cells with no header track, filled from the given series
        /// and painted over the image at fileNameImageAbsolut. Returns null for an empty or
        /// whitespace path. Returns a grid of bare track definitions when the charge is null.
        /// </summary>
        private static Grid GeneraGridWithBorderHelperFcnWithBars(int zeile, int spalte, System.Collections.ObjectModel.ObservableCollection<ABrarerixMessReihe> listeMessdaten,
            ABrarerixCharge selectedCharge, string fileNameImageAbsolut)
        {
            if (string.IsNullOrEmpty(fileNameImageAbsolut) || string.IsNullOrWhiteSpace(fileNameImageAbsolut))
            {
                return null;
            }

            var row = zeile;
            var column = spalte;
            var bitmap = GetBitmapImage(fileNameImageAbsolut);

            var dynamicGrid = new Grid();
            dynamicGrid.ShowGridLines = false;

            // Every row and column keeps the default star size, so the image area is split evenly.
            for (var i = 0; i < column; i++)
            {
                var column1 = new ColumnDefinition();
                dynamicGrid.ColumnDefinitions.Add(column1);
            }

            for (var i = 0; i < row; i++)
            {
                var row1 = new RowDefinition();
                dynamicGrid.RowDefinitions.Add(row1);
            }

            if (selectedCharge == null)
            {
                return dynamicGrid;
            }

            var isRasterGridView = selectedCharge?.DataDisplayMode == EDataDisplayMode.RASTER;
            var isMessDaten = listeMessdaten != null && selectedCharge != null;
            var index = 0;
            Brush borderColor = null;

            for (var i = 0; i < row; i++)
            {
                for (var j = 0; j < column; j++)
                {
                    {
                        var stackPanel = new StackPanel();
                        stackPanel.VerticalAlignment = VerticalAlignment.Stretch;
                        stackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                        stackPanel.Margin = new Thickness(0);

                        if (isMessDaten && !isRasterGridView)
                        {
                            foreach (var messReihe in listeMessdaten)
                            {
                                var messDaten = messReihe.GetMeasurementData(selectedCharge.CurentUnitSystem);
                                // Here the table must have exactly row * column rows, since there
                                // are no header tracks to subtract.
                                if (messDaten.Rows.Count == row * column)
                                {
                                    if (messReihe.IsSelected)
                                    {

                                        var messDatenFloat = float.NaN;

                                        if (index < messDaten.Rows.Count)
                                        {
                                            // Column 1 of the table is read regardless of sensor
                                            // side.
                                            messDatenFloat = (float)messDaten.Rows[index][1];
                                        }

                                        if (messDatenFloat == -32768)
                                        {
                                            messDatenFloat = float.NaN;
                                        }

                                        // The settings are read from the application cast to
                                        // BrarerixCH17Application, so any other application type
                                        // makes uiSettings null here.
                                        var uiSettings = AppDataContext.BrarerixApp as BrarerixCH17Application;
                                        var axisSettings = uiSettings.AppAxisGlobalSettings;
                                        var description = axisSettings.RasterMessungTextColor;
                                        var messungTextColor =
                                            System.Windows.Media.Color.FromRgb(description.Red, description.Green, description.Blue);

                                        var gridDataItem = new GridDataItem();
                                        // The content uses the float's default formatting, with no
                                        // sensor-specific decimals and no side prefix.
                                        gridDataItem.DataContext = new
                                        {
                                            CONTENT = (messDatenFloat) + " " + ChargeUtils.GetMaterialUnit(messReihe),
                                            NAME = "",
                                            COLOR = new SolidColorBrush(messungTextColor),
                                            FONTSIZE = axisSettings.RasterMessungTextFontSize
                                        };
                                        gridDataItem.Opacity = new ColorHeatMap().Alpha;
                                        stackPanel.Children.Add(gridDataItem);

                                        // Only the series whose sensor material equals the
                                        // material of the charge's reference measurement channel
                                        // sets the heat colour. The unscaled value is passed, so
                                        // no mbar division happens in this variant.
                                        if (messReihe.Sensor.Material.Equals(selectedCharge.SensorRefFirstOrSecondMessKanal.Material))
                                        {
                                            var chargeHeatMap = new ColorHeatMap();
                                            var precipitationRateAsColor = chargeHeatMap.GetColorForValue(messDatenFloat);

                                            var bc = new BrushConverter();
                                            borderColor = (Brush)bc.ConvertFromString("#" + precipitationRateAsColor.R.ToString("X2") + precipitationRateAsColor.G.ToString("X2") +
                                                                                      precipitationRateAsColor.B.ToString("X2"));
                                        }
                                        // Every selected series dims the panel, whether or not it
                                        // produced a heat colour.
                                        stackPanel.Opacity = .8;
                                    }
                                }
                            }
                        }

                        index++;

                        // Unlike the headed variant, the heat colour is always used as the cell
                        // background, with no legend or display-mode check.
                        var border = GetNewBorder(borderColor);
                        stackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                        stackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        border.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                        border.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

                        border.Child = stackPanel;
                        Grid.SetRow(border, i);
                        Grid.SetColumn(border, j);
                        dynamicGrid.Children.Add(border);

                    }
                }
            }
            // The background image is set after the cells, with the same Fill-then-setting stretch
            // order as the headed grid.
            ImageBrush bgBrush = new ImageBrush();
            bgBrush.ImageSource = GetBitmapImage(fileNameImageAbsolut);

            bgBrush.Stretch = Stretch.Fill;
            FillImageStretch(bgBrush);
            dynamicGrid.Background = bgBrush;
            dynamicGrid.Background.Opacity = 0.99;
            return dynamicGrid;
        }


        /// <summary>
        /// Runs the path through the app's image converter with no target type, parameter or
        /// culture. The as-cast yields null when the converter returns anything other than a
        /// BitmapImage.
        /// </summary>
        private static BitmapImage GetBitmapImage(string fileNameImageAbsolut)
        {
            return new BrarerixImageConverter().Convert(fileNameImageAbsolut, null, null, null) as BitmapImage;
        }

        /// <summary>
        /// Gives every data cell the same blue, rounded, slightly translucent frame. A null
        /// borderColor leaves the cell without a background fill, so the image shows through.
        /// </summary>
        private static System.Windows.Controls.Border GetNewBorder(
            System.Windows.Media.Brush borderColor = null)
        {
            return new System.Windows.Controls.Border()
            {
                BorderThickness = new System.Windows.Thickness(1.2),
                CornerRadius = new System.Windows.CornerRadius(5),
                BorderBrush = System.Windows.Media.Brushes.Blue,
                Margin = new System.Windows.Thickness(0.8),
                Opacity = .9,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                Background = borderColor
            };
        }

        /// <summary>
        /// Tooltip for header cells: a bold title over a light description, both from localised
        /// resources.
        /// </summary>
        private static StackPanel GetToolTipForGridBorder()
        {
            var tooltipDescription = new StackPanel() { Orientation = Orientation.Vertical };
            var title = new TextBlock();
            title.Text = DraveLio.Core.Resources.Resources.TextAddColumnRowsTooltipTitle;
            title.FontWeight = FontWeights.ExtraBold;
            tooltipDescription.Children.Add(title);

            var description = new TextBlock();
            description.Text = DraveLio.Core.Resources.Resources.TextAddColumnRowsTooltipDescription;
            description.FontWeight = FontWeights.Light;
            description.VerticalAlignment = VerticalAlignment.Stretch;
            description.HorizontalAlignment = HorizontalAlignment.Stretch;
            tooltipDescription.Children.Add(description);
            return tooltipDescription;
        }

        /// <summary>
        /// File.Exists reports false for a null or empty path, so a missing charge or image counts
        /// as no file. Any exception from the lookup is also turned into false.
        /// </summary>
        private static bool IsFileExists(ABrarerixCharge charge)
        {
            try
            {
                return File.Exists(charge?.SelectedImageMessObjectBild?.ImagePath);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
