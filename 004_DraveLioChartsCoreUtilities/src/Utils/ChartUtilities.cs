/*
 * Static helpers that push chart settings from the model onto Telerik ChartView axes and line
 * series, and sometimes write derived values back into the model. The model side covers the
 * charge's axis model, the Y-axis models, the series data and the app-wide axis settings. App-wide
 * settings are resolved on each call from the DialogIoc container or AppDataContext rather than
 * passed in. On the Y-axis path, UpdateYAxisMinimumAndMaximum refreshes the model range from
 * series statistics and may seed bounds and strip-line bands. It then applies the model to the
 * view axis. A series colour must be assigned before SetSeriesMarkerSize reads it. Infinite
 * doubles, or DateTime.MinValue and MaxValue, stand for an automatic range.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xaml;
using DraveLio.Charts.Core.Utilities.components;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.ColorChartModel;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Charts.Core.Utilities.views;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;
using DraveLio.Charts.Models.UIControls;
using DraveLio.Model.Utilities;
using DraveLio.Core.Resources;
using Color = System.Drawing.Color;
using DraveLio.Extension.ViewModel;

namespace DraveLio.Charts.Core.Utilities.Utils
{
    /// <summary>
    /// Has only static members and keeps no state of its own, so each call depends on its arguments
    /// and on the settings it resolves.
    /// </summary>
    public class ChartUtilities
    {
        /// <summary>
        /// With auto-scale on, the view bounds become negative and positive infinity, so the axis
        /// computes its own range. Otherwise Ymin and Ymax are applied only when both are finite
        /// and Ymin is smaller. For example, 0 and 50 are applied, while 50 and 0, or a NaN, leave
        /// the view's current bounds as they are. Only a non-empty label replaces the title.
        /// </summary>
        public static void UpdateYAxisMinimumMaximumAndProperties(ABrarerixCharge selectedCharge, GLinearAxis yLinearAxisView, YAxis yAxisModel)
        {

 
            double min = yAxisModel.Ymin;
            double max = yAxisModel.Ymax;
            // True only when both bounds are ordinary finite numbers, neither NaN nor infinite.
            bool isYValuesInfinity = !double.IsNaN(min) && !double.IsNaN(max) && !double.IsInfinity(min) && !double.IsInfinity(max);

            if (yAxisModel.IsYAxisAutoScale)
            {
                yLinearAxisView.Minimum = double.NegativeInfinity; // let the axis compute its minimum automatically
                yLinearAxisView.Maximum = double.PositiveInfinity; // let the axis compute its maximum automatically

            }
            else
            {

                if (isYValuesInfinity && min < max)  // apply the real values when both are finite
                {
                    yLinearAxisView.Minimum = min;
                    yLinearAxisView.Maximum = max;
                }

            }

            if (!string.IsNullOrEmpty(yAxisModel.YLabel))
            {
                yLinearAxisView.Title = yAxisModel.YLabel;
            }
        }

        /// <summary>
        /// Update both start and end values by decisions from the UI.
        /// </summary>
        /// <param name="radChartView"></param>
        /// <param name="selectedCharge"></param>
        public static void UpdateXAxisMinimumAndMaximum(TelerikLinesChartView radChartView, ABrarerixCharge selectedCharge)
        {
            // Only a date-time horizontal axis is handled; any other axis type leaves the chart
            // unchanged.
            if (!(radChartView.cartesianChart.HorizontalAxis is DateTimeContinuousAxis dateTimeXAxisView))
            {
                return;
            }

            if (selectedCharge == null || selectedCharge.ChartAxisModel == null)
            {
                return;
            }

            var chartAxisModelMin = selectedCharge.ChartAxisModel.XminDateTime;
            var chartAxisModelMax = selectedCharge.ChartAxisModel.XmaxDateTime;


            var hasDefinedDateMinMax = chartAxisModelMin.HasValue && chartAxisModelMax.HasValue;
            // Needs both dates and a strictly earlier start, so equal dates count as invalid and
            // fall to the open range.
            var isCorrectYValueDateMinMax = chartAxisModelMin.HasValue && chartAxisModelMax.HasValue && chartAxisModelMin.Value< chartAxisModelMax.Value;

            // The flag is compared with true and false explicitly, so a null flag falls through to
            // the last branch. DateTime.MinValue and MaxValue serve as the open range here, as
            // infinities do on the Y axes.
            if (selectedCharge.ChartAxisModel.IsXAxisAutoScale == true)
            {
                dateTimeXAxisView.Minimum = DateTime.MinValue;
                dateTimeXAxisView.Maximum = DateTime.MaxValue; 
            }
            else if (selectedCharge.ChartAxisModel.IsXAxisAutoScale == false && isCorrectYValueDateMinMax)  // apply the real values when both are defined
            {
                dateTimeXAxisView.Minimum =  chartAxisModelMin.Value;
                dateTimeXAxisView.Maximum = chartAxisModelMax.Value;
            }
            else // default set to infinite
            {
                dateTimeXAxisView.Minimum = DateTime.MinValue;
                dateTimeXAxisView.Maximum = DateTime.MaxValue;
            }

            return;
        }

        /// <summary>
        /// Before the dialog is built, the legend placement and grid visibility are copied from the
        /// app-wide axis settings into the chart model. The model's AppAxisSettings is then set to
        /// those global settings, so the dialog opens with the application-level values. The window
        /// title is given through the object initializer.
        /// </summary>
        public static WindowXYSettings CreatteXYAxisSettings(ChartAxisModel modelChart, YAxis yAxis, string windowTitle)
        {
            var application = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            modelChart.IsLegendPositionHorizontally = application.BrarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally;
            modelChart.AppAxisSettings.LegendOrientation = application.BrarerixApp.AppAxisGlobalSettings.LegendOrientation;
            modelChart.IsGridLinesVisible = application.BrarerixApp.AppAxisGlobalSettings.IsGridLinesVisible;
            modelChart.AppAxisSettings = application.BrarerixApp.AppAxisGlobalSettings;
            var xyAxisSettings = new WindowXYSettings(modelChart, yAxis)
            {
                Title = windowTitle
            };
            return xyAxisSettings;
        }

        internal static void DisplayOrHideChartGrid(CartesianChartGrid brarerixCartesianChartGrid)
        {
            var application = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            // Any missing link in the chain yields null, and then the grid's visibility is left
            // untouched.
            var isGridLinesVisible = application?.BrarerixApp?.AppAxisGlobalSettings?.IsGridLinesVisible;
            if (isGridLinesVisible.HasValue)
            {
                // Hidden keeps the grid's layout space, unlike Collapsed.
                brarerixCartesianChartGrid.Visibility = isGridLinesVisible.Value ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Names the series in the legend and appends the sensor name to the shared vertical axis
        /// title. Several series on one axis therefore build a list such as "A; B; C", which
        /// ChangeVerticalYAxisLabel later splits on ';'.
        /// </summary>
        public static void SetVerticalAxisYLabel(string sensorName, ABrarerixCharge aBrarerixCharge, CategoricalStrokedSeries lineSeries, ABrarerixMessReihe messReihe)
        {
            lineSeries.LegendSettings = new SeriesLegendSettings() { Title = sensorName} ;

            CartesianAxis verticalAxis = lineSeries.VerticalAxis;
            // An empty title takes the name with no separator; otherwise "; " is put in front of
            // it.
            if (string.IsNullOrEmpty(verticalAxis.Title as string)) // CAREFUL: either convert to (string) or .ToString() => Err: != null
            {
                verticalAxis.Title = verticalAxis.Title + sensorName;
            }
            else
            {
                verticalAxis.Title = verticalAxis.Title + "; " + sensorName;
            }

            verticalAxis.ShowLabels = true;

            verticalAxis.Visibility = Visibility.Visible;
                                     
        }

        /// <summary>
        /// Attaches the series to the given Y axis and docks that axis by the sensor's location.
        /// The three left locations dock left with a margin of 5 on the left side, and the two
        /// right locations dock right with a margin of 5 on the right side. A location not listed
        /// leaves the axis placement as it was.
        /// </summary>
        public static void UpdateLineSeriesAxis(TelerikLinesChartView chartView, CategoricalStrokedSeries lineSeries,  GLinearAxis yverticalAxis , ABrarerixMessReihe messReihe)
        {

            lineSeries.VerticalAxis = yverticalAxis;

            switch (messReihe.Sensor.YAxisLocation)
            {
                case EYAxisLocation.LEFT_AXIS01:
                    var xversesY = lineSeries.VerticalAxis;
                    xversesY.HorizontalLocation = AxisHorizontalLocation.Left;
                    xversesY.Margin = new Thickness(5, 0, 0, 0);
                    break;
                case EYAxisLocation.LEFT_AXIS02:
                    xversesY = lineSeries.VerticalAxis;
                    xversesY.HorizontalLocation = AxisHorizontalLocation.Left;
                    xversesY.Margin = new Thickness(5, 0, 0, 0);
                    break;
                case EYAxisLocation.LEFT_AXIS03:
                    xversesY = lineSeries.VerticalAxis;
                    xversesY.HorizontalLocation = AxisHorizontalLocation.Left;
                    xversesY.Margin = new Thickness(5, 0, 0, 0);
                    break;
                case EYAxisLocation.RIGHT_AXIS01:
                    xversesY = lineSeries.VerticalAxis;
                    xversesY.HorizontalLocation = AxisHorizontalLocation.Right;
                    xversesY.Margin = new Thickness(0, 0, 5, 0);
                    break;
                case EYAxisLocation.RIGHT_AXIS02:
                    xversesY = lineSeries.VerticalAxis;
                    xversesY.HorizontalLocation = AxisHorizontalLocation.Right;
                    xversesY.Margin = new Thickness(0, 0, 5, 0);
                    break;
            }
        }
        /// <summary>
        /// When the series data has no colour, it gets one from the factory, marked as a border
        /// colour. If a colour exists, the line, the axis line and the axis border are painted in
        /// it, with black for the axis elements. A null series data object changes nothing.
        /// </summary>
        public static void SetLineSeriesAndVerticalAxisColors(BrarerixChartColorFactory chartColorFactory, CategoricalStrokedSeries lineSeries, GLinearAxis verticalAxis, ABrarerixMessReihe messReihe)
        {
           LineSeriesColor lineSeriesColor = messReihe?.Color;
            // lineSeriesColor keeps the value read before this fallback. On the call that assigns
            // a factory colour, the brushes below are therefore not set; they are applied on a
            // later call, once the data carries a colour.
            if (messReihe != null && lineSeriesColor == null)
            {
                var colorByGivenObject = chartColorFactory.FindColorByGivenObject();
                if (colorByGivenObject != null)
                {
                    colorByGivenObject.IsBorderColorSelected = true;
                    LineSeriesColor colorModel = new LineSeriesColor();
                    // Only red, green and blue are copied, and the three-argument FromArgb gives a
                    // fully opaque colour.
                    colorModel.Color = Color.FromArgb(colorByGivenObject.Color.R, colorByGivenObject.Color.G, colorByGivenObject.Color.B);
                    colorModel.IsBorderColorSelected = colorByGivenObject.IsBorderColorSelected;
                    messReihe.Color = colorModel;
                }

            }


            if (lineSeriesColor != null)
            {
                System.Drawing.Color color = lineSeriesColor.Color;
                // Converting from the System.Drawing colour to the WPF colour type copies RGB
                // only, so every brush here is opaque.
                System.Windows.Media.Color colorMediaCOlor = System.Windows.Media.Color.FromRgb(lineSeriesColor.Color.R, lineSeriesColor.Color.G, lineSeriesColor.Color.B);

                lineSeries.Stroke = new SolidColorBrush(colorMediaCOlor);
                verticalAxis.LineStroke = new SolidColorBrush(colorMediaCOlor);
                verticalAxis.BorderBrush = new SolidColorBrush(colorMediaCOlor);
                // Marks the axis as carrying a custom border colour.
                verticalAxis.IsCustomBorderColorAlreadySet = true;
                verticalAxis.FontStretch = FontStretches.Medium; //Set the font to be a little bold
                verticalAxis.ElementBrush = Brushes.Black;
            }


        }

        /// <summary>
        /// Copies the adjusted statistic bounds into the Y-axis model; without statistics the model
        /// keeps its current range.
        /// </summary>
        public static void UpdateYAxisYminYmax(YAxis yAxis, StatisticsData statistics)
        {
            if (statistics == null)
            {
                return;
            }
            yAxis.Ymin = statistics.MinimumAdjusted;
            yAxis.Ymax = statistics.MaximumAdjusted;

        }


        /// <summary>
        /// Picks the model Y axis that matches the location and passes it to UpdateStripLines. Only
        /// strip-line data is affected, and a location not listed does nothing.
        /// </summary>
        public static void UpdateYAxisLocation(ABrarerixCharge selectedCharge, ABrarerixMessReihe messReihe, EYAxisLocation yAxisLocation)
        {
            
            switch (yAxisLocation)
            {
                case EYAxisLocation.LEFT_AXIS01:
                    UpdateStripLines(selectedCharge, messReihe, selectedCharge.ChartAxisModel.YLeftAxis01, yAxisLocation);

                    break;
                case EYAxisLocation.LEFT_AXIS02:
                    UpdateStripLines(selectedCharge, messReihe, selectedCharge.ChartAxisModel.YLeftAxis02, yAxisLocation);

                    break;
                case EYAxisLocation.LEFT_AXIS03:
                    UpdateStripLines(selectedCharge, messReihe, selectedCharge.ChartAxisModel.YLeftAxis03, yAxisLocation);

                    break;
                case EYAxisLocation.RIGHT_AXIS01:
                    UpdateStripLines(selectedCharge, messReihe, selectedCharge.ChartAxisModel.YRightAxis01, yAxisLocation);

                    break;
                case EYAxisLocation.RIGHT_AXIS02:
                    UpdateStripLines(selectedCharge, messReihe, selectedCharge.ChartAxisModel.YRightAxis02, yAxisLocation);

                    break;
            }
        }

 

        /// <summary>
        /// Creates a strip-line band around the series mean, spanning 97% to 103% of it; for
        /// example, a mean of 200 gives 194 to 206. The band's Minimum is 0.5% of the statistics
        /// minimum and its Maximum is twice the statistics maximum, so 10 and 400 give 0.05 and
        /// 800. Without statistics nothing is created.
        /// </summary>
        public static void UpdateStripLines(ABrarerixCharge selectedCharge, ABrarerixMessReihe messReihe, YAxis yAxis, EYAxisLocation yAxisLocation)
        {
            if (messReihe?.Statistics == null)
            {
                return;
            }

            // Update on Strip lines
           double lowerValueY = 0.97 * messReihe.Statistics.MeanValue;
             double higherValueY = 1.03 * messReihe.Statistics.MeanValue;
            // Bands are only created when both bounds are finite.
            if (!double.IsInfinity(lowerValueY) && !double.IsInfinity(higherValueY))
            {

                // Only a missing band is created, so a band already on this axis is kept even if
                // the mean has changed.
                if (yAxis.StripLines == null)
                {
                    CStripLines stripLines = new CStripLines(yAxisLocation);
                    stripLines.LowerValue = lowerValueY;
                    stripLines.HigherValue = higherValueY;
                    stripLines.Minimum = messReihe.Statistics.Minimum * 0.005;
                    stripLines.Maximum = messReihe.Statistics.Maximum * 2;
                    yAxis.StripLines = stripLines;

                }
  
 
            }




            return;


        }



        /// <summary>
        /// Styles the point markers of the series as paths filled with the series colour, with
        /// width and height of twice the model marker size; a marker size of 3 gives a 6 by 6
        /// marker.
        /// </summary>
        public static void SetSeriesMarkerSize(ABrarerixCharge charge, CategoricalStrokedSeries lineSeries)
        {
            BrarerixChartColorFactory colorFactory = charge.ChartColorFactory;
            IBrarerixSeries messReiheSeries = lineSeries as IBrarerixSeries;

            double size = 2 * charge.ChartAxisModel.MarkerSize; // X2 is for a good shape looking point, X0.5 is bad.
            // Requires the series to implement IBrarerixSeries with a colour already set;
            // otherwise this throws.
            var brush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(messReiheSeries.MessReihe.Color.Color.R, messReiheSeries.MessReihe.Color.Color.G, messReiheSeries.MessReihe.Color.Color.B));
            var defaultVisualStyle = new Style(typeof(System.Windows.Shapes.Path));
            var setterWidth = new Setter(FrameworkElement.WidthProperty, size);
            var setterHeight = new Setter(FrameworkElement.HeightProperty, size);
            var setterFill = new Setter(System.Windows.Shapes.Shape.FillProperty, brush);
            defaultVisualStyle.Setters.Add(setterWidth);
            defaultVisualStyle.Setters.Add(setterHeight);
            defaultVisualStyle.Setters.Add(setterFill);
            // Assigning the new style replaces any default visual style the series had before.
            lineSeries.DefaultVisualStyle = defaultVisualStyle;



        }


        /// <summary>
        /// Gives the series data a factory colour only when it has none, so an existing colour is
        /// kept; SetSeriesMarkerSize depends on a colour being present. When the factory returns no
        /// colour, the data stays uncoloured.
        /// </summary>
        public static void SetLineSeriesColor(ABrarerixCharge charge, IBrarerixSeries brarerixSeries)
        {
            BrarerixChartColorFactory colorFactory = charge.ChartColorFactory;
 
            if (brarerixSeries?.MessReihe?.Color == null)
            {
                var colorByGivenObject = colorFactory.FindColorByGivenObject();
                if (colorByGivenObject != null)
                {
                    colorByGivenObject.IsBorderColorSelected = true;
                    LineSeriesColor colorModel = new LineSeriesColor();
                    colorModel.Color = Color.FromArgb(colorByGivenObject.Color.R, colorByGivenObject.Color.G, colorByGivenObject.Color.B);
                    colorModel.IsBorderColorSelected = colorByGivenObject.IsBorderColorSelected;
                    brarerixSeries.MessReihe.Color = colorModel;
                }

            }
 
        }


        /// <summary>
        /// This method was to make identical code into a method. Make the updating of 
        /// the Model of YAxis min and max formula inside the UI.
        /// </summary>
        public static void UpdateYAxisMinimumAndMaximum(ABrarerixCharge SelectedCharge, ABrarerixMessReihe messReihe,
            EYAxisLocation yAxisLocation, CategoricalStrokedSeries lineSeries, YAxis modelYAxis)
        {
            var dialogMainViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            // The model's real bounds are first refreshed from the series statistics, and then the
            // charge's X date range is updated. If the axis model's IsYValuesInfinity check passes
            // for this Y axis, three steps follow in order: the range is seeded from the adjusted
            // statistics, the strip-line band for this location is created, and the charge's
            // current strip lines are initialised.
            modelYAxis.UpdateYminYmaxReal(messReihe.Statistics);

            SelectedCharge.UpdateChartModelXAxisStartAndEndDateTime();


            if (SelectedCharge.ChartAxisModel.IsYValuesInfinity(modelYAxis))
            {
                ChartUtilities.UpdateYAxisYminYmax(modelYAxis, messReihe.Statistics);
                ChartUtilities.UpdateYAxisLocation(SelectedCharge, messReihe, yAxisLocation);
                SelectedCharge.InitializeCurrentStripLines(messReihe);
            }

            // The vertical axis is expected to be a GLinearAxis, as attached by
            // UpdateLineSeriesAxis.
            GLinearAxis yVerticalAxis = lineSeries.VerticalAxis as GLinearAxis;

            // Only an axis whose XY properties may be changed takes its range and title from the
            // model. Otherwise the chart scales the range itself and the title is left alone.
            if (modelYAxis.IsEnableXYPropertiesChanged)
            {
                YAxis yAxis = modelYAxis;
                ChartUtilities.UpdateYAxisMinimumMaximumAndProperties(SelectedCharge, yVerticalAxis, yAxis);
            }
            else
            {
                yVerticalAxis.Minimum = double.NegativeInfinity; // let the axis compute its minimum automatically
                yVerticalAxis.Maximum = double.PositiveInfinity; // let the axis compute its maximum automatically

            }





        }

        /// <summary>
        /// Sets the vertical axis label format from the sensor's number of decimal places.
        /// </summary>
        /// <param name="lineSeries"></param>
        /// <param name="messReihe"></param>
        internal static void SetYVerticalAxisLabelFormat(CategoricalStrokedSeries lineSeries, ABrarerixMessReihe messReihe)
        {
            // The global settings come from AppDataContext here, not from the DialogIoc view model
            // used by the other helpers.
            var brarerixAppAxisSettings = AppDataContext.BrarerixApp.AppAxisGlobalSettings;

            lineSeries.VerticalAxis.ShowLabels = true;
            lineSeries.VerticalAxis.LabelFitMode = AxisLabelFitMode.MultiLine;
            // The sensor's decimal count under the global settings becomes the label format. The
            // MultiLine fit mode lets crowded labels spread over several lines.
            lineSeries.VerticalAxis.LabelFormat = AppMainUtils.GetDisplayNDecimal(messReihe.Sensor.GetNachkommaStellen(brarerixAppAxisSettings));
        }


        /// <summary>
        /// Limits the tick count of a date-time X axis to the global MaxAnzahlXLabel. Another axis
        /// type, or a missing setting, leaves the axis unchanged.
        /// </summary>
        public static void SetXAxisMaximumLabelCount(TelerikLinesChartView radChartView)
        {
            if (!(radChartView.cartesianChart.HorizontalAxis is DateTimeContinuousAxis dateTimeXAxisView))
            {
                return;
            }

            var application = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

            var maximumTicksInteger = application?.BrarerixApp?.AppAxisGlobalSettings?.MaxAnzahlXLabel;
            if (maximumTicksInteger.HasValue)
            {
                dateTimeXAxisView.MaximumTicks = maximumTicksInteger.Value;
            }




        }

        internal static void SetChartTitle(ABrarerixProject currentProject, ABrarerixCharge selectedCharge, TextBlock textBlockChartTitle, LEGEND_ORIENTATION orientation)
        {
            // Each case, the default included, writes the same text. That text is the charge's
            // main chart title, or an empty string when the charge, its axis model or the title is
            // null.
            switch (orientation)
            {
                case LEGEND_ORIENTATION.LEFT:
                    textBlockChartTitle.Text = $"{selectedCharge?.ChartAxisModel?.MainTitleChartArea ?? ""}";
                    break;
                case LEGEND_ORIENTATION.RIGHT:
                    textBlockChartTitle.Text = $"{selectedCharge?.ChartAxisModel?.MainTitleChartArea ?? ""}";
                    break;
                case LEGEND_ORIENTATION.BOTTOM:
                    textBlockChartTitle.Text = $"{selectedCharge?.ChartAxisModel?.MainTitleChartArea ?? ""}";

                    break;
                case LEGEND_ORIENTATION.TOP:
                    textBlockChartTitle.Text = $"{selectedCharge?.ChartAxisModel?.MainTitleChartArea ?? ""}";

                    break;
                default:
                    textBlockChartTitle.Text = $"{selectedCharge?.ChartAxisModel?.MainTitleChartArea ?? ""}";
                    break;
            }
 
        }

        /// <summary>
        /// Shows or collapses the chart title and the legend together, based on the app's
        /// ShowLegend flag. Collapsed gives up their layout space.
        /// </summary>
        internal static void UpdateDisplayChartViewLegend(TelerikLinesChartView chartView, TelerikLinesChartViewViewModel toobarViewModel)
        {
            if (toobarViewModel.BrarerixApp.ShowLegend)
            {
                chartView.TextBlockChartTitle.Visibility = Visibility.Visible;
                chartView.mainRadLegende.Visibility = Visibility.Visible;
            }
            else
            {
                chartView.TextBlockChartTitle.Visibility = Visibility.Collapsed;
                chartView.mainRadLegende.Visibility = Visibility.Collapsed;
            }

        }

        public static void SetSeriesLineWidth(ABrarerixCharge aBrarerixCharge, CategoricalStrokedSeries lineSeries)
        {
            // The lifted null check lets the width through only when both the charge and its axis
            // model exist.
            var widthLine = aBrarerixCharge?.ChartAxisModel?.SeriesLineWidth;
            if (widthLine.HasValue)
            {
                lineSeries.StrokeThickness = aBrarerixCharge.ChartAxisModel.SeriesLineWidth;
            }
        }

        /// <summary>
        /// Rebuilds the titles of the five named Y axes of the view one after another, using the
        /// overload below.
        /// </summary>
        internal static void ChangeVerticalYAxisLabel(TelerikLinesChartView chartView, ABrarerixCharge charge)
        {
            ChangeVerticalYAxisLabel(chartView.Y_VERTICAL_LEFT_AXIS_01 ,EYAxisLocation.LEFT_AXIS01, charge);
            ChangeVerticalYAxisLabel(chartView.Y_VERTICAL_LEFT_AXIS_02, EYAxisLocation.LEFT_AXIS02, charge);
            ChangeVerticalYAxisLabel(chartView.Y_VERTICAL_LEFT_AXIS_03, EYAxisLocation.LEFT_AXIS03, charge);
            ChangeVerticalYAxisLabel(chartView.Y_VERTICAL_RIGHT_AXIS_01, EYAxisLocation.RIGHT_AXIS01, charge);
            ChangeVerticalYAxisLabel(chartView.Y_VERTICAL_RIGHT_AXIS_02, EYAxisLocation.RIGHT_AXIS02, charge);
        }

        /// <summary>
        /// message columns => "ID_materila[measurment unit]" + ";" + "ID_materila[measurment unit]" + ";" ...
        /// if Ex: id_material "00000001" and "measurment unit" => "Celsius" => Text => "Celsius".. 
        /// Then need to find it's sensor and sensor" to update YAxisName, sensor.YAxisLocation
        /// </summary>
        /// <param name="verticalYAxis"></param>
        /// <param name="axisLocation"></param>
        /// <param name="charge"></param>
        public static void ChangeVerticalYAxisLabel(CartesianAxis verticalYAxis, EYAxisLocation axisLocation, ABrarerixCharge charge)
        {
            // Update Axis < Y> Name
            var axisYLabelString = verticalYAxis.Title as string;

            // Reads the title built by SetVerticalAxisYLabel, a ';'-separated list of entries that
            // each hold a material id and a bracketed unit. It rewrites that title as a unit
            // summary. A title that is null, empty or not a string is left as it is.
            if (string.IsNullOrEmpty(axisYLabelString))
            {
                return;  // no need to continue
            }
            var arraySplit = axisYLabelString.Split(';');

            if (arraySplit.Length < 1)
            {
                return;
            }

            var list = new List<string>();
            ABrarerixMessReihe messReiheFound = null;

            for (int i = 0; i < arraySplit.Length; i++)
            {
                // An entry whose material id does not parse as an integer is skipped. An id that
                // finds no series, or finds one without a sensor, ends the whole method before the
                // title is rewritten.
                var IdMaterialString = ABrarerixMaterial.findMaterialIdFromString(arraySplit[i]);
                int materialIDInteger = 0;
                if (Int32.TryParse(IdMaterialString, out materialIDInteger) == false)
                {
                  continue;
                }

                messReiheFound = charge.FindBrarerixMessReiheByMateialId(materialIDInteger);
                if (messReiheFound?.Sensor == null)
                {
                    return;
                }

                // new form.. just update measurmente unit prior category
                int indexMeasurmeentUnit = arraySplit[i].LastIndexOf('[');
                int indexMeasurmeentUnitEnd = arraySplit[i].LastIndexOf(']');
                // The last '[' and the last ']' mark the unit. In "00000001[Celsius]", '[' sits at
                // 8 and ']' at 16, so the length is 8. Substring(9, 8) then yields "Celsius]", and
                // removing the brackets leaves "Celsius".
                if (indexMeasurmeentUnit != -1 && indexMeasurmeentUnitEnd != -1 && indexMeasurmeentUnit < indexMeasurmeentUnitEnd)
                {
                    int lengthMeasurementUnitString = indexMeasurmeentUnitEnd - indexMeasurmeentUnit;

                    if (lengthMeasurementUnitString > 0)
                    {
                        string measurementUnitString = arraySplit[i].Substring(indexMeasurmeentUnit + 1, lengthMeasurementUnitString);
                        measurementUnitString = measurementUnitString.Replace("[", "");
                        measurementUnitString = measurementUnitString.Replace("]", "");
                        string msgInfo = Resources.TextMeasuredValuesIn;
                        // The entry keeps the id text as written, leading zeros included, with the
                        // resource text TextMeasuredValuesIn between id and unit. Equal entries,
                        // such as two series with the same material and unit, are listed only
                        // once.
                        measurementUnitString = IdMaterialString + " " + msgInfo + " " + measurementUnitString;
                        if (!list.Contains(measurementUnitString))
                        {
                            list.Add(measurementUnitString);
                        }
                    }
                    
                }

            }

            var enumeratorMeasurmentUnit = string.Empty;
            // Joins the entries with ", " and puts no separator after the last one. An empty list
            // gives an empty string, which shows as "[]" in the title.
            for (var j = 0; j < list.Count; j++)
            {
                if (j < list.Count - 1)
                {
                    enumeratorMeasurmentUnit += list[j] + ", ";
                }
                else
                {
                    enumeratorMeasurmentUnit += list[j];
                }
            }

            var yAxisName = Resources.TextMeasuredValuesLabel;
            var draveLioViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            var appAxisGlobalSettings = draveLioViewModel.BrarerixApp.AppAxisGlobalSettings;
            // The axis's custom name is added only when the global setting asks to show axis
            // locations; otherwise the title ends with a trailing space.
            var additionalTextName = appAxisGlobalSettings.IsDisplayAxisLocation ? YAxisNaming.GetEYAxisCustomName(axisLocation) : "";

            // The resulting title has the form: label, then " - [", the joined units, "] ", and
            // the optional axis name.
            yAxisName += @" - " + @"[" + enumeratorMeasurmentUnit + @"]" + " "  + additionalTextName;
    
            verticalYAxis.Title = yAxisName;


            // messReiheFound holds the series of the last entry that parsed, so its sensor alone
            // decides which model Y axis receives the new label. If no entry parsed, the model is
            // not changed.
            if (messReiheFound?.Sensor == null)
            {
                return;
            }

            // The label is written into the model only when that axis has none yet, so an existing
            // label is kept.
            if (messReiheFound.Sensor.YAxisLocation == EYAxisLocation.LEFT_AXIS01)
            {
                if (string.IsNullOrEmpty(charge?.ChartAxisModel?.YLeftAxis01?.YLabel))
                {
                    charge.ChartAxisModel.YLeftAxis01.YLabel = yAxisName;
                }
            }
            else if (messReiheFound.Sensor.YAxisLocation == EYAxisLocation.LEFT_AXIS02)
            {
                if (string.IsNullOrEmpty(charge?.ChartAxisModel?.YLeftAxis02?.YLabel))
                {
                    charge.ChartAxisModel.YLeftAxis02.YLabel = yAxisName;
                }
            }
            else if (messReiheFound.Sensor.YAxisLocation == EYAxisLocation.LEFT_AXIS03)
            {
                if (string.IsNullOrEmpty(charge?.ChartAxisModel?.YLeftAxis03?.YLabel))
                {
                    charge.ChartAxisModel.YLeftAxis03.YLabel = yAxisName;
                }
            }
            else if (messReiheFound.Sensor.YAxisLocation == EYAxisLocation.RIGHT_AXIS01)
            {
                if (string.IsNullOrEmpty(charge?.ChartAxisModel?.YRightAxis01?.YLabel))
                {
                    charge.ChartAxisModel.YRightAxis01.YLabel = yAxisName;
                }
            }
            else if (messReiheFound.Sensor.YAxisLocation == EYAxisLocation.RIGHT_AXIS02)
            {
                if (string.IsNullOrEmpty(charge?.ChartAxisModel?.YRightAxis02?.YLabel))
                {

                    charge.ChartAxisModel.YRightAxis02.YLabel = yAxisName;
                }
            }   
        }

    }
}
