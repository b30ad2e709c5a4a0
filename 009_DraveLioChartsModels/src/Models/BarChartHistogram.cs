/*
 * Builds a percentage histogram of one measurement series on a WinForms chart and adds a summary
 * box with min, max, average, count and bin width. DoPlotBarChartHistogram reads the series'
 * measurement table and bins the values through BarHistogram. It then adds a column series with
 * labelled points, calls AddAnnotationsToChartArea and fits both axes to the data. The bin width
 * is stored on the measurement series, where the annotation code reads it back, so that store must
 * come before the call. A separate pair of methods maps a value on a 0 to 100 scale to a color
 * between two fixed colors.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.Model.Utilities;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

using DraveLio.UIs.Interfaces;

namespace DraveLio.Charts.Models.Models;


public class BarChartHistogram
{
  /// <summary>
  /// Builds one summary line from the series' values and puts it in the chart's first annotation,
  /// creating a RectangleAnnotation when the chart has none. Each call appends, so plotting three
  /// series on one chart leaves three lines. An existing first annotation must be a
  /// RectangleAnnotation for the cast below to yield an object.
  /// </summary>
  public static void AddAnnotationsToChartArea(Chart barChart, ABrarerixMessReihe messreihe, Series series, ABrarerixCharge charge)
  {

    var data = messreihe.GetMeasurementData(charge.CurentUnitSystem);
    {
      var time_list = data.AsEnumerable().Select(s => s.Field<DateTime>("creationDate")).ToList();
      List<float> allDataValues = [];
      // One NaN per row keeps the list as long as the table when the column read below throws and
      // the catch leaves the list as it is.
      time_list.ForEach(srecordItem => allDataValues.Add(float.NaN));
      try
      {
        allDataValues = data.AsEnumerable().Select(s => s.Field<float>(messreihe.MaterialIdJsonName)).ToList();
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("add_annotations(565QA)", ex);
      }

      var dataSeries = allDataValues.ToArray();
      float min = BarHistogram.GetMinimum(dataSeries);
      float max = BarHistogram.GetMaximum(dataSeries);
      float avg = BarHistogram.GetMittelWert(dataSeries);
      var unit = ChargeUtils.GetMaterialUnit(messreihe);
      // BarWidthChartIntervall is set by DoPlotBarChartHistogram before it calls here; with #.## a
      // width of 1.256 prints as 1.26.
      var barWidth = string.Format("{0:#.##}", messreihe.BarWidthChartIntervall);
      var title_bar_width = Resources.TextResourceBindWidth;
      var title_measurement = Resources.TextResourceDataCount;
      var count_measurement = data.Rows.Count;
      var text = "Mat.-Id.= " + messreihe.Sensor.Material.Id + " / " +
                   "Min.: " + string.Format("{0:#.##}", min) + " / " + "Max.: " + string.Format("{0:#.##}", max) + " / " + "Avg.: " + string.Format("{0:#.##}", avg)
              + "  [" + unit + "]" + " - (" + title_measurement + "= " + count_measurement + ")" + " - (" + title_bar_width + "= " + barWidth + " " + unit + ")";

      // The trailing newline ends this series' line, so the next call's text starts on a fresh
      // line of the multiline box.
      text += "\n";
      RectangleAnnotation? annotation = null;

      if (barChart.Annotations != null && barChart.Annotations.Count == 0)
      {
        annotation = new();
      }
      else
      {
        // Reusing the first annotation makes every series of one chart write into the same box.
        annotation = barChart.Annotations.ElementAt(0) as RectangleAnnotation;
      }
      // Anchor it to the first data point of the series.
      if (series.Points.Count >= 1)
      {
        annotation.AnchorDataPoint = series.Points[0];
      }

      // Specify the annotation's appearance properties.
      annotation.ForeColor = System.Drawing.Color.Black;
      annotation.TextStyle = TextStyle.Default;
      annotation.Alignment = System.Drawing.ContentAlignment.TopLeft;
      annotation.Font =  new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
      annotation.LineWidth = 1;
      annotation.LineColor = System.Drawing.Color.Green;
      annotation.BackColor = System.Drawing.Color.White;
      annotation.BackGradientStyle = GradientStyle.LeftRight;
      annotation.IsMultiline = true;

      // Enable the annotation's movement, selection, and resizing.
      annotation.AllowAnchorMoving = true;
      annotation.AllowMoving = true;
      annotation.AllowSelecting = true;
      annotation.AllowResizing = true;

      // Always anchor to the top left corner of the data point.
      annotation.AnchorAlignment = System.Drawing.ContentAlignment.TopLeft;
      annotation.IsSizeAlwaysRelative = true;

      // Specify an annotation text.
      annotation.Text = annotation.Text + text;
      // A reused annotation is already in the collection, so only a newly created one is added.
      if (!barChart.Annotations.Contains(annotation) || barChart.Annotations.Count == 0)
      {
        barChart.Annotations.Add(annotation);
      }
    }
  }

  /// <summary>
  /// Plots one measurement series as a histogram with nBins requested bins. When the table has no
  /// rows it shows a notification and returns without touching the chart.
  /// </summary>
  public static void DoPlotBarChartHistogram(Chart mainchart,
                                                ChartArea mainchartArea,
                                                ABrarerixMessReihe messreihe,
                                                ABrarerixCharge charge,
                                                int nBins)
  {

    var data = messreihe.GetMeasurementData(charge.CurentUnitSystem);
    {
      //----per series distribiton
      var time_list = data.AsEnumerable().Select(s => s.Field<DateTime>("creationDate")).ToList();
      List<float> allDataValues = new(time_list.Count);
      time_list.ForEach(srecordItem => allDataValues.Add(float.NaN));
      try
      {
        allDataValues = data.AsEnumerable().Select(s => s.Field<float>(messreihe.MaterialIdJsonName)).ToList();
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("do_plot_chart(565QA)", ex);
      }

      var dataSeries = allDataValues.ToArray();

      if (dataSeries == null || dataSeries.Length == 0)
      {
        var headerText = Resources.TextNoMeasurementDataFoundHeader;
        var title = Resources.TextNoMeasurementDataFoundTitle;
        DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("no_measurement_data", headerText, title, AppDataContext.TOAST_DURATION_MS);
        return;
      }

      float interval = 1;
      // nBins is passed by ref, so the binning can change it; interval receives the bin width used
      // for the axis and the annotation.
      BinData[] hitstogramBinData = BarHistogram.MakeHistogram(dataSeries, ref nBins, out interval);
      var sensor = messreihe.Sensor;
      var legend = messreihe.GetFriendlySeriesNameByGivenSensor();
      // The list holds 25 colors, so Index picks a position from 0 to 24, and series with equal
      // Index share a color.
      var colorScheme = messreihe.Index;
      List<Color> customColors = GetListeOfCustomColors();
      Series series = new()
      {
        Name = legend,
        IsVisibleInLegend = true,
        ChartType = SeriesChartType.Column,
        Color = customColors[colorScheme],
        IsValueShownAsLabel = true,
      };
      mainchartArea.AxisX.Interval = interval;
      // Must be set before AddAnnotationsToChartArea below, which prints this value as the bar
      // width.
      messreihe.BarWidthChartIntervall = interval; ;
      var materialUnit = ChargeUtils.GetMaterialUnit(messreihe);
      var title_bar_width = Resources.TextResourceBindWidth;
      var yData = new float[hitstogramBinData.Length];
      for (int i = 0; i < hitstogramBinData.Length; i++)
      {
        yData[i] = hitstogramBinData[i].YValue;
        // The series is new and points are added in bin order, so series.Points[i] is the point
        // just added for bin i.
        series.Points.AddXY(hitstogramBinData[i].XMiddle, hitstogramBinData[i].YValue);
        DataPoint point = series.Points[i];
        // Add a label to the data point.
        var label = string.Format("{0:0.00} %", hitstogramBinData[i].YValue);
        point.Label = label;
        point.LegendText = point.Label;
        // Example: a bin centred at 12.5 holding 20 percent, with width 2.5, gives "(X=12.50
        // unit,Y=20.00 %) - title= 2.5".
        var popuptext = string.Format("(X={0:0.00} {1},Y={2:0.00} %) - {3}= {4}",
                                    hitstogramBinData[i].XMiddle, materialUnit,
                                    hitstogramBinData[i].YValue, title_bar_width, interval, materialUnit);
        point.ToolTip = popuptext;
        point.LabelToolTip = popuptext;
        point.LegendToolTip = popuptext;
        point.Font = new Font("Arial", 9, FontStyle.Bold);
      }

      series.Tag = messreihe;
      mainchart.Series.Add(series);

      AddAnnotationsToChartArea(mainchart, messreihe, series, charge);

      //Axis X
      mainchartArea.AxisX.MajorTickMark.Enabled = true;
      mainchartArea.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.OutsideArea;
      mainchartArea.AxisX.MajorGrid.Interval = 1;
      mainchartArea.AxisY2.LineWidth = 1;

      mainchartArea.AxisY.IntervalAutoMode = IntervalAutoMode.FixedCount;
      //---[nan] the x axis issue [nan]
      double xMin = BarHistogram.GetMinimum(dataSeries);
      double xMax = BarHistogram.GetMaximum(dataSeries);
      // Comparisons with NaN are false, so all-NaN or single-valued data take the else branch.
      // Otherwise the axis is padded by one bin width on each side, with a step of half a bin.
      // Values 10 to 20 with width 2 give an axis from 8 to 22 stepped by 1, replacing the
      // interval set earlier.
      if (xMin < xMax)
      {
        double xinterval = hitstogramBinData[0].StopBin - hitstogramBinData[0].StartBin;
        mainchartArea.AxisX.Minimum = xMin - xinterval;
        mainchartArea.AxisX.Maximum = xMax + xinterval;
        mainchartArea.AxisX.Interval = xinterval / 2;
      }
      else
      {
        // NaN limits hand the range back to the chart's automatic scaling.
        mainchartArea.AxisX.Minimum = double.NaN;
        mainchartArea.AxisX.Maximum = double.NaN;

        if (hitstogramBinData.Count() > 0)
        {
          // The step is half the distance from the smallest value to the first bin's centre.
          mainchartArea.AxisX.Interval = (hitstogramBinData[0].XMiddle - xMin) / 2;
        }
      }
      mainchartArea.AxisX.IntervalAutoMode = IntervalAutoMode.FixedCount;
      //---[nan] the y axis issue [nan]
      var yMin = BarHistogram.GetMinimum(yData);
      var yMax = BarHistogram.GetMaximum(yData);
      mainchartArea.AxisX.MajorGrid.LineWidth = 0;
      mainchartArea.AxisX.LabelStyle.Format = "{#.##}";
      mainchartArea.AxisY.LabelStyle.Format = "{#.##}";
      // Y values are bin percentages, and the top sits 25 percent above the tallest bin, so 40
      // gives 50. When all bins are equal, the top is left automatic.
      if (yMin < yMax)
      {
        mainchartArea.AxisY.Minimum = 0;
        mainchartArea.AxisY.Maximum = 1.25 * yMax;
      }
      else
      {
        mainchartArea.AxisY.Minimum = 0;
        mainchartArea.AxisY.Maximum = double.NaN;
      }
    }
  }

  /// <summary>
  /// Returns a new list of 25 colors on each call, indexed by the series' Index.
  /// </summary>
  public static List<Color> GetListeOfCustomColors()
  {
    List<Color> customColors =
                  [
                    Color.Blue,
                    Color.Green,
                    Color.Black,
                    Color.Red,
                    Color.Magenta,
                    Color.BlueViolet,
                    Color.Brown,
                    Color.Aqua,
                    Color.Gold,
                    Color.Cyan,
                    Color.DarkGoldenrod,
                    Color.Yellow,
                    Color.DarkGreen,
                    Color.DarkSalmon,
                    Color.Violet,
                    Color.DodgerBlue,
                    Color.Indigo,
                    Color.Maroon,
                    Color.MediumSeaGreen,
                    Color.MediumVioletRed,
                    Color.Navy,
                    Color.Purple,
                    Color.Crimson,

                    Color.DarkCyan,
                    Color.DarkBlue,
                  ];
    return customColors;
  }

  /// <summary>
  /// Maps the value on a fixed scale from 0 to 100.
  /// </summary>
  internal static BrarerixColor HeatMapColor(float datapoint, ASensor aSensor)
  {
    double min = 0;
    double max = 100;
    return HeatMapColor(datapoint, min, max);
  }

  /// <summary>
  /// Each channel starts at the larger of the two colors' values and drops by their spread times (1
  /// - ratio). With LightBlue (173,216,230) and Yellow (255,255,0), 0 gives (173,216,0), 50 gives
  /// (214,235,115) and 100 gives (255,255,230). A value beyond the limits by more than a small
  /// margin pushes a product outside 0 to 255, where Convert.ToByte throws OverflowException.
  /// </summary>
  private static BrarerixColor HeatMapColor(double value, double min, double max)
  {
    Color low = Color.LightBlue;
    Color high = Color.Yellow;

    int redMiddle = Math.Max(low.R, high.R);
    int greenMiddle = Math.Max(low.G, high.G);
    int blueMiddle = Math.Max(low.B, high.B);

    int diffRed = Math.Abs(low.R - high.R);
    int diffGreen = Math.Abs(low.G - high.G);
    int diffBlue = Math.Abs(low.B - high.B);

    int red = redMiddle;
    int green = greenMiddle;
    int blue = blueMiddle;

    double diff = max - min;
    double valNorm = value - min;

    // With equal limits the ratio is undefined, so the starting channels are returned unchanged.
    if (diff != 0)
    {
      double ratio = valNorm / diff;
      red = redMiddle - Convert.ToByte(diffRed * (1.0 - ratio));
      green = greenMiddle - Convert.ToByte(diffGreen * (1.0 - ratio));
      blue = blueMiddle - Convert.ToByte(diffBlue * (1.0 - ratio));
    }

    return new BrarerixColor((byte)red, (byte)green, (byte)blue);
  }
}
