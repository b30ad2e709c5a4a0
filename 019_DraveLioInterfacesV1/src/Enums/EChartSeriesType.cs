/*
 * Numbers chart series kinds 0 to 4; the aliases share those numbers, and LogGraphSerie, 4, is a
 * separate kind with no alias.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    public enum EChartSeriesType
    {
        FASTLINE_SERIES = 0,
        LINE_SERIES = 1,
        STEPLINE_SERIES = 2, // : XYStepLineSeries
        AREA_SERIES =  3, //: XYAreaSeries
        FastLine = FASTLINE_SERIES,
        FAST_LINE = FASTLINE_SERIES,
        Line = LINE_SERIES,
        STANDARD_LINE = LINE_SERIES,
        StepLine = STEPLINE_SERIES,
        STEP_LINE = STEPLINE_SERIES,
        Area = AREA_SERIES,
        LogGraphSerie = 4,
    }
}
