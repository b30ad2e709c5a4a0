// Stands in for Telerik UI for WPF, namespace Telerik.Windows.Controls.ChartView: the series, axes,
// grid, annotation, behaviours, palettes and render options that the chart views set. They hold the
// values; there is no chart renderer, so the track ball never reports.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Charting;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract class CartesianSeries : Control
    {
        private SeriesLegendSettings legendSettings;

        public System.Collections.IEnumerable ItemsSource { get; set; }

        public CartesianAxis VerticalAxis { get; set; }

        /// <summary>Legend entry of the series; the chart lists it among its legend items.</summary>
        public SeriesLegendSettings LegendSettings
        {
            get => legendSettings;
            set
            {
                legendSettings = value;
                Chart?.UpdateLegendItems();
            }
        }

        internal RadCartesianChart Chart { get; set; }

        public Style DefaultVisualStyle { get; set; }

        public bool ShowLabels { get; set; }

        public string DisplayName { get; set; }

        public ChartRenderOptions RenderOptions { get; set; }
    }

    /// <summary>Series of category/value points; each point's <see cref="DataPoint.Index"/> follows its place in <see cref="DataPoints"/>.</summary>
    public abstract class CategoricalSeries : CartesianSeries
    {
        protected CategoricalSeries()
        {
            DataPoints.CollectionChanged += (sender, e) =>
            {
                for (var i = 0; i < DataPoints.Count; i++)
                {
                    DataPoints[i].Index = i;
                }
            };
        }

        public ObservableCollection<CategoricalDataPoint> DataPoints { get; } = new ObservableCollection<CategoricalDataPoint>();

        public DataPointBinding ValueBinding { get; set; }

        public DataPointBinding CategoryBinding { get; set; }
    }

    public abstract class CategoricalStrokedSeries : CategoricalSeries
    {
        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; } = 1;
    }

    public class LineSeries : CategoricalStrokedSeries
    {
    }

    public class SplineSeries : LineSeries
    {
    }

    public class StepLineSeries : CategoricalStrokedSeries
    {
    }

    public class AreaSeries : CategoricalStrokedSeries
    {
    }

    public class BarSeries : CategoricalSeries
    {
    }

    public class PointSeries : CategoricalSeries
    {
    }

    public class ScatterLineSeries : CartesianSeries
    {
    }

    public class SeriesLegendSettings
    {
        public string Title { get; set; }
    }

    public abstract class DataPointBinding
    {
    }

    public class PropertyNameDataPointBinding : DataPointBinding
    {
        public string PropertyName { get; set; }
    }

    public abstract class ChartRenderOptions
    {
        public DefaultVisualsRenderMode DefaultVisualsRenderMode { get; set; }
    }

    public class Direct2DRenderOptions : ChartRenderOptions
    {
        /// <summary>True when WPF renders in hardware (render tier 2).</summary>
        public static bool IsHardwareDeviceAvailable()
        {
            return (RenderCapability.Tier >> 16) >= 2;
        }
    }

    public class BitmapRenderOptions : ChartRenderOptions
    {
    }

    public enum DefaultVisualsRenderMode
    {
        Batch,
    }

    public enum AxisHorizontalLocation
    {
        Left,
        Right,
    }

    public abstract class CartesianAxis : Control
    {
        public object Title { get; set; }

        public bool ShowLabels { get; set; } = true;

        public AxisHorizontalLocation HorizontalLocation { get; set; }

        public AxisLabelFitMode LabelFitMode { get; set; }

        public string LabelFormat { get; set; }

        public double LineThickness { get; set; } = 1;

        public Brush LineStroke { get; set; }

        public Brush ElementBrush { get; set; }
    }

    /// <summary>Numeric axis; infinite bounds mean the range is taken from the data.</summary>
    public class LinearAxis : CartesianAxis
    {
        public double Minimum { get; set; } = double.NegativeInfinity;

        public double Maximum { get; set; } = double.PositiveInfinity;
    }

    public class CategoricalAxis : CartesianAxis
    {
        public int MajorTickInterval { get; set; } = 1;
    }

    public class DateTimeContinuousAxis : CartesianAxis
    {
        public DateTime Minimum { get; set; } = DateTime.MinValue;

        public DateTime Maximum { get; set; } = DateTime.MaxValue;

        public int MaximumTicks { get; set; }
    }

    public enum GridLineVisibility
    {
        None,
        XY,
    }

    public class CartesianChartGrid : Control
    {
        public GridLineVisibility MajorLinesVisibility { get; set; }

        public GridLineVisibility StripLinesVisibility { get; set; }

        public ObservableCollection<Brush> XStripeBrushes { get; } = new ObservableCollection<Brush>();

        public ObservableCollection<Brush> YStripeBrushes { get; } = new ObservableCollection<Brush>();

        public Style MajorXLineStyle { get; set; }

        public Style MajorYLineStyle { get; set; }
    }

    public abstract class CartesianChartAnnotation : Control
    {
    }

    /// <summary>A band across the plot between <see cref="From"/> and <see cref="To"/> on <see cref="Axis"/>.</summary>
    public class CartesianPlotBandAnnotation : CartesianChartAnnotation
    {
        public CartesianAxis Axis { get; set; }

        public object From { get; set; }

        public object To { get; set; }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }
    }

    public abstract class ChartBehavior : DependencyObject
    {
    }

    public enum ChartPanZoomMode
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    public class ChartPanAndZoomBehavior : ChartBehavior
    {
        public ChartPanZoomMode ZoomMode { get; set; }
    }

    public enum TrackBallSnapMode
    {
        AllClosestPoints,
    }

    public class ChartTrackBallBehavior : ChartBehavior
    {
#pragma warning disable CS0067 // raised by the chart renderer, which this stand-in has not
        public event EventHandler<TrackBallInfoEventArgs> TrackInfoUpdated;
#pragma warning restore CS0067

        public bool ShowTrackInfo { get; set; }

        public bool SnapSinglePointPerSeries { get; set; }

        public TrackBallSnapMode SnapMode { get; set; }

        public bool ShowIntersectionPoints { get; set; }
    }

    public class TrackBallInfoEventArgs : EventArgs
    {
        public TrackBallInfoEventArgs(ChartDataContext context)
        {
            Context = context;
        }

        public ChartDataContext Context { get; }

        public object Header { get; set; }
    }

    public class ChartDataContext
    {
        public ChartDataContext(List<DataPointInfo> dataPointInfos)
        {
            DataPointInfos = dataPointInfos;
        }

        public List<DataPointInfo> DataPointInfos { get; }
    }

    public class DataPointInfo
    {
        public DataPointInfo(DataPoint dataPoint, CartesianSeries series)
        {
            DataPoint = dataPoint;
            Series = series;
        }

        public DataPoint DataPoint { get; }

        public CartesianSeries Series { get; }

        public object DisplayContent { get; set; }
    }

    public sealed class ChartPalette
    {
        internal ChartPalette(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class ChartPalettes
    {
        public static ChartPalette Arctic { get; } = new ChartPalette(nameof(Arctic));

        public static ChartPalette Autumn { get; } = new ChartPalette(nameof(Autumn));

        public static ChartPalette Cold { get; } = new ChartPalette(nameof(Cold));

        public static ChartPalette Flower { get; } = new ChartPalette(nameof(Flower));

        public static ChartPalette Forest { get; } = new ChartPalette(nameof(Forest));

        public static ChartPalette Grayscale { get; } = new ChartPalette(nameof(Grayscale));

        public static ChartPalette Ground { get; } = new ChartPalette(nameof(Ground));

        public static ChartPalette Lilac { get; } = new ChartPalette(nameof(Lilac));

        public static ChartPalette Natural { get; } = new ChartPalette(nameof(Natural));

        public static ChartPalette Rainbow { get; } = new ChartPalette(nameof(Rainbow));

        public static ChartPalette Spring { get; } = new ChartPalette(nameof(Spring));

        public static ChartPalette Summer { get; } = new ChartPalette(nameof(Summer));

        public static ChartPalette Warm { get; } = new ChartPalette(nameof(Warm));

        public static ChartPalette Windows8 { get; } = new ChartPalette(nameof(Windows8));

        public static ChartPalette Fluent { get; } = new ChartPalette(nameof(Fluent));

        public static ChartPalette Material { get; } = new ChartPalette(nameof(Material));
    }
}
