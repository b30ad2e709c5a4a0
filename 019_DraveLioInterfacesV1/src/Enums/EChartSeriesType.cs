namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Values are explicit, so reordering members keeps stored numbers valid.
    /// </summary>
    public enum EChartSeriesType
    {
        FASTLINE_SERIES = 0,
        LINE_SERIES = 1,
        STEPLINE_SERIES = 2, // : XYStepLineSeries
        AREA_SERIES =  3 //: XYAreaSeries
    }
}
