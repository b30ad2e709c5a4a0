using System;
using System.Collections.ObjectModel;
using System.Linq;
using CoreResources = DraveLio.Core.Resources.Resources;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Axis, title and series settings of a charge's line chart: five vertical axes (three left,
    /// two right), the X range and what the XY properties dialog edits. YLeftAxis is the axis the
    /// dialog is editing.
    /// </summary>
    public class ChartAxisModel : BindableBase
    {
        private YAxis m_yLeftAxis;
        private DateTime? m_xminDateTime;
        private DateTime? m_xmaxDateTime;
        private bool m_isXAxisAutoScale = true;
        private bool m_isYAxisAutoScale = true;
        private string m_mainTitleChartArea;
        private int m_markerSize;
        private int m_seriesLineWidth;
        private int m_maxAnzahlXLabel;
        private bool m_isLegendPositionHorizontally = true;
        private bool m_isGridLinesVisible = true;
        private BrarerixAppAxisSettings m_appAxisSettings = new BrarerixAppAxisSettings();
        private ChartLineCategory m_currentSeriesType;

        public ChartAxisModel()
        {
            ChartLineCategories = new ObservableCollection<ChartLineCategory>
            {
                new ChartLineCategory(EChartSeriesType.LINE_SERIES, CoreResources.TextLineSeriesType),
                new ChartLineCategory(EChartSeriesType.FASTLINE_SERIES, CoreResources.TextFastLinesSeriesType),
                new ChartLineCategory(EChartSeriesType.STEPLINE_SERIES, CoreResources.TextStepLineSeriesType),
                new ChartLineCategory(EChartSeriesType.AREA_SERIES, CoreResources.TextAreaSeriesType)
            };
        }

        public YAxis YLeftAxis01 { get; } = new YAxis();

        public YAxis YLeftAxis02 { get; } = new YAxis();

        public YAxis YLeftAxis03 { get; } = new YAxis();

        public YAxis YRightAxis01 { get; } = new YAxis();

        public YAxis YRightAxis02 { get; } = new YAxis();

        public YAxis YLeftAxis
        {
            get { return m_yLeftAxis ?? YLeftAxis01; }
            set { SetProperty(ref m_yLeftAxis, value); }
        }

        /// <summary>
        /// The strip lines of the axis being edited.
        /// </summary>
        public CStripLines StripLines => YLeftAxis.StripLines;

        public EYAxisLocation SelectedYAxisPosition { get; set; }

        public DateTime? XminDateTime
        {
            get { return m_xminDateTime; }
            set { SetProperty(ref m_xminDateTime, value); }
        }

        public DateTime? XmaxDateTime
        {
            get { return m_xmaxDateTime; }
            set { SetProperty(ref m_xmaxDateTime, value); }
        }

        public bool IsXAxisAutoScale
        {
            get { return m_isXAxisAutoScale; }
            set { SetProperty(ref m_isXAxisAutoScale, value); }
        }

        public bool IsYAxisAutoScale
        {
            get { return m_isYAxisAutoScale; }
            set { SetProperty(ref m_isYAxisAutoScale, value); }
        }

        public string MainTitleChartArea
        {
            get { return m_mainTitleChartArea; }
            set { SetProperty(ref m_mainTitleChartArea, value); }
        }

        public int MarkerSize
        {
            get { return m_markerSize; }
            set { SetProperty(ref m_markerSize, value); }
        }

        public int SeriesLineWidth
        {
            get { return m_seriesLineWidth; }
            set { SetProperty(ref m_seriesLineWidth, value); }
        }

        public int MaxAnzahlXLabel
        {
            get { return m_maxAnzahlXLabel; }
            set { SetProperty(ref m_maxAnzahlXLabel, value); }
        }

        public bool IsLegendPositionHorizontally
        {
            get { return m_isLegendPositionHorizontally; }
            set { SetProperty(ref m_isLegendPositionHorizontally, value); }
        }

        public bool IsGridLinesVisible
        {
            get { return m_isGridLinesVisible; }
            set { SetProperty(ref m_isGridLinesVisible, value); }
        }

        public BrarerixAppAxisSettings AppAxisSettings
        {
            get { return m_appAxisSettings; }
            set { SetProperty(ref m_appAxisSettings, value); }
        }

        public ChartLineCategory CurrentSeriesType
        {
            get { return m_currentSeriesType; }
            set { SetProperty(ref m_currentSeriesType, value); }
        }

        /// <summary>
        /// The line types to choose from; FindChartLineTypeObject returns one of these.
        /// </summary>
        public ObservableCollection<ChartLineCategory> ChartLineCategories { get; }

        public ChartLineCategory FindChartLineTypeObject(EChartSeriesType? seriesType)
        {
            return ChartLineCategories.FirstOrDefault(item => item.LineType == seriesType);
        }

        public bool IsNaNorInfinity(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        /// <summary>
        /// True while the axis has no finite range of its own (not yet taken from the statistics
        /// or set in the dialog).
        /// </summary>
        public bool IsYValuesInfinity(YAxis yAxis)
        {
            return yAxis == null || IsNaNorInfinity(yAxis.Ymin) || IsNaNorInfinity(yAxis.Ymax);
        }
    }
}
