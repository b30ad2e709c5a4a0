/*
 * Plots a histogram of one measurement series from the selected charge on a Telerik chart, and
 * overlays up to three line series showing the per-bin mean of other visible series. A plot runs
 * through the OnExecutePlotBarCharts command: DoExecutePlotBarCharts clears the chart and picks
 * the series. PlotDataBarChart then calls DoPlotBarChartHistogram, which bins the values with
 * BarHistogram.MakeHistogram, fills the bars and maps each bin's rows into the other series. Other
 * code requests work by setting ActionHistogramChanged; the view model listens to its own
 * PropertyChanged, replots or moves the legend, then resets the request to DEFAULT. The chart
 * controls and three line series come from the view passed to the constructor and are reused by
 * every plot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using DraveLio.BarCharts.Utilities;
using DraveLio.Charts.Models.Models;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Model;
using DraveLio.Model.Utilities;
using DraveLio.UIs.Interfaces;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls.Legend;
using Telerik.Charting;

namespace DraveLio.BarCharts.Utilities.barchartviews
{
    /// <summary>
    /// Legend placements; UpdateCurrentLegendPostion turns each one into a vertical and horizontal
    /// alignment of the legend border. The numbers do not follow grid order (BOTTOM_RIGHT is 4,
    /// BOTTOM_CENTER is 5), so match by name.
    /// </summary>
    public enum ELegendPostion
    {
        TOP_LEFT = 0,
        TOP_CENTER = 1,
        TOP_RIGHT = 2,
        BOTTOM_LEFT = 3,
        BOTTOM_RIGHT = 4,
        BOTTOM_CENTER = 5
    };

    /// <summary>
    /// Requests written to ActionHistogramChanged. PLOT_HISTOGRAM and CHANGE_BIN_WIDTH both lead to
    /// a full replot, CHANGE_LEGEND_POSITION only moves the legend, and DEFAULT is the idle state
    /// the handler returns to.
    /// </summary>
    public enum EActionHistogram
    {
        DEFAULT = 0,
        PLOT_HISTOGRAM = 1,
        CHANGE_BIN_WIDTH = 2,
        CHANGE_LEGEND_POSITION = 3
    };

    public class TelerikBarChartViewViewModel : BindableBase, IViewModelBase
    {
        #region private 


        private ELegendPostion legendPosition = ELegendPostion.TOP_RIGHT;
        /// <summary>
        /// Pending request; BrarerixApp_PropertyChanged sets it back to DEFAULT after acting on it.
        /// </summary>
        private EActionHistogram actionHistogramChanged = EActionHistogram.DEFAULT;

        private ABrarerixApplication m_brarerixApp = null;

        private ICommand m_OnExecutePlotBarCharts;

        /// <summary>
        /// Bin width caption for the view; ClearBarCharts empties it and SetHistogrammBinWidth
        /// fills it after a plot.
        /// </summary>
        private string m_HistogramBinWidth = "";


        private bool m_IsAnnotationVisible = false;


        /// <summary>
        /// The chart view from the view's mainRadChartView; every series, axis and legend border
        /// touched here is read from it.
        /// </summary>
        TelerikBarChartView radCartesianChart = null;

       
        /// <summary>
        /// The three left-axis line series in a fixed order; the nth other series accepted in
        /// DoPlotBarChartHistogram is drawn on entry n, and series past the third get no line.
        /// </summary>
        private System.Collections.Generic.List<LineSeries> listYVerticalAxis = new List<LineSeries>();
        #endregion

        /// <summary>
        /// The chart reference has to be set before ClearBarCharts reads its controls. The handler
        /// has to be attached before any request is set, or an ActionHistogramChanged write would
        /// not trigger a plot.
        /// </summary>
        public TelerikBarChartViewViewModel(TabItemMainBartTelerikView radChartView) : base()
        {
            this.radCartesianChart = radChartView.mainRadChartView;

            // Resolved once here; DoExecutePlotBarCharts reads ViewModel.BrarerixApp again on each
            // plot.
            this.BrarerixApp = ViewModel.BrarerixApp;

            // The export menu starts with the charge selected at construction time; each plot hands it the charge shown.
            this.ViewModelExportUI = new TelerikBarChartExportMenuViewModel(radChartView, this.BrarerixApp?.CurrentProject?.SelectedCharge);

            this.ClearBarCharts();

            this.OnExecutePlotBarCharts = new BrarerixDelegateCommand(p1 => this.DoExecutePlotBarCharts(p1), p => true);


           // Subscribes to this view model's own PropertyChanged, not to the application's, so
           // changing ActionHistogramChanged on this object drives plotting.
           base.PropertyChanged += BrarerixApp_PropertyChanged;

            var annotateLineSeries01 = radCartesianChart.LineSeriesYVerticalLeftAxis01;
            var annotateLineSeries02 = radCartesianChart.LineSeriesYVerticalLeftAxisSecond02;
            var annotateLineSeries03  = radCartesianChart.LineSeriesYVerticalLeftThirdAxis03;
            listYVerticalAxis.Add(annotateLineSeries01);
            listYVerticalAxis.Add(annotateLineSeries02);
            listYVerticalAxis.Add(annotateLineSeries03);
         }


        public EActionHistogram ActionHistogramChanged
        {
            get
            {
                return this.actionHistogramChanged;
            }
            set
            {
                // No equality check: writing the same request twice raises the notification twice,
                // so PLOT_HISTOGRAM written twice replots twice.
                this.actionHistogramChanged = value;
               
                this.OnNotifyPropertyChanged("ActionHistogramChanged");
            }
        }

        public ABrarerixApplication BrarerixApp
        {
            get
            {
                return this.m_brarerixApp;
            }
            private set
            {
                this.m_brarerixApp = value;
            }
        }

        public String HistogramBinWidth
        {
            get
            {
                return this.m_HistogramBinWidth;
            }
            set
            {
                this.m_HistogramBinWidth = value;
                OnNotifyPropertyChanged("HistogramBinWidth");
            }
        }

        public bool IsAnnotationVisible
        {
            get
            {
                return this.m_IsAnnotationVisible;
            }
            set
            {
                // Only an actual change raises a notification, unlike the other setters here.
                if (m_IsAnnotationVisible != value)
                {
                    m_IsAnnotationVisible = value;
                    OnNotifyPropertyChanged("IsAnnotationVisible");
                }
            }
        }

        public ELegendPostion LegendPosition
        {
            get
            {
                return this.legendPosition;
            }
            set
            {
                this.legendPosition = value;
                this.OnNotifyPropertyChanged("LegendPosition");
            }
        }

        public ICommand OnExecutePlotBarCharts
        {
            get
            {
                return this.m_OnExecutePlotBarCharts;
            }
            set
            {
                this.m_OnExecutePlotBarCharts = value;
            }
        }

        public DraveLioProViewModel ViewModel
        {
            get
            {
                // Resolved from the container on every access, with no caching; the as cast gives
                // null if the registered instance is another IDraveLioProViewModel type.
                return DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            }
        }

        public TelerikBarChartExportMenuViewModel ViewModelExportUI
        {
            get;
            private set;
        }
        #region public 

        public void RaiseCommandsChanged()
        {
        }
       
        /// <summary>
        /// Clear all bar charts.
        /// </summary>
        private void ClearBarCharts()
        {         
                // Data points and legend items are emptied here, but line series and axis
                // visibility are left as they were; DoPlotBarChartHistogram hides those before
                // drawing.
                this.IsAnnotationVisible = false;
                this.HistogramBinWidth = "";
                var radBarChart = this.radCartesianChart.RadBarChart;
                radBarChart.LegendItems.Clear();
                radBarChart.Annotations.Clear();
                radCartesianChart.BarSeriesHistogramm.DataPoints.Clear();
                radCartesianChart.LineSeriesYVerticalLeftAxis01.DataPoints.Clear();
                radCartesianChart.LineSeriesYVerticalLeftAxisSecond02.DataPoints.Clear();
                radCartesianChart.LineSeriesYVerticalLeftThirdAxis03.DataPoints.Clear();

            this.radCartesianChart.mainLegendBarChart.Items.Clear();
        }
        #endregion

        #region Axis plot
        /// <summary>
        /// Command body: clears the chart, exits early without an application or CSV data, and
        /// plots exactly one series of the selected charge.
        /// </summary>
        private void DoExecutePlotBarCharts(object objParameter)
        {
            // clear all bar charts
            this.ClearBarCharts();
            // The application is read from the resolved ViewModel, not from the cached BrarerixApp
            // field, but both are expected to be the same instance.
            var application = ViewModel.BrarerixApp;
            // Without an application the chart stays in the cleared state.
            if (application == null)
            {
                return;
            }

            // display dynamic statistics
            try
            {
                // A failure while showing statistics is logged and plotting continues.
                if (this.BrarerixApp.EnableDisplayStatistics)
                {
                    this.ViewModelExportUI.OnDisplayingStatistics.Execute(objParameter);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("do_plot(1505QA)", ex, "");
            }

            // Bar chart
            var charge = (application.CurrentProject.SelectedCharge as BrarerixCharge);
            // check if there is a dataset for the selected charge
            if (charge?.ChargeFileCsvData == null)
            {
                // nothing to plot
                return;
            }
            // The export menu is pointed at the charge actually being plotted.
            this.ViewModelExportUI.SelectedCharge = charge;

            // reset all colors from message series 
            if (charge != null)
            {
                charge?.ChartColorFactory?.SetAllColorAsNonSelected();
            }
            List<ABrarerixMessReihe> messreihen = charge.ChargeFileCsvData.ListeMessReihen;


            //  reset all IsSelectedHistogram flag
            if (charge != null)
            {
                // Runs before the search below, so the loop reads the IsSelectedHistogram values
                // this call leaves behind.
                charge.ChargeFileCsvData?.UpdateIsSelectedHistogram();
            }

            bool bIsFound = false;
            // Only the first match is plotted. For example, with series A (special material,
            // selected) and B (selected), A is skipped and B is drawn.
            foreach (ABrarerixMessReihe messreihe in messreihen)
            {
                if (!messreihe.Sensor.Material.IsSpecialMaterialId() && messreihe.IsSelectedHistogram == true)
                {
                    // plot 
                    PlotDataBarChart(messreihe, charge, application?.CurrentProject);
                    bIsFound = true;
                    break;
                }
            }

            // The fallback takes entry 0 without the special-material check that the loop applies.
            if (!bIsFound && messreihen.Count > 0)
            {
                // always at least plot the first message series
                PlotDataBarChart(messreihen[0], charge, application?.CurrentProject);
            }
        }
        /// <summary>
        /// Resets the bar and line series, builds the histogram of the given series, then adds one
        /// mean-per-bin line for each other eligible series of the charge.
        /// </summary>
        private void DoPlotBarChartHistogram(MessReihe messreihe, ABrarerixCharge charge, int numberOfBinWidth,
                              ABrarerixProject brarerixProject)
        {
            var radBarChart = this.radCartesianChart.RadBarChart;
            radBarChart.LegendItems.Clear();
            radBarChart.Annotations.Clear();

            BarSeries histogrammBarSeries = this.radCartesianChart.BarSeriesHistogramm;
            histogrammBarSeries.DataPoints.Clear();
            // Kept hidden until UpdateCurrentLegendPostion makes it visible again further down.
            this.radCartesianChart.BorderLegend.Visibility = Visibility.Hidden;

            // clear LineSeries
            foreach (var ls in listYVerticalAxis)
            {
                ls.DataPoints.Clear();
                // Clearing Tag makes the fill step below treat every line series as empty for this
                // pass.
                ls.Tag = null;
                ls.Visibility = Visibility.Hidden;
                ls.VerticalAxis.Visibility = Visibility.Hidden;
                ls.LegendSettings = null;
            }

            // A null series leaves the fully reset, empty chart.
            if (messreihe == null)
            {
                return;
            }
            if (messreihe.HistogrammMessDaten == null)
            {
                messreihe.HistogrammMessDaten = new ObservableCollection<BinData>();
            }
            charge.InitializeStandardMessReihenColors();
            
            // histogramm bar chart
            string friendSeriesName = messreihe.GetFriendlySeriesNameByGivenSensor();
            DataTable measurementData = messreihe.GetMeasurementData(charge.CurentUnitSystem);
            List<DateTime> recordTimeList = (from s in measurementData.AsEnumerable() select s.Field<DateTime>("creationDate")).ToList();
            List<float> allDataValues = new List<float>(recordTimeList.Count);
            recordTimeList.ForEach(srecordItem => {
                allDataValues.Add(float.NaN);
            });
        
            // Values come from the column named by MaterialIdJsonName and replace the list built
            // above.
            allDataValues = (from s in measurementData.AsEnumerable() select (float)s.Field<float>(messreihe.MaterialIdJsonName)).ToList();
            float[] allDataValuesArray = allDataValues.ToArray();
            List<float> nonZeroAllDataValues = new List<float>();
            List<int> nonZeroRowIndices = new List<int>();
            // Keeps non-NaN values and their row positions. For example, values [1.0, NaN, 3.0]
            // give values [1.0, 3.0] and rows [0, 2], so bin index 1 maps back to row 2.
            for (int i = 0; i < allDataValuesArray.Length; i++)
            {
                if (float.IsNaN(allDataValuesArray[i]) == false)
                {
                    nonZeroAllDataValues.Add(allDataValuesArray[i]);
                    nonZeroRowIndices.Add(i);
                }
            }

            // An empty table shows a notification and stops, with only the reset chart left.
            if (allDataValuesArray == null || allDataValuesArray.Length == 0)
            {
                string message = Resources.TextNoMeasurementDataFoundHeader;
                string title = Resources.TextNoMeasurementDataFoundTitle;
                DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("no_measurement_data", title, message, AppDataContext.TOAST_DURATION_MS);
                return;
            }

            float minimumStandardValue = 0f;

            // The bin count is passed by ref, so its value after the call can differ from
            // charge.NumberOfBins.
            var histogrammMessDaten = BarHistogram.MakeHistogram(nonZeroAllDataValues.ToArray(), 
                            ref numberOfBinWidth, out minimumStandardValue);
            // If MakeHistogram returns null, the series keeps its previous HistogrammMessDaten
            // collection.
            if (histogrammMessDaten != null)
            {
                messreihe.HistogrammMessDaten = new ObservableCollection<BinData>(histogrammMessDaten);
            }

            // x axis
            var title1 = Resources.TextDataHistogram;
            var x1axis = radCartesianChart.BarChartXHorizontalAxis;
            // For example, series "T1", project "P" and charge "C" give "<histogram text> - T1
            // P\C".
            x1axis.Title = title1 + " - " + friendSeriesName + "   " + brarerixProject?.Name + "\\" + charge?.Name;
            radBarChart.HorizontalAxis = x1axis;

            // y axis
            histogrammBarSeries.DisplayName = friendSeriesName;
            histogrammBarSeries.ShowLabels = true;
            histogrammBarSeries.VerticalAxis.Title = Resources.TextOccurrence;
            // Makes the legend border visible again, at the current LegendPosition.
            this.UpdateCurrentLegendPostion();
            // series color
            var legend = DraveLio.Core.Resources.Resources.TextHauefigkeit;
            SeriesLegendSettings seriesLegend = new SeriesLegendSettings();
            seriesLegend.Title = legend + " - " + friendSeriesName;
            histogrammBarSeries.LegendSettings = seriesLegend;

            foreach (BinData histogramItem in messreihe.HistogrammMessDaten)
            {
                CategoricalDataPoint dataPoint = new CategoricalDataPoint();
                // One bar per bin: height is the bin's YValue, category is its middle label.
                dataPoint.Value = histogramItem.YValue;
                dataPoint.Category = histogramItem.XMiddleLabel;
                histogrammBarSeries.DataPoints.Add(dataPoint);
            }

            if (messreihe.Color == null)
            {
                // A color is only assigned when the series has none, so one series keeps the same
                // color across plots.
                messreihe.Color = charge?.ChartColorFactory?.FindColorByGivenObject();
            }
            if (messreihe != null && messreihe.Color?.Color != null)
            {
                // Only R, G and B are copied, so the bars are always drawn opaque whatever alpha
                // the series color has.
                System.Windows.Media.Color rgbColor = System.Windows.Media.Color.FromRgb(messreihe.Color.Color.R, messreihe.Color.Color.G, messreihe.Color.Color.B);
                Style style = new Style(typeof(System.Windows.Controls.Border));
                style.Setters.Add(new Setter(System.Windows.Controls.Border.BackgroundProperty, new SolidColorBrush(rgbColor)));
                histogrammBarSeries.DefaultVisualStyle = style;
            }

            int iCounter = 0;
            // Reads the first bin of HistogrammMessDaten, which must already hold this plot's
            // bins.
            this.SetHistogrammBinWidth(messreihe);

            // Plot the line series with the help of the efficiency standard deviation
            messreihe.HistogramOtherMessDaten.Clear();
            messreihe.OtherMessDatenLegend.Clear();
            foreach (var item in charge.ChargeFileCsvData.ListeMessReihen)
            {
                // The plotted series itself is not drawn as a line.
                if (item.MaterialIdJsonName.Equals(messreihe.MaterialIdJsonName) == true)
                {
                    // skip plot
                    continue;
                }

                if (item.Sensor.Material.IsSpecialMaterialId() == true)
                {
                    continue;
                }

                if (item.IsHistogramVisible == false)
                {
                    continue;
                }

                // This table is indexed by row positions of the plotted series' table, so it needs
                // the same row order and at least as many rows.
                DataTable measurementData01 = item.GetMeasurementData(charge.CurentUnitSystem);
                List<DateTime> recordTimeList01 = (from s in measurementData01.AsEnumerable() select s.Field<DateTime>("creationDate")).ToList();
                List<float> allDataValues01 = new List<float>(recordTimeList01.Count);
                recordTimeList01.ForEach(srecordItem => {
                    allDataValues01.Add(float.NaN);
                });
                allDataValues01 = (from s in measurementData01.AsEnumerable() select (float)s.Field<float>(item.MaterialIdJsonName)).ToList();

                List<BinData> modifiedHistogrammMessDaten = new List<BinData>();
                // Copies each bin so that overwriting YValue below leaves the bar bins untouched;
                // with a null histogram the list stays empty.
                foreach (BinData histogrammMessDatenItem in histogrammMessDaten ?? Enumerable.Empty<BinData>())
                {
                    BinData binDataItem = new BinData();
                    binDataItem.Label = histogrammMessDatenItem.Label;
                    binDataItem.IndexBins = histogrammMessDatenItem.IndexBins;
                    binDataItem.StandardValue = histogrammMessDatenItem.StandardValue;
                    binDataItem.StartBin = histogrammMessDatenItem.StartBin;
                    binDataItem.StopBin = histogrammMessDatenItem.StopBin;
                    binDataItem.XMiddle = histogrammMessDatenItem.XMiddle;
                    binDataItem.XMiddleLabel = histogrammMessDatenItem.XMiddleLabel;
                    binDataItem.YValue = histogrammMessDatenItem.YValue;

                    modifiedHistogrammMessDaten.Add(binDataItem);
                }
                for (int ni = 0; ni < modifiedHistogrammMessDaten.Count; ni++)
                {
                    List<double> valueList = new List<double>();
                    for (int n = 0; n < modifiedHistogrammMessDaten[ni].IndexBins.Count; n++)
                    {
                        int indexData = modifiedHistogrammMessDaten[ni].IndexBins[n];
                        // IndexBins holds positions among the plotted series' non-NaN values; they
                        // are mapped back to rows, so each point is the mean of this series over
                        // the rows that fell into that bin.
                        float fdata = allDataValues01[nonZeroRowIndices[indexData]];
                        valueList.Add((double)fdata);
                    }
                    if (valueList.Count > 0)
                    {
                        // mean value
                        float meanValues01 = (float)valueList.Average();

                        // std deviation
                        double std = valueList.StandardDeviation();

                        modifiedHistogrammMessDaten[ni].YValue = meanValues01;
                        modifiedHistogrammMessDaten[ni].StandardValue = (float)std;
                    }
                }

                #region plot non histogram series
                // plot 
                var friendlyMessSeriesName = item.GetFriendlySeriesNameByGivenSensor();
                // These lists grow for every accepted series, including those past the third that
                // get no line.
                messreihe.OtherMessDatenLegend.Add(friendlyMessSeriesName);
                messreihe.HistogramOtherMessDaten.Add(modifiedHistogrammMessDaten);
                
                LineSeries lineSeries01 = null;
                // Hands out the line series in list order; iCounter counts accepted series, not
                // drawn ones.
                if (iCounter < listYVerticalAxis.Count)                
                { 
                    lineSeries01 = listYVerticalAxis[iCounter];
                    lineSeries01.Visibility = Visibility.Visible;
                }
                iCounter++;
                #region Chart Series
                {
                    // verTical axis In left the chart
                    if (lineSeries01 != null)
                    {
                        // The series' own vertical axis is shown only when a series is assigned to
                        // it.
                        lineSeries01.VerticalAxis.Visibility = Visibility.Visible; ;
                        // Tag marks a line series as filled during this pass; it was set to null
                        // in the reset above.
                        if (lineSeries01.Tag == null)
                        {
                            string legend01 = Resources.TextExcelColumnMeanValue + " - " + friendlyMessSeriesName;
                            lineSeries01.VerticalAxis.Title = legend01;

                            // The legend text is stored in Tag, which also serves as the filled
                            // marker checked above.
                            lineSeries01.Tag = legend01;
                            SeriesLegendSettings seriesLegend01 = new SeriesLegendSettings();
                            seriesLegend01.Title = legend01;
                            lineSeries01.LegendSettings = seriesLegend01;

                            foreach (BinData histogramItem01 in modifiedHistogrammMessDaten)
                            {
                                CategoricalDataPoint dataPoint = new CategoricalDataPoint();
                                dataPoint.Value = (double)histogramItem01.YValue;
                                dataPoint.Category = histogramItem01.XMiddleLabel;
                                // Categories use the same middle labels as the bars, so each point
                                // lines up with its bin.
                                lineSeries01.DataPoints.Add(dataPoint);
                            }
                        }
                    }
                }
                #endregion // chart series
            }
                #endregion // plot non histogram series
        }


        /// <summary>
        /// The application method changes. If a property of the application changed then, e.g.
        /// Update the chart views.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The Property Changed Event Args.</param>
        private void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Setting DEFAULT inside a branch raises this event again; DEFAULT matches no branch,
            // so the nested call returns at once.
            if (e.PropertyName.Equals("ActionHistogramChanged"))
            {
                if (this.ActionHistogramChanged == EActionHistogram.PLOT_HISTOGRAM)
                {
                    this.OnExecutePlotBarCharts.Execute(null);
                    // Reset after the replot, so the request stays visible to anything reacting
                    // during plotting.
                    this.ActionHistogramChanged = EActionHistogram.DEFAULT;
                }
                else if (this.ActionHistogramChanged == EActionHistogram.CHANGE_BIN_WIDTH)
                {
                    this.OnExecutePlotBarCharts.Execute(null);
                    this.ActionHistogramChanged = EActionHistogram.DEFAULT;
                }
                else if (this.ActionHistogramChanged == EActionHistogram.CHANGE_LEGEND_POSITION)
                {
                    // Only the legend border moves; bars and lines are left as drawn.
                    this.ActionHistogramChanged = EActionHistogram.DEFAULT;
                    this.UpdateCurrentLegendPostion();
                }
            }
        }

        private void PlotDataBarChart(ABrarerixMessReihe item, ABrarerixCharge charge, ABrarerixProject brarerixProject)
        {
            this.IsAnnotationVisible = true;
            // The bin count comes from the charge, and DoPlotBarChartHistogram passes it on to
            // MakeHistogram.
            int numberOfBinWidth = charge.NumberOfBins;

            // define message reihe
            var messreihe = item as MessReihe;

            string dataUnit = ChargeUtils.GetMaterialUnit(messreihe);
            // The caption is set from the sensor's friendly name before drawing.
            messreihe.Caption = messreihe.GetFriendlySeriesNameByGivenSensor();

            this.DoPlotBarChartHistogram(messreihe, charge, numberOfBinWidth,
                                            brarerixProject);
            
        }

        private void SetHistogrammBinWidth(MessReihe messreihe)
        {
            try
            {
                // Width of the first bin. For example, StartBin 10 and StopBin 12.5 show "2.50"
                // with the material unit.
                var binWidth = messreihe.HistogrammMessDaten[0].StopBin -
                                   messreihe.HistogrammMessDaten[0].StartBin;
                this.HistogramBinWidth = Resources.TextResourceBindWidth + ":   " + string.Format("{0:0.00}", binWidth) + " " + messreihe.Sensor.Material.Unit;

            }
            catch (Exception ex)
            {
                // With no bins the index throws; the error is logged and the caption keeps the
                // empty value set by ClearBarCharts.
                BrarerixLogger.LogBook.LogEntry("SetHistogrammBinWidth(034)", ex, "");
            }

        }

        private void UpdateCurrentLegendPostion()
        {
            // The border is made visible first, so a value that matches no branch shows the legend
            // where it was last aligned.
            var border = radCartesianChart.BorderLegend;
            border.Visibility = Visibility.Visible;
            if (LegendPosition == ELegendPostion.TOP_LEFT)
            {
                border.VerticalAlignment = VerticalAlignment.Top;
                border.HorizontalAlignment = HorizontalAlignment.Left;
            }
            else if (LegendPosition == ELegendPostion.TOP_RIGHT)
            {
                border.VerticalAlignment = VerticalAlignment.Top;
                border.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else if (LegendPosition == ELegendPostion.TOP_CENTER)
            {
                border.VerticalAlignment = VerticalAlignment.Top;
                border.HorizontalAlignment = HorizontalAlignment.Center;
            }
            else if (LegendPosition == ELegendPostion.BOTTOM_LEFT)
            {
                border.VerticalAlignment = VerticalAlignment.Bottom;
                border.HorizontalAlignment = HorizontalAlignment.Left;
            }
            else if (LegendPosition == ELegendPostion.BOTTOM_RIGHT)
            {
                border.VerticalAlignment = VerticalAlignment.Bottom;
                border.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else if (LegendPosition == ELegendPostion.BOTTOM_CENTER)
            {
                border.VerticalAlignment = VerticalAlignment.Bottom;
                border.HorizontalAlignment = HorizontalAlignment.Center;
            }
        }
        #endregion
    }
}
