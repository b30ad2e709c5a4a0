/*
 * Names the display modes a charge view can show and the text each is written as by data contract
 * serialization. Only members carrying EnumMember form the contract; the many aliases at the end
 * share those members' numbers, so they compare equal and serialize under the attributed member's
 * text. The default value is 0, CHARGE_CONFIG, not NotSet (-1), so an unassigned field reads as
 * the configuration mode.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    [DataContractAttribute()]
    public enum EDataDisplayMode
    {
        /// <summary>
        /// Value 0, written on the wire as ESETTINGSDISPLAY; the text CHARGE_CONFIG is not part of
        /// the contract.
        /// </summary>
        [EnumMember(Value = "ESETTINGSDISPLAY")]
        CHARGE_CONFIG,
        /// <summary>
        /// Value 1, written as ECHARTDISPLAY_TELERIK.
        /// </summary>
        [EnumMember(Value = "ECHARTDISPLAY_TELERIK")]
        CHARGE_LINESCHART,
        [EnumMember(Value = "CHARGE_DATAGRID_TELERIK")]
        CHARGE_DATAGRIDVIEW,
        /// <summary>
        /// Value 3, serialized as ECHARTDISPLAY; keep it apart from the line chart's
        /// ECHARTDISPLAY_TELERIK when reading stored data.
        /// </summary>
        [EnumMember(Value = "ECHARTDISPLAY")]
        CHARGE_BARSCHART,
        [EnumMember(Value = "BOXPLOT_CHART")]
        CHARGE_BOXPLOTSCHART,

        /// <summary>
        /// Implicit numbering gives 5; the members above run 0 to 4 in declaration order, so
        /// reordering them changes stored numbers.
        /// </summary>
        [EnumMember(Value = "EDATAGRID_GRIDMODE_DISPLAY")]
        EDATAGRID_GRIDMODE_DISPLAY,
        
        /// <summary>
        /// No display mode chosen yet
        /// </summary>
        [EnumMember(Value = "NotSet")]
        NotSet = -1,
        /// <summary>
        /// Explicit numbers resume at 6 right after EDATAGRID_GRIDMODE_DISPLAY (5); a new value
        /// that must not alias an existing one takes 24, after MATRIX_MODE_QUATERN_DISPLAY.
        /// </summary>
        [EnumMember(Value = "DataGraphMode")]
        DataGraphMode = 6,
        [EnumMember(Value = "GRIDBoxChart")]
        GRIDBoxChart = 7,
        [EnumMember(Value = "NonGraphMode")]
        NonGraphMode = 8,
        [EnumMember(Value = "GridViewCSVData")]
        GridViewCSVData = 9,
        [EnumMember(Value = "TABLE")]
        TABLE = 10,
        [EnumMember(Value = "GRID")]
        GRID = 11,
        [EnumMember(Value = "IMAGE")]
        IMAGE = 12,
        [EnumMember(Value = "TIMEZONES")]
        TIMEZONES = 13,
        [EnumMember(Value = "ImEmitEmpfangenStaement")]
        ImEmitEmpfangenStaement = 14,
        [EnumMember(Value = "ScHemeSmitteilerKlient")]
        ScHemeSmitteilerKlient = 15,
        [EnumMember(Value = "DataViewer")]
        DataViewer = 16,
        [EnumMember(Value = "DeviceTab")]
        DeviceTab = 17,
        [EnumMember(Value = "Chart")]
        Chart = 18,
        [EnumMember(Value = "MATRIX_MODE_CALC")]
        MATRIX_MODE_CALC = 19,
        [EnumMember(Value = "IMAGE_2D_MODE_DISPLAY")]
        IMAGE_2D_MODE_DISPLAY = 20,
        [EnumMember(Value = "GRID_UI_MODE_DISPLAY")]
        GRID_UI_MODE_DISPLAY = 21,
        [EnumMember(Value = "MATRIX_MODE_DISPLAY")]
        MATRIX_MODE_DISPLAY = 22,
        [EnumMember(Value = "MATRIX_MODE_QUATERN_DISPLAY")]
        MATRIX_MODE_QUATERN_DISPLAY = 23,
        // other names of the members above
        ESETTINGSDISPLAY = CHARGE_CONFIG,
        /// <summary>
        /// Every name from here on is an alias: it adds no value and no wire text, and ToString on
        /// a shared value may return any one of its names.
        /// </summary>
        ChargeTag = CHARGE_CONFIG,
        ConfigurationMode = CHARGE_CONFIG,
        Configuration = CHARGE_CONFIG,
        SETTINGS_DISPLAY_MODE = CHARGE_CONFIG,
        /// <summary>
        /// CHART_MODE and RawData are 0, the configuration mode, whatever their names suggest.
        /// </summary>
        CHART_MODE = CHARGE_CONFIG,
        RawData = CHARGE_CONFIG,
        ShowConfiguration = CHARGE_CONFIG,
        CONFIG_MODE = CHARGE_CONFIG,
        LINESCHART_DISPLAY = CHARGE_LINESCHART,
        GraphErfassteDaten = CHARGE_LINESCHART,
        LinesChart = CHARGE_LINESCHART,
        LineChart = CHARGE_LINESCHART,
        DATA_LINE_CHART_MODE = CHARGE_LINESCHART,
        Linecharts = CHARGE_LINESCHART,
        ShowGraphLineChart = CHARGE_LINESCHART,
        DATAGRIDVIEW_TELERIK = CHARGE_DATAGRIDVIEW,
        GridMeasurementDataTable = CHARGE_DATAGRIDVIEW,
        DataTable = CHARGE_DATAGRIDVIEW,
        DataGrid = CHARGE_DATAGRIDVIEW,
        DATA_GRID_MODE_DISPLAY = CHARGE_DATAGRIDVIEW,
        DataGridView = CHARGE_DATAGRIDVIEW,
        MEASURE_DATA_GRID_VIEW = CHARGE_DATAGRIDVIEW,
        BARSCHART_DISPLAY = CHARGE_BARSCHART,
        ChartDiagram = CHARGE_BARSCHART,
        Histogram = CHARGE_BARSCHART,
        BarChart = CHARGE_BARSCHART,
        DATA_BAR_CHART_MODE = CHARGE_BARSCHART,
        InverseBarcharts = CHARGE_BARSCHART,
        ShowGraphBarChart = CHARGE_BARSCHART,
        BarChartView = CHARGE_BARSCHART,
        ChartControl = CHARGE_BARSCHART,
        BARCHART = CHARGE_BARSCHART,
        BARS = CHARGE_BARSCHART,
        BOXPLOT_DISPLAY = CHARGE_BOXPLOTSCHART,
        BoxPlotDiagram = CHARGE_BOXPLOTSCHART,
        BoxPlotChart = CHARGE_BOXPLOTSCHART,
        BoxPlot = CHARGE_BOXPLOTSCHART,
        DATA_BOXPLOT_MODE = CHARGE_BOXPLOTSCHART,
        Boxplot = CHARGE_BOXPLOTSCHART,
        ShowBoxPlotGraph = CHARGE_BOXPLOTSCHART,
        /// <summary>
        /// GraphQSParameter and ImageReportManagment are 5, the same as EDATAGRID_GRIDMODE_DISPLAY.
        /// </summary>
        GraphQSParameter = EDATAGRID_GRIDMODE_DISPLAY,
        GridMode = EDATAGRID_GRIDMODE_DISPLAY,
        DATA_GRID_CHART_MODE = EDATAGRID_GRIDMODE_DISPLAY,
        RasterMeasure = EDATAGRID_GRIDMODE_DISPLAY,
        RASTER = EDATAGRID_GRIDMODE_DISPLAY,
        Raster = EDATAGRID_GRIDMODE_DISPLAY,
        ImageReportManagment = EDATAGRID_GRIDMODE_DISPLAY,
    }
}
