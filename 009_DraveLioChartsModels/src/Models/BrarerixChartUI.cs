/*
 * Hosts one line chart and a set of static helpers that scale its axes, style its grid and titles,
 * and build Y-axis titles from the series on each side. Axis limits pass through the charge's
 * ChartAxisModel: SetCustomYAxisMinimumAndMaximum works out padded Y ranges and the X range into
 * the model, then copies any valid range onto the first chart area and falls back to NaN
 * (auto-scale) otherwise. Users move a series between the left and right Y axis by dragging its
 * legend item. MouseDown starts a text drag carrying the series name, DragEnter accepts text, and
 * DragDrop picks a side from the drop position. The drop handler then reassigns the series,
 * refreshes tooltips and titles, resets the zoom and rescales, reading the selected charge from a
 * view model held in chart.Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using AModel = DraveLio.Model.ABrarerixCharge;

namespace DraveLio.Charts.Models.Models
{
    public partial class BrarerixChartUI : UserControl
    {
        public BrarerixChartUI()
        {
            // Creates the chart, its area, legend and series, and wires the mouse and drag
            // handlers; everything below assumes this has run.
            this.InitializeComponent();

            // Fill docking lets the anchored chart grow with whatever container hosts this
            // control.
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The same instance the designer created; the drop handler rescales through this property
        /// rather than through the event sender.
        /// </summary>
        public Chart BrarerixLineChart { get { return this.BrarerixLineChartUI; } }


        public static string GetCustomAxisYLabel(AModel selectedCharge)
        {
            try
            {
                 // The stored left-axis label is overwritten with the resource text before
                 // anything else, so after this line the model keeps the resource text even if the
                 // next line throws.
                 selectedCharge.ChartAxisModel.YLeftAxis01.YLabel = Resources.TextMeasuredValuesLabel;

                // The result is the resource label followed directly by the charge's left-sensor
                // text, with no separator added here.
                return selectedCharge.ChartAxisModel.YLeftAxis01.YLabel + selectedCharge.ChargeFileCsvData.GetWertigkeitLeftSensors();
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("get_custom_axis_label(565QA)", e, "");
            }

            // Reached only after a logged exception; returns whatever label the model holds at
            // that point.
            return selectedCharge.ChartAxisModel.YLeftAxis01.YLabel;
        }

        public static void RecalculateYAxisScale(Chart _chart)
        {
            foreach (ChartArea t in _chart.ChartAreas)
            {
                // NaN hands the limit back to the chart's automatic scaling; both primary and
                // secondary Y axes are cleared so neither keeps a fixed range.
                t.AxisY.Minimum = double.NaN;
                t.AxisY.Maximum = double.NaN;
                t.AxisY2.Minimum = double.NaN;
                t.AxisY2.Maximum = double.NaN;
                // Recomputes the scale from the current data now, so the cleared limits take
                // effect before the next paint.
                t.RecalculateAxesScale();
            }
        }

        public static void ResetChartAreaZoom(ChartArea MainChartArea)
        {
            //Reset chart zoom axes
            int c = 0;
            // ZoomReset(1) undoes a single step of the zoom history, so the loop repeats until the
            // view is no longer zoomed.
            while (MainChartArea.AxisX.ScaleView.IsZoomed)
            {
                MainChartArea.AxisX.ScaleView.ZoomReset(1);
                c++;

                // The counter is checked after each reset, so at most 101 resets run even if
                // IsZoomed never turns false.
                if (c > 100)
                {
                    break;
                }
            }
        }

        public static void SetCustomYAxisMinimumAndMaximum(AModel charge, Chart mainChart)
        {
            // Both Y ranges are recomputed on every call and written to the model before anything
            // touches the chart.
            SetCustomYAxisMinimumAndMaximum(charge, mainChart, AxisType.Primary);
            SetCustomYAxisMinimumAndMaximum(charge, mainChart, AxisType.Secondary);

            // This returns at once when IsModelAlreadyCalculated is already true, so the X range
            // is measured only on the first call for a given model.
            CalculateXminAndXmaxValues(charge, mainChart);

            // Set after the X measurement so later calls keep the stored X range, then the stored
            // ranges are pushed onto the chart.
            charge.ChartAxisModel.IsModelAlreadyCalculated = true;
            SetYAxisMinAndMaxValues(charge, mainChart);
            SetXLimitsMaxandMinValues(charge, mainChart);
        }

        public static void SetCustomYAxisMinimumAndMaximum(AModel charge, Chart chart, AxisType axisType)
        {
            if(charge == null || charge.ChartAxisModel == null)
            {
                return;
            }

            List<DataPoint> maximumValuesForSeries = new List<DataPoint>();
            List<DataPoint> minimumValuesForSeries = new List<DataPoint>();

            foreach (var series in chart.Series)
            {
                // Only enabled series with points on the requested axis count; disabled or empty
                // series never widen the range.
                if (series.Points.Count > 0 && series.Enabled == true && series.YAxisType == axisType)
                {
                    // FindMaxByValue and FindMinByValue compare by the first Y value and return
                    // the whole point.
                    DataPoint dataPoint = (DataPoint)series.Points.FindMaxByValue();
                    maximumValuesForSeries.Add(dataPoint);

                    DataPoint minimumPoint = (DataPoint)series.Points.FindMinByValue();
                    minimumValuesForSeries.Add(minimumPoint);
                }
            }

            List<double> maximumYvalues = new List<double>();
            foreach (var pt in maximumValuesForSeries)
            {
                // Every Y value of the chosen point is added, so for multi-value points all of
                // them take part in the final Min and Max.
                maximumYvalues.AddRange(pt.YValues);
            }

            List<double> minimumYvalues = new List<double>();
            foreach (var pt in minimumValuesForSeries)
            {
                minimumYvalues.AddRange(pt.YValues);
            }

            // When no series qualifies for this axis the model's existing range is left untouched.
            if (minimumYvalues.Count == 0 || maximumYvalues.Count == 0)
            {
                return;
            }

            double minvalue = minimumYvalues.Min();
            double maxvalue = maximumYvalues.Max();
            double minF = (minvalue);
            double maxF = (maxvalue);

            // Pads the range by 20% of the minimum's magnitude downward and 25% of the maximum's
            // magnitude upward; for example min 10 and max 50 give 8 and 62.5, and min -10 gives
            // -12.
            minF = minF - 0.2 * Math.Abs(minF);
            maxF = maxF + 0.25 * Math.Abs(maxF);
            if (axisType == AxisType.Primary)
            {
                // If both extremes are 0 the padding leaves 0 and 0, this test fails, and the
                // model keeps its previous range.
                if (minF < maxF)
                {
                    charge.ChartAxisModel.YLeftAxis01.Ymin = minF;
                    charge.ChartAxisModel.YLeftAxis01.Ymax = maxF;
                }
            }
            else if (axisType == AxisType.Secondary)
            {
                if (minF < maxF)
                {
                    charge.ChartAxisModel.YRightAxis01.Ymin = minF;
                    charge.ChartAxisModel.YRightAxis01.Ymax = maxF;
                }
            }
        }

        public static void SetYAxis2GridProperties(ChartArea MainChartArea)
        {
            // Later assignments below overwrite these: the major grid ends disabled and the minor
            // grid stays enabled with line width 0.
            MainChartArea.AxisY2.MajorGrid.Enabled = true;
            MainChartArea.AxisY2.MinorGrid.Enabled = true;
            
            MainChartArea.AxisY2.LineColor = System.Drawing.Color.Transparent;
            // Auto shows the secondary axis only while some series is plotted on it.
            MainChartArea.AxisY2.Enabled = AxisEnabled.Auto;
            MainChartArea.AxisY2.LineWidth = 1;
            MainChartArea.AxisY2.MajorGrid.Enabled = false;
            MainChartArea.AxisY2.MinorGrid.LineWidth = 0;
            MainChartArea.AxisY2.MajorGrid.LineWidth = 0;
            MainChartArea.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.Gray;
        }

        public static void SetYAxisLeftAxisGridProperties(ChartArea MainChartArea, AModel charge)
        {
            MainChartArea.AxisX.MinorGrid.Enabled = false;
            // One model flag drives the major grid of both Y axes, so they are shown or hidden
            // together.
            MainChartArea.AxisY.MajorGrid.Enabled = charge.ChartAxisModel.IsGridLinesVisible;
            MainChartArea.AxisY2.MajorGrid.Enabled = charge.ChartAxisModel.IsGridLinesVisible;

            MainChartArea.AxisY.MinorGrid.LineWidth = 0;
            MainChartArea.AxisY.MajorGrid.LineWidth = 1;
            MainChartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            MainChartArea.AxisY.IsLabelAutoFit = true;

            //- Horizontal Text instead of rotated text
            MainChartArea.AxisX.TextOrientation = TextOrientation.Horizontal;
        }

        public static void SetYAxisSecondaryTitle(AModel charge, Chart chart)
        {
            // The first series already on the secondary axis, or null when none is.
            var otherYaxisSeries = (from x in chart.Series
                                    where x.YAxisType == AxisType.Secondary
                                    select x).FirstOrDefault();

            bool IsRightAxisActive = false;

            if (otherYaxisSeries == null)
            {
                IsRightAxisActive = false;
                otherYaxisSeries = null;
            }
            else
            {
                IsRightAxisActive = true;
            }

            var YaxisMainTitle = charge.ChartAxisModel.YLeftAxis01.YLabel;

            // With no series on the right axis the method changes nothing on the chart.
            if (otherYaxisSeries == null)
            {
                return;
            }

            Title title = new Title();
            // Keeps the unit of the existing Y title font while forcing 14 pt bold; whichever of
            // this method and UpdateYAxisTitleLabel runs last decides the title font size.
            Font fnt = new Font("Segoe UI", 14, FontStyle.Bold, chart.ChartAreas[0].AxisY.TitleFont.Unit);
            chart.ChartAreas[0].AxisY2.TitleFont = fnt;
            chart.ChartAreas[0].AxisY.TitleFont = fnt;
            chart.ChartAreas[0].AxisY.TitleAlignment = StringAlignment.Center;
            chart.ChartAreas[0].AxisY.TextOrientation = TextOrientation.Auto;
            chart.ChartAreas[0].AxisY2.TitleAlignment = StringAlignment.Center;
            chart.ChartAreas[0].AxisY2.TextOrientation = TextOrientation.Auto;

            otherYaxisSeries.YAxisType = AxisType.Secondary;
            if (!IsRightAxisActive)
            {
                chart.ChartAreas[0].AxisY2.Title = "";
            }
        }

        public static void UpdateSeriesLegend(Chart mainchart, Series series)
        {
            if (series == null)
            {
                return;
            }

            // The series name is passed as the format argument into the resource template.
            string materialType = series.Name;

            // Primary series get the left-axis template; any other axis type gets the right-axis
            // template.
            string customname = series.YAxisType == AxisType.Primary?
                                                    string.Format(Resources.TextStandardSeriesLeftAxis, materialType) :
                                                    string.Format(Resources.TextStandardSeriesRightAxis, materialType);

            // Only the legend tooltip is changed; the legend text itself stays the series name.
            series.LegendToolTip = customname;
        }

        /// <summary>
        /// Only series whose Tag is a BrarerixMaterial count toward the titles. A series with
        /// another Tag is left out of both axes.
        /// </summary>
        public static void UpdateYAxisTitleLabel(Chart mainchart)
        {
            // Materials are gathered in series order, so ids and units appear in the titles in the
            // order the series sit in the chart.
            List<BrarerixMaterial> materialTypesLeftYAxis = new List<BrarerixMaterial>();
            List<BrarerixMaterial> materialTypesRightYAxis = new List<BrarerixMaterial>();

            foreach (var item in mainchart.Series)
            {
                BrarerixMaterial m = item.Tag as BrarerixMaterial;
                if (m != null)
                {
                    if (item.YAxisType == AxisType.Primary)
                    {
                        materialTypesLeftYAxis.Add(m);
                    }
                    else if (item.YAxisType == AxisType.Secondary)
                    {
                        materialTypesRightYAxis.Add(m);
                    }
                }
            }

            //--Left Axis
            string left_axis_mat_ids = "";
            string leftaxisBaseUnits = "";
            // Joins left ids with ", " and marks only the last one with an asterisk; ids A and B
            // give "A, B*".
            for (int i = 0; i < materialTypesLeftYAxis.Count; i++)
            {
                if (i < materialTypesLeftYAxis.Count - 1)
                {
                    left_axis_mat_ids = left_axis_mat_ids + materialTypesLeftYAxis[i].Id + ", ";
                }
                else if (i == materialTypesLeftYAxis.Count - 1)
                {
                    left_axis_mat_ids = left_axis_mat_ids + materialTypesLeftYAxis[i].Id + "*";
                }
            }            
            // Left-axis units are taken as they are, without trimming or skipping empty ones, and
            // Distinct keeps them in first-seen order.
            var leftSeriesAxisRealUnits = new List<string>();
            for (int i = 0; i < materialTypesLeftYAxis.Count; i++)
            {
                leftSeriesAxisRealUnits.Add(materialTypesLeftYAxis[i].Unit);
            }
            var leftAxisElementsTemp = leftSeriesAxisRealUnits.Distinct();
            for (int i = 0; i < leftAxisElementsTemp.Count(); i++)
            {
                if (i < leftAxisElementsTemp.Count() - 1)
                {
                    leftaxisBaseUnits = leftaxisBaseUnits + leftAxisElementsTemp.ElementAt(i) + ", ";
                }
                else if (i == leftAxisElementsTemp.Count() - 1)
                {
                    leftaxisBaseUnits = leftaxisBaseUnits + leftAxisElementsTemp.ElementAt(i);
                }
            }

            // Right-axis units skip null or empty values and are trimmed, so "mg/l" and " mg/l"
            // collapse into one entry here.
            List<string> unitsRealRightAxis = new List<string>();
            for (int i = 0; i < materialTypesRightYAxis.Count; i++)
            {
                var unitTemp = materialTypesRightYAxis[i].Unit;
                if (!(string.IsNullOrEmpty(unitTemp)))
                {
                    unitsRealRightAxis.Add(unitTemp.Trim());
                }
               
            }
            var distinctUnitsRealRightAxis = unitsRealRightAxis.Distinct();
            var rightaxisBaseUnits = "";
            for (int i = 0; i < distinctUnitsRealRightAxis.Count(); i++)
            {
                if (i < distinctUnitsRealRightAxis.Count() - 1)
                {
                    rightaxisBaseUnits = rightaxisBaseUnits + distinctUnitsRealRightAxis.ElementAt(i) + ", ";
                }
                else if (i == distinctUnitsRealRightAxis.Count() - 1)
                {
                    rightaxisBaseUnits = rightaxisBaseUnits + distinctUnitsRealRightAxis.ElementAt(i);
                }
            }

            //--Right
            string right_axis_mat_ids = "";
            // Unlike the left side, every right-axis id gets an asterisk; ids A and B give "A*,
            // B*".
            for (int i = 0; i < materialTypesRightYAxis.Count; i++)
            {
                if (i < materialTypesRightYAxis.Count - 1)
                {
                    right_axis_mat_ids = right_axis_mat_ids + materialTypesRightYAxis[i].Id + "*, ";
                }
                else if (i == materialTypesRightYAxis.Count - 1)
                {
                    right_axis_mat_ids = right_axis_mat_ids + materialTypesRightYAxis[i].Id + "*";
                }
            }

            // The title takes the shape header + " (ids)" + " in " + " [units]"; left materials A
            // and B in mg/l yield header "(A, B*) in  [mg/l]" with a double space before the
            // bracket.
            left_axis_mat_ids = " (" + left_axis_mat_ids + ")";
            leftaxisBaseUnits = " [" + leftaxisBaseUnits + "]";

            var headerName = Resources.TextMeasuredValuesLabel;
            // More than three materials on an axis switch that axis to the short header resource;
            // the test is made separately for each side.
            if (materialTypesLeftYAxis.Count  > 3)
            {
                headerName = Resources.TextMeasuredValuesShort;
            }


            var headerName2 = Resources.TextMeasuredValuesLabel;
            if (materialTypesRightYAxis.Count > 3)
            {
                headerName2 = Resources.TextMeasuredValuesShort;
            }




            var lAxisTitle = headerName + left_axis_mat_ids + " in " + leftaxisBaseUnits;
            right_axis_mat_ids = " (" + right_axis_mat_ids + ")";
            rightaxisBaseUnits = " [" + rightaxisBaseUnits + "]";
            var rAxisTitle = headerName2 + right_axis_mat_ids + " in " + rightaxisBaseUnits;

            // An axis with no materials keeps whatever title it already had instead of getting an
            // empty one.
            if (materialTypesLeftYAxis.Count != 0)
            {
                mainchart.ChartAreas[0].AxisY.Title = lAxisTitle;
            }


            if(materialTypesRightYAxis.Count != 0)
            {
                mainchart.ChartAreas[0].AxisY2.Title = rAxisTitle;
            }


            // The title font is reset to 10 pt bold on both axes on every call, keeping the unit
            // of the current Y title font.
            Font fnt2 = new Font("Segoe UI", 10, FontStyle.Bold, mainchart.ChartAreas[0].AxisY.TitleFont.Unit);
            mainchart.ChartAreas[0].AxisY.TitleFont = fnt2;
            mainchart.ChartAreas[0].AxisY2.TitleFont = fnt2;
        }

        internal static void SetCustomPositionsForChartAreaAndLegends(Chart chart, ChartArea mainChartArea)
        {
            // Automatic layout must be off or the chart ignores the fixed position values below.
            mainChartArea.Position.Auto = false;

            // Positions are percentages of the chart: the plot area takes the lower 88%, starting
            // 12% from the top.
            mainChartArea.Position.Height = 88;
            mainChartArea.Position.Width = 100;
            mainChartArea.Position.X = 0;
            mainChartArea.Position.Y = 12;

            chart.BorderlineDashStyle = ChartDashStyle.NotSet;
            chart.BorderlineWidth = 1;


            // Every legend is placed in the top 12% band across the full width, directly above the
            // plot area.
            foreach (Legend item in chart.Legends)
            {
                item.Position.X = 0;
                item.Position.Y = 0;

                item.Position.Width = 100;
                item.Position.Height = 12;
            }
        }

        /// <summary>
        /// Calculates the minimum and maximum X values over all series points and stores them in the charge's axis model.
        /// </summary>
        /// <param name="chart">The chart.</param>
        private static void CalculateXminAndXmaxValues(AModel charge, Chart chart)
        {
            // Guard used with the flag set in SetCustomYAxisMinimumAndMaximum, so the first
            // measured X range stays fixed for this model.
            if(charge.ChartAxisModel.IsModelAlreadyCalculated == true)
            {
                return;
            }


            double _xMinNum = 0;
            double _xMaxNum = 0;

            // i counts points across all series, so the very first point seeds both min and max
            // and is not compared against the initial 0.
            var i = 0;
            for (var index = 0; index < chart.Series.Count; index++)
            {

                // Unlike the Y range, disabled and empty series are scanned here too.
                foreach (DataPoint point in chart.Series[index].Points)
                {
                    if (i == 0)
                    {
                        _xMinNum = point.XValue;
                        _xMaxNum = point.XValue;
                    }
                    _xMinNum = Math.Min(_xMinNum, point.XValue);
                    _xMaxNum = Math.Max(_xMaxNum, point.XValue);

                    i++;
                }
            }

            // With no points at all both values stay 0, and SetXLimitsMaxandMinValues then sees 0
            // < 0 fail and falls back to auto-scale.
            charge.ChartAxisModel.XminNum = _xMinNum;
            charge.ChartAxisModel.XmaxNum = _xMaxNum;
        }

        private static void SetXLimitsMaxandMinValues(AModel charge, Chart chart)
        {
            var xMinValue = charge.ChartAxisModel.XminNum;
            var xMaxValue = charge.ChartAxisModel.XmaxNum;

            var isNull = (Double.IsNaN(xMinValue) && Double.IsNaN(xMaxValue));
            // Limits are applied only when min < max; a NaN on either side also fails the
            // comparison, so any NaN ends in the auto-scale branch.
            if (xMinValue < xMaxValue && (isNull == false))
            {
                chart.ChartAreas[0].AxisX.Minimum = xMinValue;
                chart.ChartAreas[0].AxisX.Maximum = xMaxValue;
            }
            else
            {
                chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            }
        }

        private static void SetYAxisMinAndMaxValues(AModel charge, Chart chart)
        {
            var leftAxisMin = charge.ChartAxisModel.YLeftAxis01.Ymin;
            var leftAxisMaxAxis = charge.ChartAxisModel.YLeftAxis01.Ymax;


            //- 2- auto scale axis
            var isNull = (Double.IsNaN(leftAxisMin) && Double.IsNaN(leftAxisMaxAxis));
            // Same rule as the X axis: a fixed range only for a strictly increasing, non-NaN pair,
            // otherwise automatic scaling.
            if (leftAxisMin < leftAxisMaxAxis && (isNull == false))
            {
                chart.ChartAreas[0].AxisY.Minimum = leftAxisMin;
                chart.ChartAreas[0].AxisY.Maximum = leftAxisMaxAxis;
            }
            else
            {
                chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY.Maximum = double.NaN;
            }

            //---2 Right axis---
            var rightAxisMin = charge.ChartAxisModel.YRightAxis01.Ymin;
            var rightAxisMaxAxis = charge.ChartAxisModel.YRightAxis01.Ymax;

            //- 2- auto scale axis
            var isNull2 = (Double.IsNaN(rightAxisMin) && Double.IsNaN(rightAxisMaxAxis));
            // The right axis is decided separately, so one Y axis can be fixed while the other
            // auto-scales.
            if (rightAxisMin < rightAxisMaxAxis && (isNull2 == false))
            {
                chart.ChartAreas[0].AxisY2.Minimum = rightAxisMin;
                chart.ChartAreas[0].AxisY2.Maximum = rightAxisMaxAxis;
            }
            else
            {
                //not valid values
                chart.ChartAreas[0].AxisY2.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY2.Maximum = double.NaN;
            }
        }

        private void BrarerixLineChartUI_Click(object sender, EventArgs e)
        {

        }



        private void BrarerixLineChartUI_DragDrop(object sender, DragEventArgs e)
        {
            // The effect is set before anything else so the drop is accepted whatever happens in
            // the checks below.
            e.Effect = DragDropEffects.All;
            bool fullfillRequirements = false;
            var chart = sender as Chart;
            var referenceChartSize = chart.Size;
            Point point = new Point(e.X, e.Y);
            // The event reports screen coordinates; they are converted to chart coordinates before
            // comparing with the width.
            point = chart.PointToClient(point);
            // Only the outer 15% bands count as axis targets; for a width of 490 the right band
            // starts at x 416 and the left band ends at x 73.
            var rightAxisLimit = (int)(0.85 * referenceChartSize.Width);
            var leftAxisLimit = (int)(0.15 * referenceChartSize.Width);
            var side = AxisType.Primary;
            if(point.X >= rightAxisLimit)
            {
                side = AxisType.Secondary;
                fullfillRequirements = true;
            }
            else if(point.X <= leftAxisLimit)
            {
                side = AxisType.Primary;
                fullfillRequirements = true;
            }

            // A drop in the middle band passes false, so series stay where they are but the zoom
            // reset and rescale still run.
            MethodHelperDragToRightYAxis(e, fullfillRequirements, chart, side);
        }

        private void BrarerixLineChartUI_DragEnter(object sender, DragEventArgs e)
        {
            // Shows the hand cursor while the drag is over the chart.
            Cursor.Current = Cursors.Hand;
            // Accepts only text, which matches the string payload started from a legend item in
            // MouseDown.
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void BrarerixLineChartUI_MouseDown(object sender, MouseEventArgs e)
        {
            Cursor.Current = Cursors.Hand;
            // Hit-testing at the click position tells which chart element lies under the mouse.
            HitTestResult result = BrarerixLineChartUI.HitTest(e.X, e.Y);
            if ((result != null) && (result.Object != null) && (result.Object is LegendItem))
            {
                LegendItem item = (LegendItem)result.Object;

                if (item != null)
                {
                    // The drag carries only the series name as a string; the drop handler matches
                    // series by this name.
                    BrarerixLineChartUI.DoDragDrop(item.SeriesName, DragDropEffects.Copy | DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// The view model is read from chart.Tag, so the owner must put a
        /// DraveLioProViewModel there before any drop. A null SelectedCharge ends the handler
        /// before the zoom reset and rescale.
        /// </summary>
        private void MethodHelperDragToRightYAxis(DragEventArgs e, bool fullfillRequirements, Chart chart, AxisType axisType)
        {
            var charge = (chart.Tag as DraveLioProViewModel).SelectedCharge;

            if(charge == null)
            {
                return;
            }

            if (fullfillRequirements)
            {
                var sensorSide = axisType == AxisType.Primary ? ESensorSide.Left : ESensorSide.Right;
                var otherSensorSide = axisType == AxisType.Primary ? ESensorSide.Right : ESensorSide.Left;
                // The dropped text is compared with each series name, so it has to equal one
                // series name exactly to move that series.
                string text = e.Data.GetData(DataFormats.Text).ToString();
                // The dragged series moves to the target axis if it is not already there; every
                // other series, and the dragged one when it was already on that axis, is set back
                // to primary and Left. Dragging B to the right while A is on the right leaves B on
                // the right and A on the left.
                foreach (Series series in chart.Series)
                {
                    // The colour is saved here and written back after the axis change so each
                    // series keeps its colour.
                    var colorTemp = series.Color;
                    if (series.Name.Equals(text) && series.YAxisType != axisType) //first check
                    {
                        series.YAxisType = axisType;
                        if (!string.IsNullOrEmpty(text))
                        {
                        }

                        //set axis as right or left
                        charge.ListeOfMaterialIdsAndYAxisPosition.SetObjectItemSensorPosition(series.Name, sensorSide);
                    }
                    else
                    {
                        series.YAxisType = AxisType.Primary;

                        //set axis as right or left
                        charge.ListeOfMaterialIdsAndYAxisPosition.SetObjectItemSensorPosition(series.Name, ESensorSide.Left);
                    }

                    series.Color = colorTemp;
                    UpdateSeriesLegend(chart, series);
                    // Titles are rebuilt on every pass, so the last pass reflects the final
                    // placement of all series.
                    UpdateYAxisTitleLabel(chart);
                }
            }

            // Runs for every drop, including drops in the middle band, so any zoom is cleared and
            // the Y axes rescale to their new series.
            ResetChartAreaZoom(chart.ChartAreas[0]);
            RecalculateYAxisScale(BrarerixLineChart);
        }
    }
}
