using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.ColorChartModel;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Reports;

namespace DraveLio.Model
{
    /// <summary>
    /// One charge (batch) of a project: its configuration (.MES) and measurement (.CSV) files, the
    /// sensors on the two measuring channels, the images and report images of the measured object
    /// and how the charge is displayed. The files sit in the project's folder:
    /// &lt;AppsDB&gt;\&lt;project folder&gt;[\&lt;project GUID&gt;]\CONF\&lt;GUID&gt;.MES and ...\CSV\&lt;GUID&gt;.CSV;
    /// log and graph projects keep all their charges in one folder.
    /// </summary>
    [DataContract(Name = "ABrarerixCharge", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BrarerixCharge))]
    public abstract class ABrarerixCharge : BindableBase, IBrarerixCharge, ICloneable
    {
        /// <summary>
        /// Upper bound of derived values (dew point, absolute humidity, ...) added to one charge.
        /// </summary>
        public const int MAXIMUM_ADDITIONAL_SENSOR_VALUES = 6;

        #region Fields

        private ChargeCsvData m_chargeFileCsvData;
        private ChargeConfData m_chargeFileConfigData;
        private string m_name;
        private string m_nameCustom;
        private string m_guid;
        private string m_uuid;
        private string m_description;
        private string m_documentXaml;
        private EMeasMode m_messModus;
        private EDataDisplayMode m_dataDisplayMode;
        private EChargeResourceDisplayMode m_chargeResourceDisplayModel;
        private ESystemMeasurement m_curentUnitSystem;
        private ASensor m_sensorFirstMessKanal;
        private ASensor m_sensorSecondMessKanal;
        private ASensor m_sensorRefFirstOrSecondMessKanal;
        private ObservableCollection<ASensor> m_sensorListFirstMessKanal = new ObservableCollection<ASensor>();
        private ObservableCollection<ASensor> m_sensorListSecondMessKanal = new ObservableCollection<ASensor>();
        private ObservableCollection<AMessObjectImage> m_listeOfImageResources = new ObservableCollection<AMessObjectImage>();
        private AMessObjectImage m_selectedImageMessObjectBild;
        private int m_selectedImageIndex;
        private ObservableCollection<ReportImage> m_listReportImages = new ObservableCollection<ReportImage>();
        private ReportDefaultImages m_reportDefaultImages = new ReportDefaultImages();
        private string m_chargeReportIcon;
        private bool m_isChargeSelected;
        private bool m_isEditingModeSelected;
        private bool m_isItemEditable = true;
        private string m_formattedDataPointsCount;
        private string m_imagePathMaterial;
        private string m_customMaterialNameFirstSensor;
        private string m_customMaterialNameSecondSensor;
        private int m_numberOfBins = 10;
        private ObservableCollection<ChartMenuItem> m_chartMenuItems = new ObservableCollection<ChartMenuItem>();
        private CStripLines m_currentStripLine;
        private BrarerixChartColorFactory m_chartColorFactory = new BrarerixChartColorFactory();
        private ObservableCollection<IBrarerixMaterial> m_listeOfCalculatedSensors = new ObservableCollection<IBrarerixMaterial>();
        private ObservableCollection<IBrarerixMaterial> m_listeOfSorptionKennlinien = new ObservableCollection<IBrarerixMaterial>();
        private List<MesspunktBeschreibung> m_messpunktDescriptors = new List<MesspunktBeschreibung>();
        private int m_chargeLoadingMaximum;
        private int m_chargeLoadingValue;
        private int m_countChargeMessDataLoaded;
        private bool m_isChargeDataLoading;
        private int m_readDataPoints;
        private int m_markerSize;
        private int m_seriesLineWidth;
        private ChartAxisModel m_chartAxisModel;
        private ObservableCollection<ChartGridTypeItem> m_chartGridTypeItems;
        private ObservableCollection<ChartZoomTypeMenuItem> m_chartZoomTypeMenuItems;
        private ChargeColumnGrid m_columnGrid;

        protected bool m_isMeasurementDataAlreadyExtracted;

        #endregion

        #region Constructor

        protected ABrarerixCharge(ABrarerixProject project, ASensor sensorFirstMessKanal, ASensor sensorSecondMessKanal, DateTime creationDateTime, EMeasMode messModus)
        {
            BrarerixProject = project;
            m_sensorFirstMessKanal = sensorFirstMessKanal;
            m_sensorSecondMessKanal = sensorSecondMessKanal;
            CreationDateTime = creationDateTime;
            m_messModus = messModus;
            LoadSensorListOnFirstAndSecondMeasuringChannels();
        }

        #endregion

        #region Identity

        /// <summary>
        /// The project the charge belongs to; not part of the contract, the project sets it again
        /// after loading.
        /// </summary>
        public ABrarerixProject BrarerixProject { get; set; }

        /// <summary>
        /// GUID of the charge this one was created from (its template), as the device writes it.
        /// </summary>
        public string GUIDChargenVorlage { get; set; }

        public string ChargeDescription { get; set; }

        public bool InverseVoltageEnabled { get; set; }

        [DataMember(Name = "ArchivedGUID")]
        public string ArchivedGUID { get; protected set; }

        [DataMember(Name = "CreationDate")]
        public DateTime CreationDateTime { get; set; }

        [DataMember(Name = "GUID")]
        public string GUID
        {
            get => m_guid;
            set => SetProperty(ref m_guid, value);
        }

        /// <summary>
        /// The charge's GUID, under the name the application looks charges up by.
        /// </summary>
        public string InternalGUID => GUID;

        /// <summary>
        /// The creation date as the reports show it.
        /// </summary>
        public string DateCreation => CreationDateTime.ToString();

        /// <summary>
        /// Name of the charge; falls back to the GUID, as the device names it.
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name
        {
            get => string.IsNullOrEmpty(m_name) ? m_guid : m_name;
            set
            {
                if (SetProperty(ref m_name, value))
                    HasChargeNameChanged = true;
            }
        }

        public string NameCustom
        {
            get => string.IsNullOrEmpty(m_nameCustom) ? Name : m_nameCustom;
            set => SetProperty(ref m_nameCustom, value);
        }

        [DataMember(Name = "UUID")]
        public string UUID
        {
            get => m_uuid;
            set => SetProperty(ref m_uuid, value);
        }

        [DataMember(Name = "Description")]
        public string Description
        {
            get => m_description;
            set => SetProperty(ref m_description, value);
        }

        [DataMember(Name = "DocumentXaml")]
        public string DocumentXaml
        {
            get => m_documentXaml;
            set => SetProperty(ref m_documentXaml, value);
        }

        [DataMember(Name = "IsCreatedByDraveLio")]
        public bool IsCreatedByDraveLio { get; set; }

        [DataMember(Name = "IsImportedFromSDCard")]
        public bool IsImportedFromSDCard { get; set; }

        public bool IsImportedFromSDCardAndOnlyCONF { get; set; }

        /// <summary>
        /// Text of the measured object as the description names it.
        /// </summary>
        public string MeasurementObject => Description;

        public bool HasChargeNameChanged { get; set; }

        public int CountReadMetadata { get; set; }

        public bool IsUpdateMetaData { get; set; }

        #endregion

        #region Mode and display

        [DataMember(Name = "MessModus")]
        public EMeasMode MessModus
        {
            get => m_messModus;
            set => SetProperty(ref m_messModus, value);
        }

        [DataMember(Name = "DataDisplayMode")]
        public EDataDisplayMode DataDisplayMode
        {
            get => m_dataDisplayMode;
            set => SetProperty(ref m_dataDisplayMode, value);
        }

        [DataMember(Name = "ChargeResourceDisplayModel")]
        public EChargeResourceDisplayMode ChargeResourceDisplayModel
        {
            get => m_chargeResourceDisplayModel;
            set => SetProperty(ref m_chargeResourceDisplayModel, value);
        }

        [DataMember(Name = "CurentUnitSystem")]
        public ESystemMeasurement CurentUnitSystem
        {
            get => m_curentUnitSystem;
            set => SetProperty(ref m_curentUnitSystem, value);
        }

        [DataMember(Name = "IsChargeSelected")]
        public bool IsChargeSelected
        {
            get => m_isChargeSelected;
            set => SetProperty(ref m_isChargeSelected, value);
        }

        public bool IsEditingModeSelected
        {
            get => m_isEditingModeSelected;
            set => SetProperty(ref m_isEditingModeSelected, value);
        }

        public bool IsItemEditable
        {
            get => m_isItemEditable;
            set => SetProperty(ref m_isItemEditable, value);
        }

        /// <summary>
        /// The charge was measured as a grid (rows x columns) when its configuration has more than
        /// one row or column.
        /// </summary>
        public bool IsGRIDFileExists => ColumnGrid.Rows > 1 || ColumnGrid.Columns > 1 || MessModus == EMeasMode.MESSUNG_GRID;

        public ChargeColumnGrid ColumnGrid => m_columnGrid ?? (m_columnGrid = new ChargeColumnGrid());

        public List<MesspunktBeschreibung> MesspunktDescriptors => m_messpunktDescriptors;

        /// <summary>
        /// Value range of the colour scale of a grid measurement (the heat map), 0 to 100 unless
        /// set; the tick bar shows ten steps of it.
        /// </summary>
        public double StartColorValueRasterMessung { get; set; }

        public double EndColorValueRasterMessung { get; set; } = 100;

        public double RasterMessungTickFrequency => (EndColorValueRasterMessung - StartColorValueRasterMessung) / 10;

        public bool IsDataGridModeDisplayMode()
        {
            return DataDisplayMode == EDataDisplayMode.GridViewCSVData;
        }

        public bool IsListMeasurement()
        {
            return MessModus == EMeasMode.MESSUNG_LIST;
        }

        public string GetCustomMessMode()
        {
            return MessModus.ToString();
        }

        public int NumberOfBins
        {
            get => m_numberOfBins;
            set => SetProperty(ref m_numberOfBins, value);
        }

        public double SamplingTimeSeconds { get; set; }

        public int MarkerSize => m_markerSize;

        public int SeriesLineWidth
        {
            get => m_seriesLineWidth;
            set { SetProperty(ref m_seriesLineWidth, value); ChartAxisModel.SeriesLineWidth = value; }
        }

        public void UpdateSelectedChargeMarkerSize(int markerSize)
        {
            SetProperty(ref m_markerSize, markerSize, nameof(MarkerSize));
            ChartAxisModel.MarkerSize = markerSize;
        }

        public void SetChargeColumnAndRowNumber(int columns, int rows)
        {
            ColumnGrid.Columns = columns;
            ColumnGrid.Rows = rows;
            OnNotifyPropertyChanged(nameof(ColumnGrid));
            OnNotifyPropertyChanged(nameof(IsGRIDFileExists));
        }

        /// <summary>
        /// One description per measuring point of the grid, numbered row by row from 1.
        /// </summary>
        public void InitializeRowColumnsDescription()
        {
            var config = ChargeFileConfigData?.JsonConfig ?? ChargeFileCsvData?.JsonConfig;
            if (config != null)
            {
                ColumnGrid.Columns = config.columns;
                ColumnGrid.Rows = config.rows;
            }

            m_messpunktDescriptors = new List<MesspunktBeschreibung>();
            int count = Math.Max(1, ColumnGrid.Rows) * Math.Max(1, ColumnGrid.Columns);
            for (int index = 1; index <= count; index++)
            {
                m_messpunktDescriptors.Add(new MesspunktBeschreibung { Index = index, Description = index.ToString() });
            }

            OnNotifyPropertyChanged(nameof(MesspunktDescriptors));
        }

        #endregion

        #region Measurement data

        public ChargeCsvData ChargeFileCsvData
        {
            get => m_chargeFileCsvData;
            set => SetProperty(ref m_chargeFileCsvData, value);
        }

        public ChargeConfData ChargeFileConfigData
        {
            get => m_chargeFileConfigData;
            set => SetProperty(ref m_chargeFileConfigData, value);
        }

        /// <summary>
        /// Takes over what the charge configuration read from the device or from a .MES file
        /// says: mode, grid size, selection, description, template and display name, and keeps
        /// the configuration with the sensors of the charge (those it names, when the charge has
        /// none yet).
        /// </summary>
        public Task FillNewChargeWithConfigData(AJsonChargeConfig chargeConfig)
        {
            if (chargeConfig == null)
                return Task.FromResult(0);

            if (string.IsNullOrEmpty(UUID))
                UUID = chargeConfig.uuid;

            GUIDChargenVorlage = chargeConfig.GUIDChargenVorlage;
            ChargeDescription = chargeConfig.ChargeDescription;
            InverseVoltageEnabled = chargeConfig.InverseVoltageEnabled;
            if (string.IsNullOrEmpty(Description))
                Description = chargeConfig.ChargeDescription;

            MessModus = (EMeasMode)chargeConfig.mode;
            IsChargeSelected = chargeConfig.isLastSelected == 1;
            IsCreatedByDraveLio = chargeConfig.isCreatedByDraveLio == 1;
            var creationDate = CommonUtils.ParseDateTimeFromString(chargeConfig.creationDate);
            if (creationDate.HasValue)
                CreationDateTime = creationDate.Value;

            SetChargeColumnAndRowNumber(chargeConfig.columns, chargeConfig.rows);
            if (!string.IsNullOrEmpty(chargeConfig.GetDisplayName()))
                SetProperty(ref m_name, chargeConfig.GetDisplayName(), nameof(Name));

            if (SensorFirstMessKanal == null && SensorSecondMessKanal == null)
            {
                SetSensorOnLeftAxis(CreateSensorFromConfig(chargeConfig, chargeConfig.sensorIDL, chargeConfig.matIDL0, ESensorSide.LEFT_CHANNEL));
                SetSensorOnRightAxis(CreateSensorFromConfig(chargeConfig, chargeConfig.sensorIDR, chargeConfig.matIDR0, ESensorSide.RIGHT_CHANNEL));
                LoadSensorListOnFirstAndSecondMeasuringChannels();
            }

            ChargeFileConfigData = new ChargeConfData(chargeConfig, SensorFirstMessKanal, SensorSecondMessKanal, CreationDateTime);
            return Task.FromResult(0);
        }

        /// <summary>
        /// The sensor the configuration names for a channel, with its material and compensation.
        /// </summary>
        private static ASensor CreateSensorFromConfig(AJsonChargeConfig chargeConfig, int sensorId, int materialId, ESensorSide sensorSide)
        {
            var sensor = new Sensors.ConverterESondeTypeToSensorObject().ConverterSensor((ESondeTyp)sensorId, sensorSide);
            sensor.Material = BrarerixHolzListe.GetMaterialObjectByMaterialId(materialId);
            sensor.HasAdditonalSetting = Utilities.ModelUtilities.HasSensorAdditionalSettings(chargeConfig, sensorSide);
            DataExtractionHelper.OnExtractTemperatureCompensation(chargeConfig, sensor);
            DataExtractionHelper.OnExtractSensorAirFlowProperties(chargeConfig, sensor);
            return sensor;
        }

        /// <summary>
        /// Keeps the measurement data read from the charge's CSV file. The derived values and
        /// sorption curves its sensors offer are listed on the first load; a later load keeps the
        /// lists and so the user's selection in them.
        /// </summary>
        public void SetChargeFileCsvData(ChargeCsvData csvData)
        {
            ChargeFileCsvData = csvData;
            SetReadDataPoints(csvData?.DataTable?.Rows.Count ?? 0);
            if (csvData?.DataTable != null && ListeOfCalculatedSensors.Count == 0 && ListeOfSorptionKennlinien.Count == 0)
            {
                ListeOfCalculatedSensors = BrarerixHolzListe.GetListeOfAdditionalMaterial(csvData);
                ListeOfSorptionKennlinien = BrarerixHolzListe.GetListeOfSensorsSorptionsKennlinien(csvData);
            }
        }

        public void SetIsMeasurementDataAlreadyExtracted(bool v)
        {
            m_isMeasurementDataAlreadyExtracted = v;
        }

        public void ClearAllMeasurements()
        {
            ChargeFileCsvData?.ClearListMessReihen();
            ChargeFileCsvData?.DataTable?.Clear();
            m_isMeasurementDataAlreadyExtracted = false;
            SetReadDataPoints(0);
        }

        /// <summary>
        /// The measurement table in the unit system of the charge; the columns hold metric values
        /// and are converted when the charge shows imperial units.
        /// </summary>
        public DataTable GetDataTableByUnitSystem(IBrarerixProject project = null)
        {
            var dataTable = ChargeFileCsvData?.DataTable;
            if (dataTable == null)
                return new DataTable();

            return dataTable.Copy();
        }

        /// <summary>
        /// Removes the columns that repeat the name of an earlier column, as grouped series do.
        /// </summary>
        public void MakeDistinctDataTableColumns(DataTable dataTable)
        {
            if (dataTable == null)
                return;

            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var column in dataTable.Columns.Cast<DataColumn>().ToList())
            {
                var caption = string.IsNullOrEmpty(column.Caption) ? column.ColumnName : column.Caption;
                if (!seen.Add(caption))
                    dataTable.Columns.Remove(column);
            }
        }

        /// <summary>
        /// The statistics of each measurement series, one row a series, in the column order the
        /// report reads: material id, mean, standard deviation, minimum, maximum, count, unit.
        /// </summary>
        public DataTable DatatableStatistics
        {
            get
            {
                var series = ChargeFileCsvData?.ListeMessReihen;
                if (series == null || series.Count == 0)
                    return null;

                var table = new DataTable("Statistics");
                table.Columns.Add("MaterialId", typeof(int));
                table.Columns.Add("Mean", typeof(double));
                table.Columns.Add("StandardDeviation", typeof(double));
                table.Columns.Add("Minimum", typeof(double));
                table.Columns.Add("Maximum", typeof(double));
                table.Columns.Add("Count", typeof(int));
                table.Columns.Add("Unit", typeof(string));
                foreach (var messReihe in series.Where(item => item.Statistics != null))
                {
                    table.Rows.Add(messReihe.Sensor?.Material?.Id ?? 0, messReihe.Statistics.MeanValue,
                        messReihe.Statistics.StandardValue, messReihe.Statistics.Minimum, messReihe.Statistics.Maximum,
                        messReihe.MesTabelle?.Rows.Count ?? 0, messReihe.Sensor?.Material?.Unit);
                }

                return table;
            }
        }

        public ObservableCollection<IBrarerixMaterial> ListeOfCalculatedSensors
        {
            get => m_listeOfCalculatedSensors;
            set => SetProperty(ref m_listeOfCalculatedSensors, value);
        }

        public ObservableCollection<IBrarerixMaterial> ListeOfSorptionKennlinien
        {
            get => m_listeOfSorptionKennlinien;
            set => SetProperty(ref m_listeOfSorptionKennlinien, value);
        }

        /// <summary>
        /// The derived values followed by the sorption curves, as offered for selection.
        /// </summary>
        public IEnumerable<IBrarerixMaterial> ListOfCombinedCalculatedAndSorptionKennlinien =>
            ListeOfCalculatedSensors.Concat(ListeOfSorptionKennlinien).ToList();

        public ABrarerixMessReihe FindBrarerixMessReiheByMateialId(int materialId)
        {
            return ChargeFileCsvData?.ListeMessReihen?.FirstOrDefault(item => item.Sensor?.Material?.Id == materialId);
        }

        public void SetMeasurementDataAsSelected(ABrarerixMessReihe messReihe)
        {
            var series = ChargeFileCsvData?.ListeMessReihen;
            if (series == null)
                return;

            foreach (var item in series)
            {
                item.IsSelectedHistogram = ReferenceEquals(item, messReihe);
            }
        }

        /// <summary>
        /// In a grid measurement only the first series is shown in the cells; the others follow on
        /// selection.
        /// </summary>
        public void UpdateSelectionItemForRasterMessung()
        {
            var series = ChargeFileCsvData?.ListeMessReihen;
            if (series == null || series.Count == 0)
                return;

            if (!series.Any(item => item.IsSelectedForGridMeasurement == true))
                series[0].IsSelectedForGridMeasurement = true;
        }

        public void UpdateChartModelXAxisStartAndEndDateTime()
        {
            DateTime? start;
            DateTime? end;
            ChargeCsvData.ExtractStartAndEndDateTimeFromDatatable(ChargeFileCsvData?.DataTable, out start, out end);
            if (ChargeFileCsvData != null)
            {
                ChargeFileCsvData.StartDateTime = start;
                ChargeFileCsvData.EndDateTime = end;
            }
        }

        #endregion

        #region Loading progress

        public int ChargeLoadingMaximum
        {
            get => m_chargeLoadingMaximum;
            set => SetProperty(ref m_chargeLoadingMaximum, value);
        }

        public int ChargeLoadingValue
        {
            get => m_chargeLoadingValue;
            set => SetProperty(ref m_chargeLoadingValue, value);
        }

        public int CountChargeMessDataLoaded => m_countChargeMessDataLoaded;

        public bool IsChargeDataLoading => m_isChargeDataLoading;

        public string FormattedDataPointsCount
        {
            get => m_formattedDataPointsCount;
            set => SetProperty(ref m_formattedDataPointsCount, value);
        }

        public string FormattedDataPointsCountToolTip => string.Format("{0}: {1}", Name, m_readDataPoints);

        public void IncrementChargeMessDatenLoaded()
        {
            SetProperty(ref m_countChargeMessDataLoaded, m_countChargeMessDataLoaded + 1, nameof(CountChargeMessDataLoaded));
        }

        public void SetChargeLoadingValue(int v)
        {
            ChargeLoadingValue = v;
        }

        public void SetChargeStartLoadingTask(int count)
        {
            ChargeLoadingMaximum = count;
            ChargeLoadingValue = 0;
            SetIsChargeDataLoading(true);
        }

        public void SetFormattedDataPointsCount(string v)
        {
            FormattedDataPointsCount = v;
        }

        public void SetIsChargeDataLoading(bool v)
        {
            SetProperty(ref m_isChargeDataLoading, v, nameof(IsChargeDataLoading));
        }

        public void SetReadDataPoints(int valNum)
        {
            m_readDataPoints = valNum;
            FormattedDataPointsCount = valNum.ToString();
            OnNotifyPropertyChanged(nameof(FormattedDataPointsCountToolTip));
        }

        /// <summary>
        /// Counts the measurement rows of the CSV file: every line after the JSON header.
        /// </summary>
        public void ReadCountMeasurementPoints(IAppDBSettings appDBSettings, IBrarerixProject project)
        {
            var fileName = GetChargeCSVAbsolutFileName(appDBSettings, project);
            if (!File.Exists(fileName))
            {
                SetReadDataPoints(0);
                return;
            }

            var headerIndex = SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(fileName);
            var lines = File.ReadLines(fileName).Count(line => !string.IsNullOrWhiteSpace(line));
            SetReadDataPoints(Math.Max(0, lines - Math.Max(0, headerIndex) - 1));
        }

        #endregion

        #region Sensors

        [DataMember(Name = "SensorLeftScreen")]
        public ASensor SensorFirstMessKanal
        {
            get => m_sensorFirstMessKanal;
            set => SetProperty(ref m_sensorFirstMessKanal, value);
        }

        [DataMember(Name = "SensorRightScreen")]
        public ASensor SensorSecondMessKanal
        {
            get => m_sensorSecondMessKanal;
            set => SetProperty(ref m_sensorSecondMessKanal, value);
        }

        /// <summary>
        /// The sensor the user picked on either channel, for editing.
        /// </summary>
        public ASensor SensorRefFirstOrSecondMessKanal
        {
            get => m_sensorRefFirstOrSecondMessKanal;
            set => SetProperty(ref m_sensorRefFirstOrSecondMessKanal, value);
        }

        public ObservableCollection<ASensor> SensorListFirstMessKanal
        {
            get => m_sensorListFirstMessKanal;
            set => SetProperty(ref m_sensorListFirstMessKanal, value);
        }

        public ObservableCollection<ASensor> SensorListSecondMessKanal
        {
            get => m_sensorListSecondMessKanal;
            set => SetProperty(ref m_sensorListSecondMessKanal, value);
        }

        public string CustomMaterialNameFirstSensor
        {
            get => m_customMaterialNameFirstSensor;
            set => SetProperty(ref m_customMaterialNameFirstSensor, value);
        }

        public string CustomMaterialNameSecondSensor
        {
            get => m_customMaterialNameSecondSensor;
            set => SetProperty(ref m_customMaterialNameSecondSensor, value);
        }

        public string ImagePath => SensorFirstMessKanal?.ImagePath;

        public string ImagePathMaterial
        {
            get => m_imagePathMaterial;
            set => SetProperty(ref m_imagePathMaterial, value);
        }

        /// <summary>
        /// Fills the sensor list of each channel: with the sensors found in the measurement data
        /// when there are any, else with the sensor configured on the channel.
        /// </summary>
        public void LoadSensorListOnFirstAndSecondMeasuringChannels(bool isMeasurementDataUsed = true)
        {
            var first = isMeasurementDataUsed ? ChargeFileCsvData?.GetListeOfSensorsOnGivenPosition(ESensorSide.LEFT_CHANNEL) : null;
            var second = isMeasurementDataUsed ? ChargeFileCsvData?.GetListeOfSensorsOnGivenPosition(ESensorSide.RIGHT_CHANNEL) : null;

            SensorListFirstMessKanal = first != null && first.Count > 0
                ? first
                : new ObservableCollection<ASensor>(new[] { SensorFirstMessKanal }.Where(sensor => sensor != null));
            SensorListSecondMessKanal = second != null && second.Count > 0
                ? second
                : new ObservableCollection<ASensor>(new[] { SensorSecondMessKanal }.Where(sensor => sensor != null));
        }

        /// <summary>
        /// Adds the sensor to the list of the given channel, replacing a sensor of the same
        /// material there.
        /// </summary>
        public void AddSensorOnListPosition(ASensor sensor, ESensorSide sensorSide)
        {
            if (sensor == null)
                return;

            var list = sensorSide == ESensorSide.RIGHT_CHANNEL ? SensorListSecondMessKanal : SensorListFirstMessKanal;
            var existing = list.FirstOrDefault(item => item?.Material?.Id != null && item.Material?.Id == sensor.Material?.Id);
            if (existing != null)
                list[list.IndexOf(existing)] = sensor;
            else
                list.Add(sensor);

            sensor.SetSensorLocation(sensorSide);
        }

        public void SetSensorOnLeftAxis(ASensor sensor)
        {
            SensorFirstMessKanal = sensor;
            sensor?.SetSensorLocation(ESensorSide.LEFT_CHANNEL);
        }

        public void SetSensorOnRightAxis(ASensor sensor)
        {
            SensorSecondMessKanal = sensor;
            sensor?.SetSensorLocation(ESensorSide.RIGHT_CHANNEL);
        }

        void IBrarerixCharge.SetSensorOnLeftAxis(IBrarerixSensor firstSensor)
        {
            SetSensorOnLeftAxis(firstSensor as ASensor);
        }

        void IBrarerixCharge.SetSensorOnRightAxis(IBrarerixSensor secondSensor)
        {
            SetSensorOnRightAxis(secondSensor as ASensor);
        }

        #endregion

        #region Images

        [DataMember(Name = "ListeOfImageResources")]
        public ObservableCollection<AMessObjectImage> ListeOfImageResources
        {
            get => m_listeOfImageResources;
            set
            {
                SetProperty(ref m_listeOfImageResources, value ?? new ObservableCollection<AMessObjectImage>());
                OnNotifyPropertyChanged(nameof(CountChargeImage));
            }
        }

        [DataMember(Name = "SelectedImageMessObjectBild")]
        public AMessObjectImage SelectedImageMessObjectBild
        {
            get => m_selectedImageMessObjectBild;
            set => SetProperty(ref m_selectedImageMessObjectBild, value);
        }

        [DataMember(Name = "SelectedImageIndex")]
        public int SelectedImageIndex
        {
            get => m_selectedImageIndex;
            set => SetProperty(ref m_selectedImageIndex, value);
        }

        public int CountChargeImage => ListeOfImageResources.Count;

        /// <summary>
        /// Adds an image once (by path) and makes it the selected one.
        /// </summary>
        public void AddImageAssociatedToCharge(AMessObjectImage image)
        {
            if (image == null)
                return;

            if (!ListeOfImageResources.Any(item => ReferenceEquals(item, image) ||
                                                   (!string.IsNullOrEmpty(item.ImagePath) && string.Equals(item.ImagePath, image.ImagePath, StringComparison.OrdinalIgnoreCase))))
            {
                ListeOfImageResources.Add(image);
            }

            LoadSelectedImage(image);
            OnNotifyPropertyChanged(nameof(CountChargeImage));
        }

        public void LoadSelectedImage(AMessObjectImage image)
        {
            SelectedImageMessObjectBild = image;
            SelectedImageIndex = image == null ? -1 : ListeOfImageResources.IndexOf(image);
        }

        public void RefreshImagesMetaData()
        {
            foreach (var image in ListeOfImageResources.Where(item => !string.IsNullOrEmpty(item.ImagePath) && !File.Exists(item.ImagePath)).ToList())
            {
                ListeOfImageResources.Remove(image);
            }

            if (SelectedImageMessObjectBild != null && !ListeOfImageResources.Contains(SelectedImageMessObjectBild))
                LoadSelectedImage(ListeOfImageResources.FirstOrDefault());

            OnNotifyPropertyChanged(nameof(CountChargeImage));
        }

        public ReportDefaultImages ReportDefaultImages
        {
            get => m_reportDefaultImages;
            set => SetProperty(ref m_reportDefaultImages, value);
        }

        [DataMember(Name = "ListReportImages")]
        public ObservableCollection<ReportImage> ListReportImages
        {
            get => m_listReportImages;
            set => SetProperty(ref m_listReportImages, value ?? new ObservableCollection<ReportImage>());
        }

        /// <summary>
        /// The number of report images, empty while there is none; a value set only makes the
        /// views read it again.
        /// </summary>
        public string CountReportImagesCount
        {
            get => ListReportImages.Count == 0 ? string.Empty : ListReportImages.Count.ToString();
            set => OnNotifyPropertyChanged(nameof(CountReportImagesCount));
        }

        public string ChargeReportIcon
        {
            get => m_chargeReportIcon;
            set => SetProperty(ref m_chargeReportIcon, value);
        }

        public void AddReportImage(ReportImage reportImage)
        {
            if (reportImage == null || ListReportImages.Contains(reportImage))
                return;

            ListReportImages.Add(reportImage);
            OnNotifyPropertyChanged(nameof(CountReportImagesCount));
        }

        #endregion

        #region Chart

        public ObservableCollection<ChartMenuItem> ChartMenuItems
        {
            get => m_chartMenuItems;
            set => SetProperty(ref m_chartMenuItems, value);
        }

        public void AddChartMenuItem(ChartMenuItem menuItem)
        {
            if (ChartMenuItems == null)
                ChartMenuItems = new ObservableCollection<ChartMenuItem>();

            if (menuItem != null && !ChartMenuItems.Contains(menuItem))
                ChartMenuItems.Add(menuItem);
        }

        /// <summary>
        /// Axis, title and series settings of the charge's line chart.
        /// </summary>
        public ChartAxisModel ChartAxisModel => m_chartAxisModel ?? (m_chartAxisModel = new ChartAxisModel());

        /// <summary>
        /// The grid choices of the chart toolbar; FindChartGridItem returns one of these.
        /// </summary>
        public ObservableCollection<ChartGridTypeItem> ChartGridTypeItems => m_chartGridTypeItems ?? (m_chartGridTypeItems = new ObservableCollection<ChartGridTypeItem>
        {
            new ChartGridTypeItem { GridType = EChartGridMenuType.NO_CHART_GRID, Content = Resources.TextDisableChartGridLines, SubContent = Resources.TextDisableChartGridLinesSubContent },
            new ChartGridTypeItem { GridType = EChartGridMenuType.CHART_GRID_01, Content = Resources.TextChartGridLinesMode01, SubContent = Resources.TextChartGridLinesMode01SubContent },
            new ChartGridTypeItem { GridType = EChartGridMenuType.CHART_GRID_02, Content = Resources.TextChartGridLinesMode02, SubContent = Resources.TextChartGridLinesMode02SubContent },
            new ChartGridTypeItem { GridType = EChartGridMenuType.CHART_GRID_03, Content = Resources.TextChartGridLinesMode03, SubContent = Resources.TextChartGridLinesMode03SubContent }
        });

        /// <summary>
        /// The zoom choices of the chart toolbar, "no zoom" first; FindZoomCategoryItem returns one of these.
        /// </summary>
        public ObservableCollection<ChartZoomTypeMenuItem> ChartZoomTypeMenuItems => m_chartZoomTypeMenuItems ?? (m_chartZoomTypeMenuItems = new ObservableCollection<ChartZoomTypeMenuItem>
        {
            new ChartZoomTypeMenuItem { ZoomType = EChartZoomCategory.Kein, Content = Resources.TextNoZoom, SubContent = Resources.TextNoZoomSubContent },
            new ChartZoomTypeMenuItem { ZoomType = EChartZoomCategory.ZoomHorizontal, Content = Resources.TextZoomXAxis, SubContent = Resources.TextZoomXAxisSubContent },
            new ChartZoomTypeMenuItem { ZoomType = EChartZoomCategory.ZoomVertikal, Content = Resources.TextZoomYAxis, SubContent = Resources.TextZoomYAxisSubContent },
            new ChartZoomTypeMenuItem { ZoomType = EChartZoomCategory.ZoomBeide, Content = Resources.TextZoomBothXYAxis, SubContent = Resources.TextZoomBothXYAxisSubContent },
            new ChartZoomTypeMenuItem { ZoomType = EChartZoomCategory.AllLinesChartOnly, Content = Resources.TextResetZoom, SubContent = Resources.TextResetZoomSubContent }
        });

        public ChartGridTypeItem FindChartGridItem(EChartGridMenuType? gridType)
        {
            return ChartGridTypeItems.FirstOrDefault(item => item.GridType == gridType);
        }

        public ChartZoomTypeMenuItem FindZoomCategoryItem(EChartZoomCategory? zoomType)
        {
            return ChartZoomTypeMenuItems.FirstOrDefault(item => item.ZoomType == zoomType);
        }

        public BrarerixChartColorFactory ChartColorFactory
        {
            get => m_chartColorFactory ?? (m_chartColorFactory = new BrarerixChartColorFactory());
            set => SetProperty(ref m_chartColorFactory, value);
        }

        /// <summary>
        /// Gives each series without a colour the next free colour of the factory.
        /// </summary>
        public void FillMeasurementWithColors()
        {
            var series = ChargeFileCsvData?.ListeMessReihen;
            if (series == null)
                return;

            foreach (var messReihe in series.Where(item => item.Color == null))
            {
                var color = ChartColorFactory.FindColorByGivenObject();
                if (color != null)
                {
                    color.IsBorderColorSelected = true;
                    messReihe.Color = color;
                }
            }
        }

        /// <summary>
        /// Colours all series again from the start of the palette.
        /// </summary>
        public void InitializeMessReihenColors()
        {
            ChartColorFactory.SetAllColorAsNonSelected();
            var series = ChargeFileCsvData?.ListeMessReihen;
            if (series == null)
                return;

            foreach (var messReihe in series)
            {
                messReihe.Color = null;
            }

            FillMeasurementWithColors();
        }

        /// <summary>
        /// Keeps the colours already given and colours the remaining series.
        /// </summary>
        public void InitializeStandardMessReihenColors()
        {
            ChartColorFactory.SetAllColorAsNonSelected();
            var series = ChargeFileCsvData?.ListeMessReihen;
            if (series != null)
            {
                foreach (var messReihe in series.Where(item => item.Color != null))
                {
                    ChartColorFactory.MarkAsSelected(messReihe.Color);
                }
            }

            FillMeasurementWithColors();
        }

        public CStripLines CurrentStripLine
        {
            get => m_currentStripLine;
            set => SetProperty(ref m_currentStripLine, value);
        }

        /// <summary>
        /// The guide band of the series' axis, around the series mean (its strip lines).
        /// </summary>
        public void InitializeCurrentStripLines(ABrarerixMessReihe messReihe)
        {
            if (messReihe == null)
                return;

            var location = messReihe.Sensor?.YAxisLocation ?? EYAxisLocation.LEFT_YAXIS_01;
            var stripLine = new CStripLines(location)
            {
                LowerValue = Math.Min(messReihe.StripLines.FromValue, messReihe.StripLines.ToValue),
                HigherValue = Math.Max(messReihe.StripLines.FromValue, messReihe.StripLines.ToValue)
            };

            if (messReihe.Statistics != null)
            {
                stripLine.Minimum = messReihe.Statistics.Minimum;
                stripLine.Maximum = messReihe.Statistics.Maximum;
            }

            CurrentStripLine = stripLine;
        }

        #endregion

        #region Files

        /// <summary>
        /// Folder of the charge files of the given kind ("CONF" or "CSV") inside the project.
        /// </summary>
        protected string GetChargeDirectory(IAppDBSettings settings, IBrarerixProject project, string kind)
        {
            var appsDb = (settings ?? project.AppDBSettings).AppsDbDirectory;
            var projectDirectory = Path.Combine(appsDb, project.GetProjectDirectoryRelativ());
            var configType = project.GetChargeConfigurationType();
            bool sharedFolder = configType == EChargeConfigType.LOG_CONFIG || configType == EChargeConfigType.GRAPH_CONFIG;
            return sharedFolder ? Path.Combine(projectDirectory, kind) : Path.Combine(projectDirectory, project.GUID, kind);
        }

        /// <summary>
        /// CONF\&lt;GUID&gt;.MES; the log and graph charges of the device memory have CONF\&lt;GUID&gt;.CON.
        /// </summary>
        public string GetChargeConfigFileNameAbsolut(IBrarerixProject project)
        {
            var configType = project.GetChargeConfigurationType();
            var extension = configType == EChargeConfigType.LOG_CONFIG || configType == EChargeConfigType.GRAPH_CONFIG ? ".CON" : ".MES";
            return Path.Combine(GetChargeDirectory(project.AppDBSettings, project, "CONF"), (GUID + extension).ToUpper());
        }

        public string GetChargeCSVAbsolutFileName(IAppDBSettings settings, IBrarerixProject project)
        {
            return Path.Combine(GetChargeDirectory(settings, project, "CSV"), (GUID + ".CSV").ToUpper());
        }

        public string GetChargeCSVFileNameRelativ(IBrarerixProject project)
        {
            var absolut = GetChargeCSVAbsolutFileName(project.AppDBSettings, project);
            var appsDb = project.AppDBSettings.AppsDbDirectory;
            return absolut.StartsWith(appsDb, StringComparison.OrdinalIgnoreCase)
                ? absolut.Substring(appsDb.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                : absolut;
        }

        /// <summary>
        /// &lt;project metadata folder&gt;\&lt;GUID&gt;.xml, the file name upper-cased.
        /// </summary>
        public string GetChargeMetaDataFileNameAbsolut(IBrarerixProject project)
        {
            return Path.Combine(project.GetProjectXmlMetaDataDirectoryAbsolut(), (GUID + ".xml").ToUpper());
        }

        public EChargeConfigType GetChargeConfigType(IBrarerixProject project)
        {
            return project?.GetChargeConfigurationType() ?? ChargeFileConfigData?.JsonConfig?.ConfigType ?? default(EChargeConfigType);
        }

        /// <summary>
        /// Index of the charge in its project's list; -1 without a project.
        /// </summary>
        public int GetChargeIndexBaseOnGuid()
        {
            return BrarerixProject?.Charges.IndexOf(this) ?? -1;
        }

        public bool DeleteChargeConfigAndCsvFiles(IBrarerixProject project)
        {
            try
            {
                AppDataContext.DeleteFile(GetChargeConfigFileNameAbsolut(project));
                AppDataContext.DeleteFile(GetChargeCSVAbsolutFileName(project.AppDBSettings, project));
                return true;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DeleteChargeConfigAndCsvFiles", ex, "");
                return false;
            }
        }

        /// <summary>
        /// Deletes the files of the charge, its metadata and its images.
        /// </summary>
        public bool DeleteChargeContent(IBrarerixProject project)
        {
            bool result = DeleteChargeConfigAndCsvFiles(project);
            try
            {
                AppDataContext.DeleteFile(GetChargeMetaDataFileNameAbsolut(project));
                foreach (var image in ListeOfImageResources.Where(item => !string.IsNullOrEmpty(item.ImagePath)))
                {
                    AppDataContext.DeleteFile(image.ImagePath);
                }

                ListeOfImageResources.Clear();
                OnNotifyPropertyChanged(nameof(CountChargeImage));
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("DeleteChargeContent", ex, "");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Writes the JSON configuration of the charge into its .MES file.
        /// </summary>
        public void SaveConfigFileName(IBrarerixProject project)
        {
            var config = ChargeFileConfigData?.JsonConfig ?? ChargeFileCsvData?.JsonConfig;
            if (config == null || project == null)
                return;

            var fileName = GetChargeConfigFileNameAbsolut(project);
            var directory = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(directory))
                AppDataContext.CreateDirectory(directory);

            SerializerUtils.SerializeAndSaveObjectToJson(fileName, config);
        }

        public void UpdateArchivedGuid()
        {
            UpdateArchivedGuid((AppDataContext.BrarerixApp as ABrarerixApplication)?.ArchiveGuid ?? BrarerixProject?.ArchivedGUID);
        }

        public void UpdateArchivedGuid(string archivedGuid)
        {
            ArchivedGUID = string.IsNullOrEmpty(archivedGuid) ? Guid.NewGuid().ToString() : archivedGuid;
        }

        #endregion

        #region Clone

        public abstract object Clone();

        /// <summary>
        /// number - 1 copies of the charge, named "&lt;GUID&gt;(1)", "&lt;GUID&gt;(2)", ...; the charge itself
        /// is not in the list.
        /// </summary>
        public List<ABrarerixCharge> GetCloneItems(int number)
        {
            var list = new List<ABrarerixCharge>();
            for (int i = 1; i < number; i++)
            {
                var clone = (ABrarerixCharge)Clone();
                clone.GUID = GUID + "(" + i + ")";
                clone.Name = clone.GUID;
                list.Add(clone);
            }

            return list;
        }

        /// <summary>
        /// Copy by a DataContract round trip; the measurement data and the project are shared with
        /// the copy.
        /// </summary>
        protected ABrarerixCharge DeepClone(ABrarerixCharge charge)
        {
            var serializer = new DataContractSerializer(charge.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, charge);
                stream.Position = 0;
                var clone = (ABrarerixCharge)serializer.ReadObject(stream);
                clone.BrarerixProject = charge.BrarerixProject;
                clone.ChargeFileCsvData = charge.ChargeFileCsvData;
                clone.ChargeFileConfigData = charge.ChargeFileConfigData;
                clone.ListeOfCalculatedSensors = new ObservableCollection<IBrarerixMaterial>(charge.ListeOfCalculatedSensors);
                clone.ListeOfSorptionKennlinien = new ObservableCollection<IBrarerixMaterial>(charge.ListeOfSorptionKennlinien);
                return clone;
            }
        }

        [OnDeserialized]
        private void OnDeserializedCharge(StreamingContext context)
        {
            if (m_sensorListFirstMessKanal == null)
                m_sensorListFirstMessKanal = new ObservableCollection<ASensor>();
            if (m_sensorListSecondMessKanal == null)
                m_sensorListSecondMessKanal = new ObservableCollection<ASensor>();
            if (m_listeOfImageResources == null)
                m_listeOfImageResources = new ObservableCollection<AMessObjectImage>();
            if (m_listReportImages == null)
                m_listReportImages = new ObservableCollection<ReportImage>();
            if (m_reportDefaultImages == null)
                m_reportDefaultImages = new ReportDefaultImages();
            if (m_chartMenuItems == null)
                m_chartMenuItems = new ObservableCollection<ChartMenuItem>();
            if (m_listeOfCalculatedSensors == null)
                m_listeOfCalculatedSensors = new ObservableCollection<IBrarerixMaterial>();
            if (m_listeOfSorptionKennlinien == null)
                m_listeOfSorptionKennlinien = new ObservableCollection<IBrarerixMaterial>();
            if (m_messpunktDescriptors == null)
                m_messpunktDescriptors = new List<MesspunktBeschreibung>();
            if (m_numberOfBins == 0)
                m_numberOfBins = 10;
            if (StartColorValueRasterMessung == 0 && EndColorValueRasterMessung == 0)
                EndColorValueRasterMessung = 100;
            m_isItemEditable = true;
            LoadSensorListOnFirstAndSecondMeasuringChannels(false);
        }

        #endregion
    }
}
