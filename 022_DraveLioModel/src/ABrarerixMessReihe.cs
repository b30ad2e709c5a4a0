using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.ColorChartModel;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Utilities;

namespace DraveLio.Model
{
    /// <summary>
    /// One measurement series of a charge: the sensor that measured it, its values (MesTabelle),
    /// their statistics, strip lines, histogram and box-plot data, and how the charts show it.
    /// </summary>
    [DataContract(Name = "ABrarerixMessReihe", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public abstract class ABrarerixMessReihe : BindableBase, IMessReihe
    {
        protected string m_name;
        protected bool m_IsSelected;

        private ASensor m_sensor;
        private string m_caption;
        private string m_customCaption;
        private LineSeriesColor m_color;
        private bool m_isVisible = true;
        private bool m_isSelectedHistogram;
        private bool m_isHistogramVisible = true;
        private bool? m_isSelectedForGridMeasurement;
        private ObservableCollection<BinData> m_histogrammMessDaten = new ObservableCollection<BinData>();

        protected ABrarerixMessReihe(ASensor sensor)
        {
            m_sensor = sensor;
        }

        #region Data

        [DataMember(Name = "Sensor", Order = 1)]
        public ASensor Sensor
        {
            get => m_sensor;
            set => SetProperty(ref m_sensor, value);
        }

        public abstract string ChargeGuid { get; set; }

        public abstract bool IsSelected { get; set; }

        public string GUID { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Column of the measurement table the series is read from (matIDL0, matIDR0, ...).
        /// </summary>
        [DataMember(Name = "MaterialIdJsonName", Order = 1)]
        public string MaterialIdJsonName { get; set; }

        [DataMember(Name = "MesTabelle", Order = 1)]
        public DataTable MesTabelle { get; set; }

        public ESystemMeasurement CurentUnitSystem { get; set; }

        public bool IsEmpty => MesTabelle == null || MesTabelle.Rows.Count == 0;

        public int Index { get; set; }

        public double SamplingTimeSeconds { get; set; }

        #endregion

        #region Statistics

        public StatisticsData Statistics { get; set; }

        public GStripLines StripLines { get; set; } = new GStripLines();

        public BoxPlotDaten BoxPlotDaten { get; set; }

        public ObservableCollection<BinData> HistogrammMessDaten
        {
            get => m_histogrammMessDaten;
            set => SetProperty(ref m_histogrammMessDaten, value);
        }

        /// <summary>
        /// Histograms of the other series over the bins of this one, with their legends.
        /// </summary>
        public List<List<BinData>> HistogramOtherMessDaten { get; set; } = new List<List<BinData>>();

        public List<string> OtherMessDatenLegend { get; set; } = new List<string>();

        public double BarWidthChartIntervall { get; set; }

        #endregion

        #region Display

        public string Caption
        {
            get => string.IsNullOrEmpty(m_caption) ? GetFriendlySeriesNameByGivenSensor() : m_caption;
            set => SetProperty(ref m_caption, value);
        }

        public string CustomCaption
        {
            get => string.IsNullOrEmpty(m_customCaption) ? Caption : m_customCaption;
            set => SetProperty(ref m_customCaption, value);
        }

        public LineSeriesColor Color
        {
            get => m_color;
            set => SetProperty(ref m_color, value);
        }

        public bool IsVisible
        {
            get => m_isVisible;
            set => SetProperty(ref m_isVisible, value);
        }

        /// <summary>
        /// Set for the series of alternated material ids, which the line chart does not draw.
        /// </summary>
        public bool IsAlternatedMessPoints { get; set; }

        public bool IsSelectedHistogram
        {
            get => m_isSelectedHistogram;
            set => SetProperty(ref m_isSelectedHistogram, value);
        }

        public bool IsHistogramVisible
        {
            get => m_isHistogramVisible;
            set => SetProperty(ref m_isHistogramVisible, value);
        }

        public bool? IsSelectedForGridMeasurement
        {
            get => m_isSelectedForGridMeasurement;
            set => SetProperty(ref m_isSelectedForGridMeasurement, value);
        }

        public bool IsVerticalAxisInitializedForFirstTime { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The series name as the material of the sensor gives it in the unit system of the series.
        /// </summary>
        public string GetFriendlySeriesNameByGivenSensor()
        {
            return GetFriendlySeriesNameByGivenSensor(CurentUnitSystem);
        }

        public string GetFriendlySeriesNameByGivenSensor(ESystemMeasurement unitSystem)
        {
            if (Sensor?.Material == null)
                return MaterialIdJsonName ?? string.Empty;

            return Sensor.GetFriendlySeriesNameByGivenSensor(unitSystem);
        }

        /// <summary>
        /// The name followed by the side of the channel ("L"/"R") when the axis location is shown.
        /// </summary>
        public string GetFriendlySeriesNameByGivenSensor(bool isDisplayAxisLocation)
        {
            var name = GetFriendlySeriesNameByGivenSensor();
            if (!isDisplayAxisLocation || Sensor == null)
                return name;

            if (Sensor.IsLeftAxis())
                return name + " (" + DraveLio.Core.Resources.Resources.TextAbbreviationLSymbol + ")";
            if (Sensor.IsRightAxis())
                return name + " (" + DraveLio.Core.Resources.Resources.TextAbbreviationRSymbol + ")";
            return name;
        }

        public DataTable GetMeasurementData(ESystemMeasurement unitSystem)
        {
            return GetMeasurementData(MesTabelle, unitSystem);
        }

        /// <summary>
        /// A copy of the table with the values of this series' columns in the given unit system;
        /// the stored values are metric.
        /// </summary>
        public DataTable GetMeasurementData(DataTable dataTable, ESystemMeasurement unitSystem)
        {
            if (dataTable == null)
                return new DataTable();

            var result = dataTable.Copy();
            var material = Sensor?.Material;
            if (unitSystem != ESystemMeasurement.IMPERIAL_SYSTEM || material == null)
                return result;

            foreach (DataColumn column in result.Columns.Cast<DataColumn>().ToList())
            {
                bool isSeriesColumn = !string.IsNullOrEmpty(MaterialIdJsonName)
                    ? column.ColumnName == MaterialIdJsonName
                    : ModelUtilities.GetOrExtractMaterialId(column).Item2 == material.Id;

                if (isSeriesColumn)
                    ModelUtilities.ConvertMeasuredDataFromMetricToImperialSystem(this, unitSystem, column, result, material);
            }

            return result;
        }

        [OnDeserialized]
        private void OnDeserializedMessReihe(StreamingContext context)
        {
            if (StripLines == null)
                StripLines = new GStripLines();
            if (m_histogrammMessDaten == null)
                m_histogrammMessDaten = new ObservableCollection<BinData>();
            if (HistogramOtherMessDaten == null)
                HistogramOtherMessDaten = new List<List<BinData>>();
            if (OtherMessDatenLegend == null)
                OtherMessDatenLegend = new List<string>();
            m_isVisible = true;
            m_isHistogramVisible = true;
        }

        #endregion
    }
}
